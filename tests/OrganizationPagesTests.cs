/*
 * Drives the organization pages end to end through a logged-in web session. The pages covered are
 * the department and employee lists and edit forms, the password change, the department tree
 * picker, role editing and role membership. Each test seeds rows with raw SQL where it needs fixed
 * Ids, posts forms through the session, and then checks both the returned HTML and the database.
 * Form fields are addressed by their server control names, and two helpers pull generated names
 * out of the rendered HTML, so tree paths and grid row ids are never hard-coded. Fixed Ids in the
 * 92xx range and distinct names keep the tests apart in the shared site.
 */
using System;
using System.Text.RegularExpressions;
using Xunit;

namespace LorbeLia.Tests
{
    /// <summary>
    /// The "site" collection shares one SiteFixture, so data written here is visible to every test
    /// in the collection, and those tests do not run in parallel.
    /// </summary>
    [Collection("site")]
    public class OrganizationPagesTests
    {
        private SiteFixture _site;

        public OrganizationPagesTests(SiteFixture site)
        {
            _site = site;
        }

        /// <summary>
        /// The path of the tree node with this text, from its pick button.
        /// </summary>
        private static string NodePath(string html, string tree, string text)
        {
            // Finds the tree's pick input whose value is digits and underscores, directly followed
            // by the node text. The text must be given as it appears in the HTML, so an apostrophe
            // is passed as &#39;. Returns an empty string when nothing matches.
            return Regex.Match(html, Regex.Escape("name=\"" + tree + "$sel\" value=\"") + "([0-9_]+)\"[^>]*>" + Regex.Escape(text) + "<").Groups[1].Value;
        }

        /// <summary>
        /// The UniqueID of a button RowCreated put in the role grid's row with this name.
        /// </summary>
        private static string RoleButton(string html, string roleName, string button)
        {
            // The lazy match stops at the first button of the requested kind after the row's name
            // cell. Because '.' does not cross line breaks here, the name cell and the button must
            // sit on the same line of HTML. Returns an empty string when nothing is found.
            return Regex.Match(html, "<td>" + Regex.Escape(roleName) + "</td><td>.*?(GridGroupRoles\\$\\w+\\$" + button + ")").Groups[1].Value;
        }

        [Fact]
        public void DepartmentListShowsAndDeletesTickedRows()
        {
            // Parent and child departments get fixed Ids so the list URL can name the parent
            // directly.
            _site.Sql("INSERT INTO Department (Id, Pid, DName) VALUES (9201, 0, 'OrgList parent'); "
                + "INSERT INTO Department (Id, Pid, DName) VALUES (9202, 9201, 'OrgList child')");
            int employee = _site.AddEmployee("orglist1", "OrgList Employee", 9201, "n");
            WebSession session = _site.Login("admin", "admin");
            string page = "body.aspx?type=DepartmentList&Pid=9201";
            string html = session.Get(page);
            // The list shows both the parent's child departments and its employees, each linked by
            // its Id.
            Assert.Contains("DepartmentId=9202", html);
            Assert.Contains("OrgList child", html);
            Assert.Contains("EmployeeId=" + employee, html);
            Assert.Contains("OrgList Employee", html);

            // Posts the delete link with only the r1 checkbox ticked. The assertions expect that
            // row to be the employee's, so the child department stays.
            session.PostBack(page, "DepartmentList1$lb_del", "DepartmentList1$GridDepartment$r1", "on");
            Assert.DoesNotContain("OrgList Employee", session.Html);
            Assert.Contains("OrgList child", session.Html);
            // Deleting from the list removes the employee from the database, not just from the
            // page.
            Assert.Equal(0, Convert.ToInt32(_site.Sql("SELECT COUNT(*) FROM Employees WHERE Id = @p0", employee)));
        }

        [Fact]
        public void NewDepartmentIsSavedAndEdited()
        {
            WebSession session = _site.Login("admin", "admin");
            string create = "body.aspx?type=DepartmentEdit&pid=0";
            // The form is loaded first so the postback carries the page's current form state.
            session.Get(create);
            session.PostBack(create, "DepartmentEdit1$lbt_save", "DepartmentEdit1$tb_DName", "OrgEdit department");
            // A successful save answers with a script that closes the window instead of showing
            // the form again.
            Assert.Contains("window.close();", session.Html);
            // The department is found by its name and parent 0, since the page does not report the
            // new Id.
            int id = Convert.ToInt32(_site.Sql("SELECT Id FROM Department WHERE DName = 'OrgEdit department' AND Pid = 0"));

            string edit = "body.aspx?type=DepartmentEdit&DepartmentId=" + id;
            Assert.Contains("value=\"OrgEdit department\"", session.Get(edit));
            session.PostBack(edit, "DepartmentEdit1$lbt_save", "DepartmentEdit1$tb_DName", "OrgEdit renamed");
            // Editing by DepartmentId updates the same row rather than creating another.
            Assert.Equal("OrgEdit renamed", _site.Sql("SELECT DName FROM Department WHERE Id = @p0", id));
        }

        [Fact]
        public void NewEmployeeIsSavedEditedAndRefusedWithADuplicateCode()
        {
            _site.Sql("INSERT INTO Department (Id, Pid, DName) VALUES (9211, 0, 'OrgEmp department')");
            WebSession session = _site.Login("admin", "admin");
            string create = "body.aspx?type=EmployeeEdit&Did=9211";
            session.Get(create);
            // The sex and admin fields are posted too, and the query below checks that each was
            // stored.
            session.PostBack(create, "EmployeeEdit3$lbt_save", "EmployeeEdit3$tb_EmpCode", "orgemp1", "EmployeeEdit3$tb_Password", "pw1",
                "EmployeeEdit3$tb_EmpName", "OrgEmp One", "EmployeeEdit3$ddl_EmpSex", "女", "EmployeeEdit3$rbl_IsAdmin", "y");
            Assert.Contains("window.close();", session.Html);
            int id = Convert.ToInt32(_site.Sql("SELECT Id FROM Employees WHERE EmpCode = 'orgemp1' AND Did = 9211 AND EmpSex = '女' AND IsAdmin = 'y'"));

            string edit = "body.aspx?type=EmployeeEdit&EmployeeId=" + id;
            Assert.Contains("value=\"OrgEmp One\"", session.Get(edit));
            session.PostBack(edit, "EmployeeEdit3$lbt_save", "EmployeeEdit3$tb_EmpName", "OrgEmp renamed");
            Assert.Equal("OrgEmp renamed", _site.Sql("SELECT EmpName FROM Employees WHERE Id = @p0", id));
            // The edit post leaves out the password field, and the stored password stays the one
            // set at creation.
            Assert.Equal("pw1", _site.Sql("SELECT Password FROM Employees WHERE Id = @p0", id));

            // The create form is reloaded so the second attempt starts from a fresh page.
            session.Get(create);
            session.PostBack(create, "EmployeeEdit3$lbt_save", "EmployeeEdit3$tb_EmpCode", "orgemp1", "EmployeeEdit3$tb_Password", "pw2",
                "EmployeeEdit3$tb_EmpName", "OrgEmp Two");
            // A duplicate code is refused with an alert, and no second row is written.
            Assert.Contains("alert('员工编码重复!')", session.Html);
            Assert.Equal(1, Convert.ToInt32(_site.Sql("SELECT COUNT(*) FROM Employees WHERE EmpCode = 'orgemp1'")));
        }

        [Fact]
        public void PasswordChangesAndAWrongOldPasswordIsRefused()
        {
            _site.AddEmployee("orgpwd1", "OrgPwd Employee", 0, "n");
            WebSession session = _site.Login("orgpwd1", "pw");
            session.Get("ChangeMyPassword.aspx");
            // A wrong old password gets an alert; the same session is then reused for the correct
            // one.
            session.PostBack("ChangeMyPassword.aspx", "lbt_save", "tb_oldpassword", "wrong", "tb_newpassword1", "new1", "tb_newpassword2", "new1");
            Assert.Contains("alert('原密码错误！')", session.Html);

            session.PostBack("ChangeMyPassword.aspx", "lbt_save", "tb_oldpassword", "pw", "tb_newpassword1", "new1", "tb_newpassword2", "new1");
            Assert.Contains("alert('密码修改成功！')", session.Html);
            // Logging in with the new password is the final check that it was stored.
            _site.Login("orgpwd1", "new1");
        }

        [Fact]
        public void PickerReturnsTheCheckedEmployeeForProjectEdit()
        {
            _site.Sql("INSERT INTO Department (Id, Pid, DName) VALUES (9221, 0, 'OrgPick department')");
            int first = _site.AddEmployee("orgpick1", "OrgPick One", 9221, "n");
            _site.AddEmployee("orgpick2", "OrgPick Two", 9221, "n");
            // The apostrophe in this name checks escaping both in the tree HTML and in the
            // returned script.
            _site.AddEmployee("orgpick3", "OrgPick O'Neil", 9221, "n");
            WebSession session = _site.Login("admin", "admin");
            string page = "DepartmentTree.aspx?ReturnType=ProjectEdit";
            string html = session.Get(page);
            // A node's checkbox name is the tree's name, then "$n", then the node path read from
            // the pick input.
            string one = "tv_Company$n" + NodePath(html, "tv_Company", "OrgPick One");
            string two = "tv_Company$n" + NodePath(html, "tv_Company", "OrgPick Two");
            string three = "tv_Company$n" + NodePath(html, "tv_Company", "OrgPick O&#39;Neil");

            // Ticking one employee and confirming returns a script that fills the project form's
            // manager id and manager name fields.
            session.Submit(page, one, "on", "btn_Ok", "确定");
            Assert.Contains("ProjectEdit1_tb_ManagerId.value='" + first + "'", session.Html);
            Assert.Contains("ProjectEdit1_tb_Manager.value='OrgPick One'", session.Html);

            // More than one ticked employee is refused with an alert.
            session.Submit(page, one, "on", two, "on", "btn_Ok", "确定");
            Assert.Contains("alert('只能选择一个负责人!')", session.Html);

            // The tree page is fetched again so the next submit starts from a fresh form after the
            // alert.
            session.Get(page);
            session.Submit(page, three, "on", "btn_Ok", "确定");
            Assert.Contains("ProjectEdit1_tb_Manager.value='OrgPick O\\u0027Neil'", session.Html);

            // The doubled quote in the SQL literal stores a single apostrophe in the department
            // name.
            _site.Sql("INSERT INTO Department (Id, Pid, DName) VALUES (9222, 0, 'OrgPick Smith''s team')");
            string departments = "DepartmentTree.aspx?ReturnType=WorkKeyPoint";
            string team = "tv_Company$n" + NodePath(session.Get(departments), "tv_Company", "OrgPick Smith&#39;s team");
            // With the WorkKeyPoint return type the picked node is a department, and its name goes
            // to a different field.
            session.Submit(departments, team, "on", "btn_Ok", "确定");
            Assert.Contains("tb_ConertDepartment.value='OrgPick Smith\\u0027s team'", session.Html);
        }

        [Fact]
        public void RoleIsCreatedRenamedAndDeleted()
        {
            WebSession session = _site.Login("admin", "admin");
            session.Get("GroupRoles.aspx");
            // A new role is created by submitting a name while the URL carries no id.
            session.Submit("GroupRoles.aspx", "tb_RoleName", "OrgRole first", "btn_Ok", "保存");
            int id = Convert.ToInt32(_site.Sql("SELECT Id FROM GroupRoles WHERE RoleName = 'OrgRole first'"));

            // The grid's update button for this row redirects to the same page with the role's id.
            session.PostBack("GroupRoles.aspx", RoleButton(session.Html, "OrgRole first", "ib_update"));
            Assert.Equal("/GroupRoles.aspx?id=" + id, session.Location);
            Assert.Contains("value=\"OrgRole first\"", session.Get(session.Location));
            // Submitting with the id in the URL renames the existing role.
            session.Submit("GroupRoles.aspx?id=" + id, "tb_RoleName", "OrgRole renamed", "btn_Ok", "保存");
            Assert.Equal("OrgRole renamed", _site.Sql("SELECT RoleName FROM GroupRoles WHERE Id = @p0", id));

            // The delete button is read from the page returned by the rename, which lists the role
            // again.
            session.PostBack("GroupRoles.aspx?id=" + id, RoleButton(session.Html, "OrgRole renamed", "ib_del"));
            Assert.DoesNotContain("OrgRole renamed", session.Html);
            Assert.Equal(0, Convert.ToInt32(_site.Sql("SELECT COUNT(*) FROM GroupRoles WHERE Id = @p0", id)));
        }

        [Fact]
        public void RoleMembersAreAddedFromTheTreeSavedAndRemoved()
        {
            _site.Sql("INSERT INTO Department (Id, Pid, DName) VALUES (9231, 0, 'OrgMember department'); "
                + "INSERT INTO GroupRoles (Id, RoleName) VALUES (9232, 'OrgMember role')");
            int first = _site.AddEmployee("orgmember1", "OrgMember One", 9231, "n");
            int second = _site.AddEmployee("orgmember2", "OrgMember Two", 9231, "n");
            WebSession session = _site.Login("admin", "admin");
            string page = "SelectRoleMember.aspx?id=9232";
            session.Get(page);
            session.Submit(page, "btn_Add", "添加 >");
            // Picking the department node and adding brings in all of its employees; the count of
            // two below matches just the department's two employees.
            session.Submit(page, "MemberTree$sel", NodePath(session.Html, "MemberTree", "OrgMember department"), "btn_Add", "添加 >");
            // Members are written to the database only when Save is pressed.
            session.Submit(page, "btn_Save", "保存");
            Assert.Contains("window.close();", session.Html);
            Assert.Equal(2, Convert.ToInt32(_site.Sql("SELECT COUNT(*) FROM RoleMembers WHERE Rid = 9232")));

            session.Get(page);
            // Members are chosen in the member list by employee Id.
            session.Submit(page, "lb_Member", first.ToString(), "btn_Remove", "< 移除");
            session.Submit(page, "btn_Save", "保存");
            Assert.Equal(1, Convert.ToInt32(_site.Sql("SELECT COUNT(*) FROM RoleMembers WHERE Rid = 9232")));
            // The one row left belongs to the second employee.
            Assert.Equal(second, Convert.ToInt32(_site.Sql("SELECT Eid FROM RoleMembers WHERE Rid = 9232")));
        }
    }
}
