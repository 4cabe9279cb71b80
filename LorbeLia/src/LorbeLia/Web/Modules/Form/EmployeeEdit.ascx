<%@ Control Language="C#" Inherits="Modules_Form_EmployeeEdit" %>
<table>
    <tr>
        <td colspan="2">
            <asp:LinkButton ID="lbt_save" runat="server" Text="保存" OnClick="lbt_save_Click" />
            <asp:LinkButton ID="lbt_close" runat="server" Text="关闭" CausesValidation="false" />
        </td>
    </tr>
    <tr>
        <td>员工编码:</td>
        <td>
            <asp:TextBox ID="tb_EmpCode" runat="server" />
            <asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="tb_EmpCode" ErrorMessage="请输入员工编码" Text="*" />
        </td>
    </tr>
    <tr>
        <td>密码:</td>
        <td>
            <asp:TextBox ID="tb_Password" runat="server" TextMode="Password" />
            <asp:RequiredFieldValidator ID="RequiredFieldValidator4" runat="server" ControlToValidate="tb_Password" ErrorMessage="请输入密码" Text="*" />
        </td>
    </tr>
    <tr>
        <td>姓名:</td>
        <td>
            <asp:TextBox ID="tb_EmpName" runat="server" />
            <asp:RequiredFieldValidator ID="RequiredFieldValidator2" runat="server" ControlToValidate="tb_EmpName" ErrorMessage="请输入姓名" Text="*" />
        </td>
    </tr>
    <tr>
        <td>性别:</td>
        <td>
            <asp:DropDownList ID="ddl_EmpSex" runat="server">
                <asp:ListItem Value="男" Text="男" />
                <asp:ListItem Value="女" Text="女" />
            </asp:DropDownList>
        </td>
    </tr>
    <tr>
        <td>职务:</td>
        <td><asp:TextBox ID="tb_EmpPosition" runat="server" /></td>
    </tr>
    <tr>
        <td>部门:</td>
        <td>
            <asp:DropDownList ID="ddl_Did" runat="server" />
            <asp:RequiredFieldValidator ID="RequiredFieldValidator3" runat="server" ControlToValidate="ddl_Did" ErrorMessage="请选择部门" Text="*" />
        </td>
    </tr>
    <tr>
        <td>电话:</td>
        <td><asp:TextBox ID="tb_EmpTelephone" runat="server" /></td>
    </tr>
    <tr>
        <td>管理员:</td>
        <td>
            <asp:RadioButtonList ID="rbl_IsAdmin" runat="server" RepeatDirection="Horizontal">
                <asp:ListItem Value="y" Text="是" />
                <asp:ListItem Value="n" Text="否" Selected="True" />
            </asp:RadioButtonList>
        </td>
    </tr>
    <tr>
        <td>描述:</td>
        <td><asp:TextBox ID="tb_Description" runat="server" TextMode="MultiLine" /></td>
    </tr>
</table>
<asp:TextBox ID="tb_Id" runat="server" Text="0" style="display:none" />
<asp:TextBox ID="tb_pwd" runat="server" TextMode="Password" style="display:none" />
