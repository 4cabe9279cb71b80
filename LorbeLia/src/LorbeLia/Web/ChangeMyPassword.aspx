<%@ Page Language="C#" Inherits="ChangeMyPassword" %>
<html>
<head>
<meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
<title>修改密码</title>
<script type="text/javascript">
function SaveData()
{
    var ids = ['<%= tb_oldpassword.ClientID %>', '<%= tb_newpassword1.ClientID %>', '<%= tb_newpassword2.ClientID %>'];
    for (var i = 0; i < ids.length; i++)
    {
        if (document.getElementById(ids[i]).value == '')
        {
            alert('请填写原密码、新密码和确认密码！');
            return false;
        }
    }
    return true;
}
</script>
</head>
<body>
<form id="form1" runat="server">
    <table>
        <tr>
            <td>原密码:</td>
            <td>
                <asp:TextBox ID="tb_oldpassword" runat="server" TextMode="Password" />
                <asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="tb_oldpassword" ErrorMessage="请输入原密码" Text="*" />
            </td>
        </tr>
        <tr>
            <td>新密码:</td>
            <td>
                <asp:TextBox ID="tb_newpassword1" runat="server" TextMode="Password" />
                <asp:RequiredFieldValidator ID="RequiredFieldValidator2" runat="server" ControlToValidate="tb_newpassword1" ErrorMessage="请输入新密码" Text="*" />
            </td>
        </tr>
        <tr>
            <td>确认密码:</td>
            <td>
                <asp:TextBox ID="tb_newpassword2" runat="server" TextMode="Password" />
                <asp:RequiredFieldValidator ID="RequiredFieldValidator3" runat="server" ControlToValidate="tb_newpassword2" ErrorMessage="请再次输入新密码" Text="*" />
            </td>
        </tr>
        <tr>
            <td colspan="2">
                <asp:LinkButton ID="lbt_save" runat="server" Text="保存" OnClick="lbt_save_Click" />
                <asp:LinkButton ID="lbt_close" runat="server" Text="关闭" CausesValidation="false" />
            </td>
        </tr>
    </table>
</form>
</body>
</html>
