/*
 * Drives the site's document pages end to end. Each test seeds folders (FileDir), files
 * (FileInfo), roles and rights straight into the database through the site fixture, then loads or
 * posts pages as a session and checks the returned HTML and the rows left behind. Each test uses
 * its own block of ids (7401, 7421, …, 7491) and names beginning "Doc", and the assertions search
 * for those names. Every PostBack, Submit or Upload follows a Get or another post of the same page
 * in the same session.
 */
using System;
using System.Text.RegularExpressions;
using Xunit;

namespace LorbeLia.Tests
{
    /// <summary>
    /// xUnit does not run tests in the same named collection in parallel with each other, so these
    /// tests use the site and its database one at a time.
    /// </summary>
    [Collection("site")]
    public class DocumentPagesTests
    {
        /// <summary>
        /// Supplies everything the tests call on the site: Sql for seeding and reading rows, Login
        /// and NewSession for sessions, and AddEmployee.
        /// </summary>
        private SiteFixture _site;

        /// <summary>
        /// xUnit passes the fixture in through this constructor.
        /// </summary>
        public DocumentPagesTests(SiteFixture site)
        {
            _site = site;
        }

        /// <summary>
        /// The GridRight row prefix (GridRight$ctlNN) of the role with this name.
        /// </summary>
        private static string RightsRow(string html, string roleName)
        {
            // Finds the first cell whose text is exactly the role name, then the nearest following
            // input named GridRight$ctlNN$cbl_rights. The lazy .*? with Singleline lets the match
            // cross line breaks. For a row holding name="GridRight$ctl03$cbl_rights$0" this
            // returns "GridRight$ctl03", and callers append "$cbl_rights$N" to post box N of that
            // row. When nothing matches, the result is an empty string.
            return Regex.Match(html, ">" + roleName + "</td>.*?name=\"(GridRight\\$ctl\\d+)\\$cbl_rights", RegexOptions.Singleline).Groups[1].Value;
        }

        /// <summary>
        /// The content the site serves for the stored file of the first record this query names.
        /// </summary>
        private string StoredContent(WebSession session, string fileUrlQuery)
        {
            // FileUrl is stored with backslashes, for example UploadedFiles\contents.txt, so it is
            // turned into File/UploadedFiles/contents.txt before being fetched.
            return session.Get("File/" + _site.Sql(fileUrlQuery).ToString().Replace('\\', '/'));
        }

        [Fact]
        public void FolderMapListsTopFoldersAndSubfoldersWithCounts()
        {
            // Builds a top folder 7401 with sub 7402, which holds inner 7403 and file 7401, and a
            // second sub 7404 whose angle brackets test HTML encoding.
            _site.Sql("INSERT INTO FileDir (Id, DirName, ParentId, OrderNo) VALUES (7401, 'Doc map top', 0, 1); "
                + "INSERT INTO FileDir (Id, DirName, ParentId, OrderNo) VALUES (7402, 'Doc map sub', 7401, 1); "
                + "INSERT INTO FileDir (Id, DirName, ParentId, OrderNo) VALUES (7403, 'Doc map inner', 7402, 1); "
                + "INSERT INTO FileDir (Id, DirName, ParentId, OrderNo) VALUES (7404, 'Doc map <draft>', 7401, 2); "
                + "INSERT INTO FileInfo (Id, DirId, FileName, CreatorId) VALUES (7401, 7402, 'map.txt', 1)");
            string admin = _site.Login("admin", "admin").Get("File/DirList.aspx");
            Assert.Contains("href=\"FileList.aspx?did=7401\"", admin);
            // Both counts of 7402 are 1: one child folder (7403) and one file whose DirId is 7402.
            Assert.Contains("Doc map sub(<font color=red>1个文件夹,1个文件</font>)", admin);
            Assert.Contains("Doc map &lt;draft&gt;(<font color=red>", admin);
            // Only two levels are expected on the map; the grandchild 7403 is counted in its
            // parent's figures but is not named.
            Assert.DoesNotContain("Doc map inner", admin);
            Assert.Contains("DirEdit.aspx?MODE=NEW", admin);

            // An employee with no rights is expected not to get the new-folder link that the
            // administrator sees.
            _site.AddEmployee("docmap1", "Doc Map Employee", 0, "n");
            Assert.DoesNotContain("DirEdit.aspx?MODE=NEW", _site.Login("docmap1", "pw").Get("File/DirList.aspx"));
        }

        [Fact]
        public void FolderContentsListSubfoldersAndFiles()
        {
            // The description and the second subfolder's name contain markup, so the page is
            // expected to encode both.
            _site.Sql("INSERT INTO FileDir (Id, DirName, ParentId, Description, OrderNo) VALUES (7421, 'Doc contents', 0, 'contents description <draft>', 1); "
                + "INSERT INTO FileDir (Id, DirName, ParentId, OrderNo) VALUES (7422, 'Doc contents sub', 7421, 1); "
                + "INSERT INTO FileDir (Id, DirName, ParentId, OrderNo) VALUES (7423, 'Doc contents <old>', 7421, 2); "
                + "INSERT INTO FileInfo (Id, DirId, FileName, FileUrl, FileSize, FileExtension, CreatorId) VALUES (7421, 7421, 'contents.txt', 'UploadedFiles\\contents.txt', 3, '.txt', 1)");
            string html = _site.Login("admin", "admin").Get("File/FileList.aspx?did=7421");
            Assert.Contains("<span id=\"lb_DirName\">Doc contents</span>", html);
            Assert.Contains("contents description &lt;draft&gt;", html);
            Assert.Contains("href=\"FileList.aspx?did=7422\" target=\"_self\">Doc contents sub</a>", html);
            Assert.Contains("target=\"_self\">Doc contents &lt;old&gt;</a>", html);
            // The file link is expected to carry FileUrl exactly as stored, backslash included,
            // and to open in a new window, while subfolder links use _self.
            Assert.Contains("href=\"UploadedFiles\\contents.txt\" target=\"_blank\">contents.txt</a>", html);
            // The query separator shows as &amp; because it sits inside an HTML attribute.
            Assert.Contains("DirEdit.aspx?MODE=NEW&amp;parentId=7421", html);
            Assert.Contains("NewFile.aspx?dirid=7421", html);
        }

        [Fact]
        public void EmployeeWithoutRightsSeesNoEditOrDeleteWhileAdministratorDoes()
        {
            // The employee gets Rights 1 on the folder through role 7431; @p0 binds the employee
            // id passed after the SQL. With that value the file is expected to be listed but
            // without edit or delete controls.
            int employee = _site.AddEmployee("docright1", "Doc Rights Employee", 0, "n");
            _site.Sql("INSERT INTO FileDir (Id, DirName, ParentId, OrderNo) VALUES (7431, 'Doc guarded', 0, 1); "
                + "INSERT INTO FileInfo (Id, DirId, FileName, FileUrl, CreatorId) VALUES (7431, 7431, 'guarded.txt', 'UploadedFiles\\guarded.txt', 1); "
                + "INSERT INTO GroupRoles (Id, RoleName) VALUES (7431, 'Doc viewers'); "
                + "INSERT INTO RoleMembers (Rid, Eid) VALUES (7431, @p0); "
                + "INSERT INTO DirRight (Id, Did, Rid, Rights) VALUES (7431, 7431, 7431, 1)", employee);
            string viewer = _site.Login("docright1", "pw").Get("File/FileList.aspx?did=7431");
            Assert.Contains("target=\"_blank\">guarded.txt</a>", viewer);
            Assert.DoesNotContain("FileEdit.aspx?id=7431", viewer);
            Assert.DoesNotContain("lbDelete", viewer);
            Assert.DoesNotContain("lb_del_dir", viewer);

            WebSession admin = _site.Login("admin", "admin");
            string html = admin.Get("File/FileList.aspx?did=7431");
            Assert.Contains("FileEdit.aspx?id=7431", html);
            Assert.Contains("SetFileRight.aspx?id=7431", html);
            // The quotes in the __doPostBack call are HTML-encoded as &#39;, so the pattern
            // matches them literally and captures a target such as GridFile$ctl02$lbDelete.
            string delete = Regex.Match(html, "__doPostBack\\(&#39;(GridFile\\$ctl\\d+\\$lbDelete)&#39;").Groups[1].Value;
            // Posting that target as the event deletes the file, and both the page and the table
            // are checked.
            admin.PostBack("File/FileList.aspx?did=7431", delete);
            Assert.DoesNotContain("guarded.txt", admin.Html);
            Assert.Equal(0, Convert.ToInt32(_site.Sql("SELECT COUNT(*) FROM FileInfo WHERE Id = 7431")));
        }

        [Fact]
        public void FolderIsCreatedWithRoleRightsAndEdited()
        {
            _site.Sql("INSERT INTO GroupRoles (Id, RoleName) VALUES (7441, 'Doc readers'); INSERT INTO GroupRoles (Id, RoleName) VALUES (7442, 'Doc editors')");
            WebSession session = _site.Login("admin", "admin");
            session.Get("File/DirEdit.aspx?MODE=NEW");
            // Posts cb_isExtends as both the event target and a field set to "on"; the rights grid
            // is then read from this reply.
            session.PostBack("File/DirEdit.aspx?MODE=NEW", "cb_isExtends", "cb_isExtends", "on");
            string readers = RightsRow(session.Html, "Doc readers");
            // Posts boxes 0 and 1 of the readers row with values 1 and 2; the stored Rights of 3
            // is their sum (1 + 2).
            session.PostBack("File/DirEdit.aspx?MODE=NEW", "lbt_Save", "tb_DirName", "Doc made folder", "tb_Description", "made by the page",
                readers + "$cbl_rights$0", "1", readers + "$cbl_rights$1", "2");
            // After saving, the reply sends the browser to DirList by script.
            Assert.Contains("window.location.href='DirList.aspx'", session.Html);
            int id = Convert.ToInt32(_site.Sql("SELECT Id FROM FileDir WHERE DirName = 'Doc made folder'"));
            Assert.Equal(3, Convert.ToInt32(_site.Sql("SELECT Rights FROM DirRight WHERE Did = @p0 AND Rid = 7441", id)));

            string path = "File/DirEdit.aspx?MODE=EDIT&id=" + id;
            string html = session.Get(path);
            Assert.Contains("made by the page", html);
            // The readers prefix taken from the new-folder page is reused here, so the row is
            // expected to have the same prefix on the edit page.
            Assert.Contains("name=\"" + readers + "$cbl_rights$1\" checked=\"checked\"", html);
            string editors = RightsRow(html, "Doc editors");
            // Box 1 of readers is posted as null and box 3 of editors as 8. Readers are expected
            // to drop from 3 to 1, and editors to get 8.
            session.PostBack(path, "lbt_Save", "tb_DirName", "Doc renamed folder", readers + "$cbl_rights$1", null, editors + "$cbl_rights$3", "8");
            Assert.Equal("Doc renamed folder", _site.Sql("SELECT DirName FROM FileDir WHERE Id = @p0", id));
            Assert.Equal(1, Convert.ToInt32(_site.Sql("SELECT Rights FROM DirRight WHERE Did = @p0 AND Rid = 7441", id)));
            Assert.Equal(8, Convert.ToInt32(_site.Sql("SELECT Rights FROM DirRight WHERE Did = @p0 AND Rid = 7442", id)));
        }

        [Fact]
        public void NonEmptyFolderIsNotDeletedAndEmptyOneIs()
        {
            // 7451 has a child folder and 7453 has none, so only 7453 should be deletable.
            _site.Sql("INSERT INTO FileDir (Id, DirName, ParentId, OrderNo) VALUES (7451, 'Doc full', 0, 1); "
                + "INSERT INTO FileDir (Id, DirName, ParentId, OrderNo) VALUES (7452, 'Doc full child', 7451, 1); "
                + "INSERT INTO FileDir (Id, DirName, ParentId, OrderNo) VALUES (7453, 'Doc empty', 0, 1)");
            WebSession session = _site.Login("admin", "admin");
            session.Get("File/FileList.aspx?did=7451");
            session.PostBack("File/FileList.aspx?did=7451", "lb_del_dir");
            // The delete is refused with an alert, and the folder row stays.
            Assert.Contains("alert('该目录下还存在文件或子目录，不能删除！')", session.Html);
            Assert.Equal(1, Convert.ToInt32(_site.Sql("SELECT COUNT(*) FROM FileDir WHERE Id = 7451")));

            session.Get("File/FileList.aspx?did=7453");
            session.PostBack("File/FileList.aspx?did=7453", "lb_del_dir");
            // Deleting the empty folder redirects to the folder map.
            Assert.Equal("/File/DirList.aspx", session.Location);
            Assert.Equal(0, Convert.ToInt32(_site.Sql("SELECT COUNT(*) FROM FileDir WHERE Id = 7453")));
        }

        [Fact]
        public void SubfoldersAreReordered()
        {
            // Three children get OrderNo 1 to 3, so they list as one, two, three before the move.
            _site.Sql("INSERT INTO FileDir (Id, DirName, ParentId, OrderNo) VALUES (7461, 'Doc order parent', 0, 1); "
                + "INSERT INTO FileDir (Id, DirName, ParentId, OrderNo) VALUES (7462, 'Doc order one', 7461, 1); "
                + "INSERT INTO FileDir (Id, DirName, ParentId, OrderNo) VALUES (7463, 'Doc order two', 7461, 2); "
                + "INSERT INTO FileDir (Id, DirName, ParentId, OrderNo) VALUES (7464, 'Doc order three', 7461, 3)");
            WebSession session = _site.Login("admin", "admin");
            session.Get("File/OrderDir.aspx?did=7461");
            // Moving with no folder picked in the list is expected to give an alert.
            session.Submit("File/OrderDir.aspx?did=7461", "lb_DirList", null, "btn_Move", "移动");
            Assert.Contains("alert('请选择要移动的目录！')", session.Html);

            // Moves 7464 with start position 0 and stop position 1; afterwards "three" is expected
            // to list before "one".
            session.Submit("File/OrderDir.aspx?did=7461", "lb_DirList", "7464", "ddl_StartPosition", "0", "ddl_StopPosition", "1", "btn_Move", "移动");
            Assert.Contains("window.opener.location.reload()", session.Html);
            string list = session.Get("File/FileList.aspx?did=7461");
            Assert.True(list.IndexOf("Doc order three") < list.IndexOf("Doc order one"));
        }

        [Fact]
        public void FilesAreUploadedTwoAtOnceAndListedWithTheirSize()
        {
            _site.Sql("INSERT INTO FileDir (Id, DirName, ParentId, OrderNo) VALUES (7471, 'Doc uploads', 0, 1)");
            WebSession session = _site.Login("admin", "admin");
            session.Get("File/NewFile.aspx?dirid=7471");
            // Both files go under the same field name. The listed size is the byte count divided
            // by 1024: 3072 gives 3 and 5120 gives 5.
            session.Upload("File/NewFile.aspx?dirid=7471", new string[] { "__EVENTTARGET", "lbt_Save", "tb_Description", "two at once" },
                "upfile", "doc-upload-a.txt", new string('a', 3072), "upfile", "doc-upload-b.txt", new string('b', 5120));
            Assert.Contains("window.opener.location.reload();window.close();", session.Html);
            string list = session.Get("File/FileList.aspx?did=7471");
            Assert.Matches("doc-upload-a.txt</a>\\s*</td><td>3</td>", list);
            Assert.Matches("doc-upload-b.txt</a>\\s*</td><td>5</td>", list);

            session.Get("File/NewFile.aspx?dirid=7471");
            // A second upload with the same name adds a second record. Ordering by Id picks the
            // older record and then the newer one, and each is expected to keep its own content.
            session.Upload("File/NewFile.aspx?dirid=7471", new string[] { "__EVENTTARGET", "lbt_Save" }, "upfile", "doc-upload-a.txt", "second a");
            Assert.Equal(new string('a', 3072), StoredContent(session, "SELECT FileUrl FROM FileInfo WHERE FileName = 'doc-upload-a.txt' ORDER BY Id"));
            Assert.Equal("second a", StoredContent(session, "SELECT FileUrl FROM FileInfo WHERE FileName = 'doc-upload-a.txt' ORDER BY Id DESC"));

            session.Get("File/NewFile.aspx?dirid=7471");
            // An .aspx upload is expected to make the request fail and to leave no record.
            Assert.Throws<System.Net.Http.HttpRequestException>(() => session.Upload("File/NewFile.aspx?dirid=7471",
                new string[] { "__EVENTTARGET", "lbt_Save" }, "upfile", "doc-upload-page.aspx", "page"));
            Assert.Equal(0, Convert.ToInt32(_site.Sql("SELECT COUNT(*) FROM FileInfo WHERE FileName = 'doc-upload-page.aspx'")));

            session.Get("File/NewFile.aspx?dirid=7471");
            // With the cookies expired, the upload is expected to give the login-timeout alert and
            // to store nothing.
            session.ExpireCookies();
            session.Upload("File/NewFile.aspx?dirid=7471", new string[] { "__EVENTTARGET", "lbt_Save" }, "upfile", "doc-upload-late.txt", "late");
            Assert.Contains("alert('您没有登陆或操作超时！请重新登陆')", session.Html);
            Assert.Equal(0, Convert.ToInt32(_site.Sql("SELECT COUNT(*) FROM FileInfo WHERE FileName = 'doc-upload-late.txt'")));
        }

        [Fact]
        public void FileDescriptionAndContentAreReplaced()
        {
            // 7481 has a stored file and a description; 7482 has no FileUrl yet.
            _site.Sql("INSERT INTO FileDir (Id, DirName, ParentId, OrderNo) VALUES (7481, 'Doc edits', 0, 1); "
                + "INSERT INTO FileInfo (Id, DirId, FileName, FileUrl, FileSize, FileExtension, CreatorId, Description) "
                + "VALUES (7481, 7481, 'doc-edit-old.txt', 'UploadedFiles\\doc-edit-old.txt', 1, '.txt', 1, 'old description'); "
                + "INSERT INTO FileInfo (Id, DirId, FileName, CreatorId) VALUES (7482, 7481, 'doc-edit-other.txt', 1)");
            WebSession session = _site.Login("admin", "admin");
            Assert.Contains("old description", session.Get("File/FileEdit.aspx?id=7481"));
            // One upload is expected to replace the description, the file name and the stored
            // content.
            session.Upload("File/FileEdit.aspx?id=7481", new string[] { "__EVENTTARGET", "lbt_Save", "tb_Description", "new description" },
                "upfile", "doc-edit-new.txt", "new content");
            Assert.Equal("new description", _site.Sql("SELECT Description FROM FileInfo WHERE Id = 7481"));
            Assert.Equal("doc-edit-new.txt", _site.Sql("SELECT FileName FROM FileInfo WHERE Id = 7481"));
            Assert.Equal("new content", StoredContent(session, "SELECT FileUrl FROM FileInfo WHERE Id = 7481"));

            session.Get("File/FileEdit.aspx?id=7482");
            // Giving 7482 a file with the same name as 7481's must leave 7481's stored content
            // unchanged.
            session.Upload("File/FileEdit.aspx?id=7482", new string[] { "__EVENTTARGET", "lbt_Save" }, "upfile", "doc-edit-new.txt", "other content");
            Assert.Equal("new content", StoredContent(session, "SELECT FileUrl FROM FileInfo WHERE Id = 7481"));
            Assert.Equal("other content", StoredContent(session, "SELECT FileUrl FROM FileInfo WHERE Id = 7482"));

            session.Get("File/FileEdit.aspx?id=7481");
            // A rejected .aspx upload must leave the earlier file name in place.
            Assert.Throws<System.Net.Http.HttpRequestException>(() => session.Upload("File/FileEdit.aspx?id=7481",
                new string[] { "__EVENTTARGET", "lbt_Save" }, "upfile", "doc-edit-page.aspx", "page"));
            Assert.Equal("doc-edit-new.txt", _site.Sql("SELECT FileName FROM FileInfo WHERE Id = 7481"));

            session.Get("File/FileEdit.aspx?id=7481");
            // An expired session must not change the record either.
            session.ExpireCookies();
            session.Upload("File/FileEdit.aspx?id=7481", new string[] { "__EVENTTARGET", "lbt_Save" }, "upfile", "doc-edit-late.txt", "late");
            Assert.Contains("alert('您没有登陆或操作超时！请重新登陆')", session.Html);
            Assert.Equal("doc-edit-new.txt", _site.Sql("SELECT FileName FROM FileInfo WHERE Id = 7481"));
        }

        [Fact]
        public void FileRightsAreSetThenCleared()
        {
            // The creator's name contains markup, so the rights page is expected to encode it.
            _site.Sql("INSERT INTO GroupRoles (Id, RoleName) VALUES (7491, 'Doc file role'); "
                + "INSERT INTO FileDir (Id, DirName, ParentId, OrderNo) VALUES (7491, 'Doc rights', 0, 1); "
                + "INSERT INTO FileInfo (Id, DirId, FileName, CreatorId, Creator, CreateDate) VALUES (7491, 7491, 'doc-rights.txt', 1, 'Doc creator <QA>', '2020-01-02 00:00:00')");
            WebSession session = _site.Login("admin", "admin");
            string path = "File/SetFileRight.aspx?id=7491";
            Assert.Contains("Doc creator &lt;QA&gt;", session.Get(path));
            // This is the same cb_isExtends postback as on the folder page; it makes the role rows
            // appear in the reply.
            session.PostBack(path, "cb_isExtends", "cb_isExtends", "on");
            string row = RightsRow(session.Html, "Doc file role");
            // Boxes 0 and 2 post 8 and 2, which gives a stored Rights of 10 (8 + 2).
            session.PostBack(path, "lbt_Save", row + "$cbl_rights$0", "8", row + "$cbl_rights$2", "2");
            Assert.Equal(10, Convert.ToInt32(_site.Sql("SELECT Rights FROM FileRight WHERE Fid = 7491 AND Rid = 7491")));

            session.Get(path);
            // Saving with cb_isExtends posted as null is expected to remove every FileRight row of
            // the file.
            session.PostBack(path, "lbt_Save", "cb_isExtends", null);
            Assert.Equal(0, Convert.ToInt32(_site.Sql("SELECT COUNT(*) FROM FileRight WHERE Fid = 7491")));
        }

        [Fact]
        public void PlainUploadPageSavesAndLinksAFile()
        {
            // The plain upload page is used from a fresh session with no login.
            WebSession session = _site.NewSession();
            session.Get("FileUpload.aspx");
            // A .txt file and an .aspx file are posted together, and only the .txt file is
            // expected to be linked.
            session.Upload("FileUpload.aspx", new string[] { "btnUpLoad", "上传" }, "upfile", "doc-plain.txt", "plain upload", "upfile", "doc-plain.aspx", "page");
            // Captures the single-quoted href of the .txt link; backslashes in it are turned into
            // slashes before it is fetched.
            string link = Regex.Match(session.Html, "href='([^']*doc-plain[^']*.txt)'").Groups[1].Value;
            Assert.DoesNotContain("doc-plain.aspx", session.Html);
            // Uploading the same name again must leave the first link serving the first content.
            session.Upload("FileUpload.aspx", new string[] { "btnUpLoad", "上传" }, "upfile", "doc-plain.txt", "second upload");
            Assert.Equal("plain upload", session.Get(link.Replace('\\', '/')));
        }
    }
}
