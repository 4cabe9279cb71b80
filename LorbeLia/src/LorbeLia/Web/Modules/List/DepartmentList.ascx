<%@ Control Language="C#" Inherits="Modules_List_DepartmentList" %>
<script type="text/javascript">
function Delete()
{
    return confirm('确定删除选中的部门和员工吗?');
}
</script>
<asp:HiddenField ID="hid_pid" runat="server" />
<input type="button" value="新建部门" onclick="openwinsimp('body.aspx?type=DepartmentEdit&pid=' + document.getElementById('<%= hid_pid.ClientID %>').value, 500, 300);" />
<input type="button" value="新建员工" onclick="openwinsimp('body.aspx?type=EmployeeEdit&Did=' + document.getElementById('<%= hid_pid.ClientID %>').value, 500, 450);" />
<asp:LinkButton ID="lb_del" runat="server" Text="删除" OnClick="lb_del_Click" />
<igtbl:UltraWebGrid ID="GridDepartment" runat="server" VisibleColumns="DName,Type,EmpCode,Position,EmpSex,EmpTelephone,Description"
    LinkColumn="DName" LinkFormat="javascript:openwinsimp('body.aspx?type=EmployeeEdit&amp;EmployeeId={Id}',500,450);"
    AlternateLinkColumn="Type" AlternateLinkValue="department"
    AlternateLinkFormat="javascript:openwinsimp('body.aspx?type=DepartmentEdit&amp;DepartmentId={Id}',500,300);" />
