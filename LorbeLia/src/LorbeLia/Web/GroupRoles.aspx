<%@ Page Language="C#" Inherits="GroupRoles" %>
<html>
<head>
<meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
<title>团队角色</title>
<script type="text/javascript" src="js/common.js"></script>
</head>
<body>
<form id="form1" runat="server">
    <asp:TextBox ID="tb_Id" runat="server" Text="0" style="display:none" />
    角色名称: <asp:TextBox ID="tb_RoleName" runat="server" />
    <asp:Button ID="btn_Ok" runat="server" Text="保存" OnClick="btn_Ok_Click" />
    <asp:GridView ID="GridGroupRoles" runat="server" DataKeyNames="Id" AutoGenerateColumns="false"
        OnRowCreated="GridGroupRoles_RowCreated" OnRowDeleting="GridGroupRoles_RowDeleting"
        OnSelectedIndexChanging="GridGroupRoles_SelectedIndexChanging">
        <Columns>
            <asp:BoundField DataField="RoleName" HeaderText="角色名称" />
            <asp:TemplateField HeaderText="操作" />
        </Columns>
    </asp:GridView>
</form>
</body>
</html>
