<%@ Page Language="C#" AutoEventWireup="true" CodeFile="FlexAddModelxml.aspx.cs" Inherits="manage_Flex_AddModelxml" ValidateRequest="false" %>
<html>
<head><meta charset="utf-8" /><title>页面排版</title>
<script type="text/javascript">
function $(id) { return document.getElementById(id); }
//按 Button3_Click 解析的顺序写框的 style
function addBox() {
    var color = { img: "blue", text: "red", model: "yellow" }[$("boxType").value];
    var img = mapIframe.document.createElement("img");
    img.setAttribute("style", "position: absolute; top: " + $("boxTop").value + "px; left: " + $("boxLeft").value +
        "px; width: " + $("boxWidth").value + "px; height: " + $("boxHeight").value +
        "px; border-bottom-color: " + color + "; border-style: solid;");
    mapIframe.document.body.appendChild(img);
}
</script>
</head>
<body>
<form id="form1" runat="server">
<select id="boxType"><option value="img">图片</option><option value="text">文字</option><option value="model">模块</option></select>
上<input id="boxTop" size="3" value="10" />
左<input id="boxLeft" size="3" value="10" />
宽<input id="boxWidth" size="3" value="100" />
高<input id="boxHeight" size="3" value="100" />
<input type="button" value="添加" onclick="addBox()" />
<asp:HiddenField ID="HiddenField1" runat="server" />
<asp:Button ID="Button3" runat="server" Text="保存" OnClick="Button3_Click" OnClientClick="$('HiddenField1').value=mapIframe.document.body.innerHTML;" />
<asp:Button ID="Button5" runat="server" Text="返回" OnClick="Button5_Click" />
<div style="position: relative">
<asp:Image ID="Image1" runat="server" />
<iframe id="mapIframe" name="mapIframe" frameborder="0" allowtransparency="true" style="position: absolute; top: 0; left: 0; background: transparent"></iframe>
</div>
<script type="text/javascript">mapIframe.document.designMode = "on";</script>
<asp:Label ID="Label1" runat="server" />
</form>
</body>
</html>
