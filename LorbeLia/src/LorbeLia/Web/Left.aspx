<%@ Page Language="C#" Inherits="Left" %>
<html>
<head>
<meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
<script type="text/javascript" src="js/common.js"></script>
</head>
<body>
<form id="form1" runat="server">
    <ComponentArt:NavBar ID="NavBar1" runat="server">
        <Items>
            <ComponentArt:NavBarItem ID="Company" Text="组织机构" runat="server">
                <uc:CompanyTree ID="CompanyTree1" runat="server" />
            </ComponentArt:NavBarItem>
            <ComponentArt:NavBarItem ID="FileSystem" Text="文档库" runat="server">
                <uc:FolderTree ID="FolderTree1" runat="server" />
            </ComponentArt:NavBarItem>
            <ComponentArt:NavBarItem ID="System" Text="系统管理" runat="server">
                <a href="GroupRoles.aspx" target="right">团队角色</a>
            </ComponentArt:NavBarItem>
        </Items>
    </ComponentArt:NavBar>
    <a href="#" onclick="openwinsimp('ChangeMyPassword.aspx',400,250);return false;">修改密码</a>
</form>
</body>
</html>
