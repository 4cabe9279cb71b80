<%@ Page Language="C#" Inherits="SelectRoleMember" %>
<html>
<head>
<meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
<title>选择角色成员</title>
</head>
<body>
<form id="form1" runat="server">
    <table>
        <tr>
            <td><ignav:UltraWebTree ID="MemberTree" runat="server" /></td>
            <td>
                <asp:Button ID="btn_Add" runat="server" Text="添加 &gt;" OnClick="btn_Add_Click" /><br />
                <asp:Button ID="btn_Remove" runat="server" Text="&lt; 移除" OnClick="btn_Remove_Click" /><br />
                <asp:Button ID="btn_RemoveAll" runat="server" Text="&lt;&lt; 全部移除" OnClick="btn_RemoveAll_Click" />
            </td>
            <td><asp:ListBox ID="lb_Member" runat="server" SelectionMode="Multiple" Rows="20" /></td>
        </tr>
        <tr>
            <td colspan="3"><asp:Button ID="btn_Save" runat="server" Text="保存" OnClick="btn_Save_Click" /></td>
        </tr>
    </table>
</form>
</body>
</html>
