/*
 * Exercises the organization and rights services directly. It covers login, password change,
 * departments and employees with their combined listing, role membership, and rollback of a
 * failing membership write. Both services come from the shared fixture, so a role member added
 * through the rights service is expected to vanish when the organization service deletes the
 * employee. Records are created through the services, which write the new Id back into the passed
 * object, and later calls use that Id.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using LANNOVEX.Model;
using LANNOVEX.Service.Interface;
using Xunit;

namespace LorbeLia.Tests
{
    /// <summary>
    /// Shares the "services" fixture with the other service tests, and xUnit runs them one after
    /// another.
    /// </summary>
    [Collection("services")]
    public class OrganizationServiceTests
    {
        private IOrganizationService _org;
        private IRightsService _rights;

        /// <summary>
        /// Both services are looked up by key from the same fixture and see the same data.
        /// </summary>
        public OrganizationServiceTests(ServiceFixture fixture)
        {
            _org = fixture.Resolve<IOrganizationService>("org");
            _rights = fixture.Resolve<IRightsService>("rights");
        }

        /// <summary>
        /// The password "pw" and the "name " prefix are what the later login and name assertions
        /// rely on.
        /// </summary>
        private Employees NewEmployee(string code, int did)
        {
            Employees employee = new Employees();
            employee.EmpCode = code;
            employee.EmpName = "name " + code;
            employee.Password = "pw";
            employee.Did = did;
            employee.IsAdmin = "n";
            _org.NewEmployee(employee);
            return employee;
        }

        [Fact]
        public void LoginMatchesCodeAndPassword()
        {
            Employees employee;
            // The test expects an admin/admin account to exist already, flagged with "y".
            Assert.True(_org.EmployeeLoginIn("admin", "admin", out employee));
            Assert.Equal("y", employee.IsAdmin);
            Assert.False(_org.EmployeeLoginIn("admin", "wrong", out employee));
            // On a failed login the out parameter is set to null.
            Assert.Null(employee);
        }

        [Fact]
        public void ChangePasswordNeedsTheOldPassword()
        {
            NewEmployee("pwd1", 0);
            // A wrong old password makes ChangePassword throw, and the next call still succeeds
            // with the original "pw".
            Assert.ThrowsAny<Exception>(() => _org.ChangePassword("pwd1", "wrong", "new"));
            _org.ChangePassword("pwd1", "pw", "new");
            Employees employee;
            Assert.True(_org.EmployeeLoginIn("pwd1", "new", out employee));
        }

        [Fact]
        public void DepartmentsAndEmployeesAreStoredListedAndDeleted()
        {
            Department department = new Department();
            department.DName = "Sales";
            _org.NewDepartment(department);
            Department child = new Department();
            child.DName = "Export";
            // The child's Pid is the Id the service wrote into the parent object.
            child.Pid = department.Id;
            _org.NewDepartment(child);
            child.DName = "Export and import";
            _org.UpdateDepartment(child);

            Employees employee = NewEmployee("emp1", department.Id);
            Assert.True(_org.IsExistsEmpCode("emp1"));
            Assert.False(_org.IsExistsEmpCode("emp-none"));
            employee.EmpName = "Renamed";
            employee.Password = "ignored";
            // With false as the second argument the name is updated but the changed Password is
            // not stored, so login still succeeds with "pw".
            _org.UpdateEmployee(employee, false);
            Employees found;
            Assert.True(_org.EmployeeLoginIn("emp1", "pw", out found));
            Assert.Equal("Renamed", found.EmpName);

            // The listing puts child departments before employees and uses Department for both.
            // For an employee, Id is the employee's Id, DName is the employee's name and
            // DepartmentName is the parent department's name.
            IList<Department> list = _org.GetDepAndEmpListByPid(department.Id);
            Assert.Equal(2, list.Count);
            Assert.Equal("department", list[0].Type);
            Assert.Equal("Export and import", list[0].DName);
            Assert.Equal("employee", list[1].Type);
            Assert.Equal(employee.Id, list[1].Id);
            Assert.Equal("Renamed", list[1].DName);
            Assert.Equal("Sales", list[1].DepartmentName);

            GroupRoles role = new GroupRoles();
            role.RoleName = "members of emp1";
            _rights.NewGroupRoles(role);
            ArrayList members = new ArrayList();
            members.Add(MemberOf(employee.Id));
            // This membership gives the employee delete something to clean up.
            _rights.NewRoleMember(members, role.Id);
            _org.DeleteEmployee(employee.Id);
            _org.DeleteDepartment(child.Id);
            Assert.Null(_org.GetEmployeeDetail(employee.Id));
            // Deleting the employee also removed its role membership.
            Assert.Empty(_rights.GetRoleMemberList(role.Id));
            // After both deletes, the parent lists neither the child department nor the employee.
            Assert.Empty(_org.GetDepAndEmpListByPid(department.Id));
        }

        /// <summary>
        /// Only Eid is set; the role comes from the second argument of NewRoleMember.
        /// </summary>
        private static RoleMembers MemberOf(int eid)
        {
            RoleMembers member = new RoleMembers();
            member.Eid = eid;
            return member;
        }

        [Fact]
        public void RoleMembersAreReplacedAndGoWithTheRole()
        {
            Employees first = NewEmployee("role1", 0);
            Employees second = NewEmployee("role2", 0);
            GroupRoles role = new GroupRoles();
            role.RoleName = "Readers";
            _rights.NewGroupRoles(role);
            role.RoleName = "Editors";
            _rights.UpdateGroupRoles(role);
            Assert.Equal("Editors", _rights.GetGroupRoleDetail(role.Id).RoleName);

            ArrayList members = new ArrayList();
            members.Add(MemberOf(first.Id));
            _rights.NewRoleMember(members, role.Id);
            members = new ArrayList();
            members.Add(MemberOf(second.Id));
            // NewRoleMember replaces the role's whole member set, so after this second call only
            // the second employee remains.
            _rights.NewRoleMember(members, role.Id);
            IList<RoleMembers> list = _rights.GetRoleMemberList(role.Id);
            Assert.Single(list);
            // EmpName is filled in from the employee record.
            Assert.Equal("name role2", list[0].EmpName);
            Assert.Equal(role.Id, _org.GetEmployeeRoles(second.Id)[0].Rid);

            // Deleting the role also removes its membership rows, so the employee then lists no
            // roles.
            _rights.DeleteGroupRole(role.Id);
            Assert.Null(_rights.GetGroupRoleDetail(role.Id));
            Assert.Empty(_org.GetEmployeeRoles(second.Id));
        }

        [Fact]
        public void TransactionCallWhoseSecondStatementFailsLeavesNothingBehind()
        {
            Employees employee = NewEmployee("tx1", 0);
            GroupRoles role = new GroupRoles();
            role.RoleName = "tx";
            _rights.NewGroupRoles(role);
            ArrayList members = new ArrayList();
            members.Add(MemberOf(employee.Id));
            _rights.NewRoleMember(members, role.Id);

            ArrayList duplicates = new ArrayList();
            // Two rows with the same Eid are expected to make the second insert fail.
            duplicates.Add(MemberOf(0));
            duplicates.Add(MemberOf(0));
            Assert.ThrowsAny<Exception>(() => _rights.NewRoleMember(duplicates, role.Id));
            IList<RoleMembers> list = _rights.GetRoleMemberList(role.Id);
            // The earlier member is still present, so the whole replacement, including the removal
            // of the old rows, was undone.
            Assert.Single(list);
            Assert.Equal(employee.Id, list[0].Eid);
        }
    }
}
