<%@ Page Language="C#" Inherits="File_FileEdit" %>
<html>
<head>
<meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
<title>修改文件</title>
</head>
<body>
<form id="form1" runat="server" enctype="multipart/form-data">
    <asp:TextBox ID="tb_Id" runat="server" Text="0" style="display:none" />
    <table>
        <tr><td>目录:</td><td><asp:DropDownList ID="ddl_DirId" runat="server" /></td></tr>
        <tr><td>新文件:</td><td><input type="file" name="upfile" /></td></tr>
        <tr><td>说明:</td><td><asp:TextBox ID="tb_Description" runat="server" TextMode="MultiLine" /></td></tr>
    </table>
    <asp:LinkButton ID="lbt_Save" runat="server" Text="保存" OnLoad="lbt_Save_Load" OnClick="lbt_Save_Click" />
</form>
</body>
</html>
