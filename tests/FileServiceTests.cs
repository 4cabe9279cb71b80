/*
 * Exercises the file service against the shared service fixture: folder and file records, their
 * per-role right rows, and the rights lookup. Private helpers build folders, files, right rows and
 * roles through the services. Every test reads its data back through the same services, so each
 * assertion depends on the create call having written the new record's Id into the passed object.
 * The rights test builds a small tree where some levels carry their own rows and others do not.
 * This shows that a check uses the nearest level with rows rather than merging levels.
 */
using System.Collections;
using System.Collections.Generic;
using LANNOVEX.Component;
using LANNOVEX.Model;
using LANNOVEX.Service.Interface;
using Xunit;

namespace LorbeLia.Tests
{
    /// <summary>
    /// Tests in the "services" collection share one fixture instance, and xUnit runs them one after
    /// another rather than in parallel.
    /// </summary>
    [Collection("services")]
    public class FileServiceTests
    {
        private IFileService _file;
        private IRightsService _rights;

        /// <summary>
        /// Both services are looked up by key from the same fixture, so they work on the same
        /// stored data.
        /// </summary>
        public FileServiceTests(ServiceFixture fixture)
        {
            _file = fixture.Resolve<IFileService>("file");
            _rights = fixture.Resolve<IRightsService>("rights");
        }

        /// <summary>
        /// The rights array is wrapped in an ArrayList because NewDir takes an untyped list. The
        /// returned dir carries the Id the service assigned, which callers use as a parent or
        /// lookup key.
        /// </summary>
        private FileDir NewDir(string name, int parentId, params DirRight[] rights)
        {
            FileDir dir = new FileDir();
            dir.DirName = name;
            dir.ParentId = parentId;
            _file.NewDir(dir, new ArrayList(rights));
            return dir;
        }

        /// <summary>
        /// Size, extension and creator are fixed; only the name and the folder vary between tests.
        /// </summary>
        private FileInfo NewFile(string name, int dirId)
        {
            FileInfo fi = new FileInfo();
            fi.DirId = dirId;
            fi.FileName = name;
            fi.FileSize = 3;
            fi.FileExtension = ".txt";
            fi.CreatorId = 1;
            _file.NewFileInfo(fi);
            return fi;
        }

        /// <summary>
        /// The flags are stored as their combined integer value, which is what the later Rights
        /// assertions compare against.
        /// </summary>
        private static DirRight Right(int rid, EnumRights rights)
        {
            DirRight dr = new DirRight();
            dr.Rid = rid;
            dr.Rights = (int)rights;
            return dr;
        }

        /// <summary>
        /// Returns the Id that NewGroupRoles wrote back into the role object.
        /// </summary>
        private int NewRole(string name)
        {
            GroupRoles role = new GroupRoles();
            role.RoleName = name;
            _rights.NewGroupRoles(role);
            return role.Id;
        }

        [Fact]
        public void FoldersAreStoredWithRightsOrderedAndDeleted()
        {
            int rid = NewRole("folder editors");
            FileDir top = NewDir("Top", 0);
            FileDir first = NewDir("First", top.Id, Right(rid, EnumRights.查看 | EnumRights.上传));
            FileDir second = NewDir("Second", top.Id);
            // Ids grow with creation order; the ordering checks below start from this.
            Assert.True(second.Id > first.Id);
            // Before any reordering, the folders come back in creation order.
            Assert.Equal(new[] { "First", "Second" }, new[] { _file.GetDirList(top.Id)[0].DirName, _file.GetDirList(top.Id)[1].DirName });
            IList<DirRight> rights = _file.CurrentDirRightInfoList(first.Id);
            Assert.Single(rights);
            // The expected value is the integer the two flags OR to, and the right row carries the
            // role's name.
            Assert.Equal(5, rights[0].Rights);
            Assert.Equal("folder editors", rights[0].RoleName);

            first.DirName = "First renamed";
            // UpdateDir replaces the folder's right rows with the passed list, so the old two-flag
            // value is gone and only the new single flag remains.
            _file.UpdateDir(first, new ArrayList(new[] { Right(rid, EnumRights.编辑) }));
            Assert.Equal("First renamed", _file.GetDirDetail(first.Id).DirName);
            Assert.Equal(8, _file.CurrentDirRightInfoList(first.Id)[0].Rights);

            // Half of first's order number puts second ahead of it when order numbers are
            // positive. The list is expected to sort by order number, not by Id.
            _file.SetDirOrderNo(second.Id, _file.GetDirDetail(first.Id).OrderNo / 2);
            Assert.Equal(second.Id, _file.GetDirList(top.Id)[0].Id);

            _file.DeleteDir(first.Id);
            Assert.Null(_file.GetDirDetail(first.Id));
            // Deleting a folder also removes its right rows.
            Assert.Empty(_file.CurrentDirRightInfoList(first.Id));
        }

        [Fact]
        public void FilesAreStoredListedAfterFoldersAndDeleted()
        {
            FileDir dir = NewDir("Docs", 0);
            FileDir sub = NewDir("Sub", dir.Id);
            FileInfo fi = NewFile("a.txt", dir.Id);
            fi.Description = "replaced";
            fi.FileName = "b.txt";
            _file.UpdateFileInfo(fi);

            // Subfolders come first, shaped as FileInfo with Type "dir" and a link to the folder
            // page. Files follow with Type "file".
            IList<FileInfo> list = _file.GetFileAndDirListByDirId(dir.Id);
            Assert.Equal(2, list.Count);
            Assert.Equal("dir", list[0].Type);
            Assert.Equal("Sub", list[0].FileName);
            Assert.Equal("FileList.aspx?did=" + sub.Id, list[0].FileUrl);
            Assert.Equal("file", list[1].Type);
            Assert.Equal("b.txt", list[1].FileName);
            Assert.Equal("replaced", _file.GetFileInfoDetail(fi.Id).Description);
            // GetFileList returns only the file, not the subfolder.
            Assert.Single(_file.GetFileList(dir.Id));

            // A blank right row is added so the following delete has a row to remove together with
            // the file.
            _file.NewFileRight(fi.Id, new ArrayList(new[] { new FileRight() }));
            _file.DeleteFileInfo(fi.Id);
            Assert.Null(_file.GetFileInfoDetail(fi.Id));
            Assert.Empty(_file.CurrentFileRightInfoList(fi.Id));
        }

        [Fact]
        public void RightsComeFromTheNearestLevelThatHasRows()
        {
            int reader = NewRole("reader");
            int other = NewRole("other");
            FileDir top = NewDir("Rights top", 0, Right(reader, EnumRights.查看 | EnumRights.编辑));
            FileDir child = NewDir("Rights child", top.Id);
            FileDir own = NewDir("Rights own", top.Id, Right(other, EnumRights.授权));
            FileInfo inherited = NewFile("inherited.txt", child.Id);
            FileInfo fileOwn = NewFile("own.txt", child.Id);
            FileRight fr = new FileRight();
            fr.Rid = reader;
            fr.Rights = (int)EnumRights.下载;
            _file.NewFileRight(fileOwn.Id, new ArrayList(new[] { fr }));

            // Top grants reader view plus edit, so EDIT_DIR passes and DELETE_DIR does not.
            Assert.True(_file.IsHaveRights(EnumRights.EDIT_DIR, reader, top.Id, true));
            Assert.False(_file.IsHaveRights(EnumRights.DELETE_DIR, reader, top.Id, true));
            // Child has no rows of its own, so reader's right comes from top.
            Assert.True(_file.IsHaveRights(EnumRights.查看, reader, child.Id, true));
            // Neither the file nor its folder has rows, so the check climbs up to top.
            Assert.True(_file.IsHaveRights(EnumRights.VIEW_FILE, reader, inherited.Id, false));
            // Own has a row only for the other role, so the lookup stops there and does not fall
            // back to top's grant for reader.
            Assert.False(_file.IsHaveRights(EnumRights.查看, reader, own.Id, true));
            Assert.True(_file.IsHaveRights(EnumRights.授权, other, own.Id, true));
            // FileOwn's own row grants reader only the download flag, checked here as Down.
            Assert.True(_file.IsHaveRights(EnumRights.Down, reader, fileOwn.Id, false));
            // Because fileOwn has its own rows, the view grant inherited through the folders no
            // longer applies.
            Assert.False(_file.IsHaveRights(EnumRights.VIEW_FILE, reader, fileOwn.Id, false));
            // An Id with no record gives false for both a folder check and a file check.
            Assert.False(_file.IsHaveRights(EnumRights.查看, reader, 99999, true));
            Assert.False(_file.IsHaveRights(EnumRights.查看, reader, 99999, false));

            // The value 9 is top's row for reader (view plus edit, where edit alone gave 8 above),
            // found by climbing from child.
            Assert.Equal(9, _file.DirRoleRights(child.Id, reader).Rights);
            // Own has rows, but none for reader, so nothing is returned; this matches the false
            // check above.
            Assert.Null(_file.DirRoleRights(own.Id, reader));
            Assert.Null(_file.DirRoleRights(99999, reader));
        }
    }
}
