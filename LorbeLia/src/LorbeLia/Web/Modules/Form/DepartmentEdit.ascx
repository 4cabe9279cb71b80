<%@ Control Language="C#" Inherits="Modules_Form_DepartmentEdit" %>
<table>
    <tr>
        <td colspan="2">
            <asp:LinkButton ID="lbt_save" runat="server" Text="保存" OnClick="lbt_save_Click" />
            <asp:LinkButton ID="lbt_close" runat="server" Text="关闭" CausesValidation="false" />
        </td>
    </tr>
    <tr>
        <td>部门名称:</td>
        <td>
            <asp:TextBox ID="tb_DName" runat="server" />
            <asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="tb_DName" ErrorMessage="请输入部门名称" Text="*" />
        </td>
    </tr>
    <tr>
        <td>上级部门:</td>
        <td>
            <asp:DropDownList ID="ddl_Pid" runat="server" />
            <asp:RequiredFieldValidator ID="RequiredFieldValidator2" runat="server" ControlToValidate="ddl_Pid" ErrorMessage="请选择上级部门" Text="*" />
        </td>
    </tr>
    <tr>
        <td>描述:</td>
        <td><asp:TextBox ID="tb_Description" runat="server" TextMode="MultiLine" /></td>
    </tr>
</table>
<asp:TextBox ID="tb_Id" runat="server" Text="0" style="display:none" />
