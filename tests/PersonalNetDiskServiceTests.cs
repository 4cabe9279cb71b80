/*
 * Drives the personal net-disk service from the shared container through one owner's folders and
 * files. The steps are create, rename, list by owner, add a file and a subfolder, list a folder's
 * contents, read details, then delete and see details come back null. Id values are read from the
 * objects after each New call without being set here.
 */
using System;
using System.Collections.Generic;
using LANNOVEX.Model;
using LANNOVEX.Service.Interface;
using Xunit;

namespace LorbeLia.Tests
{
    [Collection("services")]
    public class PersonalNetDiskServiceTests
    {
        private IPersonalNetDiskService _netdisk;

        public PersonalNetDiskServiceTests(ServiceFixture fixture)
        {
            // The fixture is shared by every class in the services collection, so rows written
            // here stay in the same database for other tests.
            _netdisk = fixture.Resolve<IPersonalNetDiskService>("netdisk");
        }

        [Fact]
        public void PersonalFoldersAreListedForTheirOwnerWithTheirFiles()
        {
            PersonalDirectory mine = new PersonalDirectory();
            mine.DirectoryName = "mine";
            mine.Eid = 501;
            _netdisk.NewPersonalDirectory(mine);
            PersonalDirectory theirs = new PersonalDirectory();
            theirs.DirectoryName = "theirs";
            theirs.Eid = 502;
            _netdisk.NewPersonalDirectory(theirs);
            mine.DirectoryName = "mine renamed";
            _netdisk.UpdatePersonalDirectory(mine);

            // Only owner 501's folder is expected, and the subfolder is not created yet, so the
            // renamed folder is the single match.
            IList<PersonalDirectory> list = _netdisk.PersonalDirectoryList(0, 501);
            Assert.Single(list);
            Assert.Equal("mine renamed", list[0].DirectoryName);

            PersonalFile pf = new PersonalFile();
            pf.DirId = mine.Id;
            pf.FileName = "note.txt";
            pf.CreateDate = new DateTime(2020, 1, 2);
            _netdisk.NewPersonalFile(pf);
            pf.FileName = "note2.txt";
            _netdisk.UpdatePersonalFile(pf);
            PersonalDirectory sub = new PersonalDirectory();
            sub.Pid = mine.Id;
            sub.DirectoryName = "2026";
            sub.Eid = 501;
            _netdisk.NewPersonalDirectory(sub);
            // Folders and files come back together as PersonalFile rows. The subfolder, though
            // created after the file, is expected first, with Type "dir".
            IList<PersonalFile> files = _netdisk.PersonFileAndDirectoryList(mine.Id);
            Assert.Equal(2, files.Count);
            Assert.Equal("2026", files[0].FileName);
            Assert.Equal("dir", files[0].Type);
            Assert.Equal("note2.txt", files[1].FileName);
            Assert.Equal(new DateTime(2020, 1, 2), _netdisk.PersonFileDetail(pf.Id).CreateDate);
            Assert.Empty(_netdisk.PersonFileAndDirectoryList(theirs.Id));

            _netdisk.DeletePersonalFile(pf.Id);
            _netdisk.DeletePersonalDirectory(mine.Id);
            Assert.Null(_netdisk.PersonFileDetail(pf.Id));
            Assert.Null(_netdisk.PersonalDirectoryDetail(mine.Id));
        }
    }
}
