<%@ Page Language="C#" Inherits="File_FileList" %>
<html>
<head>
<meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
<title>目录内容</title>
<script type="text/javascript" src="../js/common.js"></script>
</head>
<body>
<form id="form1" runat="server">
    <h3><asp:Label ID="lb_DirName" runat="server" /></h3>
    <p><asp:Label ID="lb_Description" runat="server" /></p>
    <p>
        <% if (IsCanNewDir) { %>
        <a href="DirEdit.aspx?MODE=NEW&amp;parentId=<%= DirId %>">新建子目录</a>
        <% } %>
        <% if (IsCanEditDir) { %>
        <a href="DirEdit.aspx?MODE=EDIT&amp;id=<%= DirId %>">修改目录</a>
        <a href="#" onclick="openwinsimp('OrderDir.aspx?did=<%= DirId %>',400,300);return false;">子目录排序</a>
        <% } %>
        <% if (IsCanDeleteDir) { %>
        <asp:LinkButton ID="lb_del_dir" runat="server" Text="删除目录" OnClick="lb_del_dir_Click" />
        <% } %>
        <% if (IsCanNewFile) { %>
        <a href="#" onclick="openwinsimp('NewFile.aspx?dirid=<%= DirId %>',600,480);return false;">上传文件</a>
        <% } %>
        <a href="<%= ParentDirId == 0 ? "DirList.aspx" : "FileList.aspx?did=" + ParentDirId %>">上级目录</a>
    </p>
    <asp:GridView ID="GridFile" runat="server" AutoGenerateColumns="false"
        DataKeyNames="Id,CreatorId,FileUrl,Type,FileName,FileExtension"
        OnRowCreated="GridFile_RowCreated" OnRowDeleting="GridFile_RowDeleting">
        <Columns>
            <asp:TemplateField HeaderText="名称">
                <ItemTemplate>
                    <img id="image" runat="server" alt="" />
                    <a id="hf_link" runat="server"><asp:Literal ID="ltName" runat="server" /></a>
                </ItemTemplate>
            </asp:TemplateField>
            <asp:BoundField DataField="FileSize" HeaderText="大小(KB)" />
            <asp:TemplateField HeaderText="操作" />
        </Columns>
    </asp:GridView>
</form>
</body>
</html>
