<%@ Page Language="C#" Inherits="File_DirList" %>
<html>
<head>
<meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
<title>文档库</title>
</head>
<body>
<form id="form1" runat="server">
    <% if (IsAdmin) { %>
    <a href="DirEdit.aspx?MODE=NEW">新建根目录</a>
    <% } %>
    <ComponentArt:SiteMap ID="SiteMap1" runat="server" />
</form>
</body>
</html>
