<%@ Page Language="C#" Inherits="LorbeLia._Default" %>
<html>
<head>
<meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
<title>上传文件</title>
</head>
<body>
<form id="form2" runat="server" enctype="multipart/form-data">
    <input type="file" name="upfile" /><br />
    <input type="file" name="upfile" /><br />
    <input type="file" name="upfile" /><br />
    <asp:Button ID="btnUpLoad" runat="server" Text="上传" OnLoad="btnUpLoad_Load" OnClick="btnUpLoad_Click" />
    <br />
    <asp:Label ID="Label1" runat="server" />
</form>
</body>
</html>
