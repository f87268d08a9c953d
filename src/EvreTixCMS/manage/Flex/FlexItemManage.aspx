<%@ Page Language="C#" AutoEventWireup="true" CodeFile="FlexItemManage.aspx.cs" Inherits="manage_Flex_FlexItemManage" %>
<html>
<head><meta charset="utf-8" /><title>像册页面管理</title></head>
<body>
<form id="form1" runat="server">
<table border="1">
<tr><th></th><th>ID</th><th>页码</th><th>分类</th><th>产品</th><th>操作</th></tr>
<asp:Repeater ID="Repeater1" runat="server"><ItemTemplate>
<tr><td><input type="checkbox" name="Item" value="<%# Eval("U_PageID") %>" /></td>
<td><%# Eval("U_PageID") %></td><td><%# Eval("U_Pagenum") %></td>
<td><%# GetClass(Eval("U_Class")) %></td><td><%# GetPClass(Eval("Mu_PClass")) %></td>
<td><a href="FlexAddModelxml.aspx?id=<%# Eval("U_PageID") %>">排版</a>
<a href="showmy.aspx?id=<%# Eval("U_PageID") %>">查看</a>
<a href="?menu=del&id=<%# Eval("U_PageID") %>">删除</a></td></tr>
</ItemTemplate></asp:Repeater>
</table>
<asp:Button ID="Button3" runat="server" Text="删除选中" OnClick="Button3_Click" /><br />
共<asp:Label ID="Allnum" runat="server" />条，每页<asp:Label ID="pagess" runat="server" />条，
第<asp:Label ID="Nowpage" runat="server" />/<asp:Label ID="PageSize" runat="server" />页
<asp:Label ID="Toppage" runat="server" /> <asp:Label ID="Nextpage" runat="server" />
<asp:Label ID="Downpage" runat="server" /> <asp:Label ID="Endpage" runat="server" />
转到<asp:DropDownList ID="DropDownList1" runat="server" AutoPostBack="true" />页
</form>
</body>
</html>
