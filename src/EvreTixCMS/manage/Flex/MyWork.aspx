<%@ Page Language="C#" AutoEventWireup="true" CodeFile="MyWork.aspx.cs" Inherits="manage_Flex_MyWork" %>
<html>
<head><meta charset="utf-8" /><title>我的作品</title></head>
<body>
<form id="form1" runat="server">
<asp:Repeater ID="Repeater1" runat="server"><ItemTemplate>
<div style="float: left; margin: 5px"><input type="checkbox" name="chkImg" value="<%# Eval("Name") %>" />
<img src="/<%# userUrl %>/<%# myName %><%# myWork %>/<%# Eval("Name") %>" width="120" /></div>
</ItemTemplate></asp:Repeater>
<div style="clear: both">
<asp:Button ID="btnDel" runat="server" Text="删除选中" OnClick="btnDel_Click" />
共<asp:Label ID="Allnum" runat="server" />个作品，
每页<asp:TextBox ID="txtPage" runat="server" AutoPostBack="true" OnTextChanged="txtPage_TextChanged" Width="30" />个，
第<asp:Label ID="Nowpage" runat="server" />/<asp:Label ID="PageSize" runat="server" />页
<asp:Label ID="Toppage" runat="server" /> <asp:Label ID="Nextpage" runat="server" />
<asp:Label ID="Downpage" runat="server" /> <asp:Label ID="Endpage" runat="server" />
转到<asp:DropDownList ID="DropDownList1" runat="server" AutoPostBack="true" OnTextChanged="DropDownList1_TextChanged" />页
</div>
</form>
</body>
</html>
