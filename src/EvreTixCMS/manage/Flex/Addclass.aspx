<%@ Page Language="C#" AutoEventWireup="true" CodeFile="AddClass.aspx.cs" Inherits="manage_Flex_Addclass" %>
<html>
<head><meta charset="utf-8" /><title>像册模板分类</title></head>
<body>
<form id="form1" runat="server">
<h3><asp:Label ID="LblTitle" runat="server" Text="添加像册模板分类" /></h3>
分类名称：<asp:TextBox ID="classname" runat="server" /><br />
排序：<asp:TextBox ID="classnum" runat="server" /><br />
所属产品：<asp:DropDownList ID="cl_PClass" runat="server" /><br />
规格：<asp:TextBox ID="G1" runat="server" /> | <asp:TextBox ID="G2" runat="server" /><br />
排版：<asp:DropDownList ID="paiban" runat="server">
<asp:ListItem Value="1">单页</asp:ListItem>
<asp:ListItem Value="2">跨页</asp:ListItem>
</asp:DropDownList><br />
类别：<input id="cl_Class" type="text" runat="server" /><br />
<asp:Button ID="EBtnSubmit" runat="server" Text="提交" OnClick="EBtnSubmit_Click" />
</form>
</body>
</html>
