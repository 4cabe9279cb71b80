<%@ Page Language="C#" Inherits="MyLogin" %>
<html>
<head>
<meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
<title>LorbeLia 登录</title>
</head>
<body>
<form id="form1" runat="server">
    <table>
        <tr><td>用户名:</td><td><asp:TextBox ID="tb_username" runat="server" /></td></tr>
        <tr><td>密码:</td><td><asp:TextBox ID="tb_password" runat="server" TextMode="Password" /></td></tr>
        <tr><td></td><td><asp:Button ID="btn_Ok" runat="server" Text="登录" OnClick="btn_Ok_Click" /></td></tr>
    </table>
</form>
</body>
</html>
