<%@ Page Language="C#" Inherits="File_OrderDir" %>
<html>
<head>
<meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
<title>子目录排序</title>
</head>
<body>
<form id="form1" runat="server">
    <table>
        <tr>
            <td><asp:ListBox ID="lb_DirList" runat="server" Rows="10" /></td>
            <td>
                移到
                <asp:DropDownList ID="ddl_StartPosition" runat="server" />
                <asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="ddl_StartPosition" ErrorMessage="*" />
                之后,
                <asp:DropDownList ID="ddl_StopPosition" runat="server" />
                <asp:RequiredFieldValidator ID="RequiredFieldValidator2" runat="server" ControlToValidate="ddl_StopPosition" ErrorMessage="*" />
                之前
                <br />
                <asp:Button ID="btn_Move" runat="server" Text="移动" OnClick="btn_Move_Click" />
            </td>
        </tr>
    </table>
</form>
</body>
</html>
