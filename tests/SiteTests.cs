/*
 * Checks the running site over HTTP: failed and successful login, the left menu for the
 * administrator against an employee, and the folder tree's child-node feed. All tests share one
 * site and database, so each seeds rows with its own ids (9001, 9101 to 9103) and its own employee
 * code.
 */
using Xunit;

namespace LorbeLia.Tests
{
    [Collection("site")]
    public class SiteTests
    {
        private SiteFixture _site;

        public SiteTests(SiteFixture site)
        {
            _site = site;
        }

        [Fact]
        public void LoginRedirectsToMainOrAlerts()
        {
            WebSession session = _site.NewSession();
            session.Get("MyLogin.aspx");
            session.Submit("MyLogin.aspx", "tb_username", "admin", "tb_password", "wrong", "btn_Ok", "登录");
            // A failed login answers with the page again and an alert script, not a redirect.
            Assert.Null(session.Location);
            Assert.Contains("alert('用户名或密码错误!')", session.Html);
            _site.Login("admin", "admin");
        }

        [Fact]
        public void LeftMenuHidesCompanyAndSystemFromEmployees()
        {
            _site.Sql("INSERT INTO Department (Id, Pid, DName) VALUES (9001, 0, 'Left menu department')");
            string admin = _site.Login("admin", "admin").Get("Left.aspx");
            Assert.Contains("id=\"Company\"", admin);
            Assert.Contains("GroupRoles.aspx", admin);
            Assert.Contains("Left menu department", admin);
            Assert.Contains("ChangeMyPassword.aspx", admin);

            // This employee has Did 0 and IsAdmin "n". It is expected to see the file system and
            // password links but not the company and group-roles entries.
            _site.AddEmployee("left1", "Left Employee", 0, "n");
            string employee = _site.Login("left1", "pw").Get("Left.aspx");
            Assert.DoesNotContain("id=\"Company\"", employee);
            Assert.DoesNotContain("GroupRoles.aspx", employee);
            Assert.Contains("id=\"FileSystem\"", employee);
            Assert.Contains("ChangeMyPassword.aspx", employee);
        }

        [Fact]
        public void OpenFolderNodesReturnsTheChildFolders()
        {
            _site.Sql("INSERT INTO FileDir (Id, DirName, ParentId, OrderNo) VALUES (9101, 'Tree parent', 0, 1); "
                + "INSERT INTO FileDir (Id, DirName, ParentId, OrderNo) VALUES (9102, 'Tree child', 9101, 1); "
                + "INSERT INTO FileDir (Id, DirName, ParentId, OrderNo) VALUES (9103, 'Tree grandchild', 9102, 1)");
            WebSession session = _site.Login("admin", "admin");
            Assert.Contains("Tree parent", session.Get("Left.aspx"));
            // The feed for folder 9101 should list only its direct child plus a link to fetch that
            // child's own children. The grandchild must therefore not appear.
            string xml = session.Get("File/OpenFolderNodes.aspx?did=9101");
            Assert.Contains("Text=\"Tree child\"", xml);
            Assert.Contains("OpenFolderNodes.aspx?did=9102", xml);
            Assert.DoesNotContain("Tree grandchild", xml);
        }
    }
}
