<%@ Page Language="C#" Inherits="File_NewFile" %>
<html>
<head>
<meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
<title>上传文件</title>
</head>
<body>
<form id="form1" runat="server" enctype="multipart/form-data">
    <table>
        <tr><td>目录:</td><td><asp:DropDownList ID="ddl_DirId" runat="server" /></td></tr>
        <tr><td>文件:</td><td>
            <input type="file" name="upfile" /><br />
            <input type="file" name="upfile" /><br />
            <input type="file" name="upfile" />
        </td></tr>
        <tr><td>说明:</td><td><asp:TextBox ID="tb_Description" runat="server" TextMode="MultiLine" /></td></tr>
    </table>
    <asp:LinkButton ID="lbt_Save" runat="server" Text="上传" OnLoad="lbt_Save_Load" OnClick="lbt_Save_Click" />
</form>
</body>
</html>
