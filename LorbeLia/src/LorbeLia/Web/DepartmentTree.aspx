<%@ Page Language="C#" Inherits="DepartmentTree" %>
<html>
<head>
<meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
<title>选择人员</title>
</head>
<body>
<form id="form1" runat="server">
    <ignav:UltraWebTree ID="tv_Company" runat="server" CheckBoxes="true" />
    <asp:Button ID="btn_Ok" runat="server" Text="确定" OnClick="btn_Ok_Click" />
</form>
</body>
</html>
