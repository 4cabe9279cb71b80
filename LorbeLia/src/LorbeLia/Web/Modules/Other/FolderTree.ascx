<%@ Control Language="C#" Inherits="LorbeLia.Web.Modules.Other.FolderTree" %>
<ComponentArt:TreeView ID="tv_Folder" runat="server" />
