<%@ Control Language="C#" Inherits="Modules_Other_CompanyTree" %>
<ComponentArt:TreeView ID="tv_Company" runat="server" />
