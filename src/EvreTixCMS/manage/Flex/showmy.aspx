<%@ Page Language="C#" AutoEventWireup="true" CodeFile="showmy.aspx.cs" Inherits="manage_Flex_span" %>
<html>
<head><meta charset="utf-8" /><title>查看页面</title></head>
<body>
<asp:Image ID="Image1" runat="server" />
</body>
</html>
