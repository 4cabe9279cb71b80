/*
 * Employees' personal folders (PersonalDirectory, owned through Eid) and the files in them
 * (PersonalFile, linked by DirId). Inserts take their ids from NewId for their own table and bind
 * values positionally to @p0 and up. Folder listing filters by both parent and owner.
 * PersonFileAndDirectory returns subfolders and files together as PersonalFile objects. Folder
 * columns are renamed to PersonalFile property names so that Query fills them by name.
 */
using System.Collections.Generic;
using LANNOVEX.Model;

namespace LANNOVEX.Persistence
{
    /// <summary>
    /// 个人网盘数据访问
    /// </summary>
    public class PersonalNetDiskSqlMapDao : DBBase
    {
        private const string DirColumns = "Id, Pid, DirectoryName, Description, OrderNo, Eid";
        private const string FileColumns = "Id, DirId, FileName, FileUrl, FileSize, FileExtension, ContentType, CreateDate, Type, Target";

        public void NewPersonalDirectory(PersonalDirectory pdir)
        {
            pdir.Id = NewId("PersonalDirectory");
            // OrderNo is stored as the caller gives it. It is not computed from siblings as in the
            // shared library.
            Execute("INSERT INTO PersonalDirectory (" + DirColumns + ") VALUES (@p0, @p1, @p2, @p3, @p4, @p5)",
                pdir.Id, pdir.Pid, pdir.DirectoryName, pdir.Description, pdir.OrderNo, pdir.Eid);
        }

        public void UpdatePersonalDirectory(PersonalDirectory pdir)
        {
            // Every column, including Eid and OrderNo, is rewritten from the object.
            Execute("UPDATE PersonalDirectory SET Pid = @p1, DirectoryName = @p2, Description = @p3, OrderNo = @p4, Eid = @p5 WHERE Id = @p0",
                pdir.Id, pdir.Pid, pdir.DirectoryName, pdir.Description, pdir.OrderNo, pdir.Eid);
        }

        public void DeletePersonalDirectory(int personalDirId)
        {
            Execute("DELETE FROM PersonalDirectory WHERE Id = @p0", personalDirId);
        }

        public void DeletePersonalDirectoryShare(int did)
        {
            // Removes the PersonalDirectoryShare rows of folder did. The folder row itself is
            // untouched.
            Execute("DELETE FROM PersonalDirectoryShare WHERE Did = @p0", did);
        }

        public PersonalDirectory PersonalDirectoryDetail(int personalDirId)
        {
            return Detail<PersonalDirectory>("SELECT " + DirColumns + " FROM PersonalDirectory WHERE Id = @p0", personalDirId);
        }

        /// <summary>
        /// Only that employee's folders under parentId.
        /// </summary>
        public IList<PersonalDirectory> PersonDirectoryList(int parentId, int EmpId)
        {
            // Pid and Eid must both match, so folders of other employees under the same parent are
            // left out.
            return Query<PersonalDirectory>("SELECT " + DirColumns + " FROM PersonalDirectory WHERE Pid = @p0 AND Eid = @p1 ORDER BY OrderNo", parentId, EmpId);
        }

        public void NewPersonalFile(PersonalFile pf)
        {
            pf.Id = NewId("PersonalFile");
            // Ten values bind @p0 to @p9 in FileColumns order, Type and Target included.
            Execute("INSERT INTO PersonalFile (" + FileColumns + ") VALUES (@p0, @p1, @p2, @p3, @p4, @p5, @p6, @p7, @p8, @p9)",
                pf.Id, pf.DirId, pf.FileName, pf.FileUrl, pf.FileSize, pf.FileExtension, pf.ContentType, pf.CreateDate, pf.Type, pf.Target);
        }

        public void UpdatePersonalFile(PersonalFile pf)
        {
            // CreateDate is also overwritten from the object.
            Execute("UPDATE PersonalFile SET DirId = @p1, FileName = @p2, FileUrl = @p3, FileSize = @p4, FileExtension = @p5, ContentType = @p6, CreateDate = @p7, Type = @p8, Target = @p9 WHERE Id = @p0",
                pf.Id, pf.DirId, pf.FileName, pf.FileUrl, pf.FileSize, pf.FileExtension, pf.ContentType, pf.CreateDate, pf.Type, pf.Target);
        }

        public void DeletePersonalFile(int personalFid)
        {
            Execute("DELETE FROM PersonalFile WHERE Id = @p0", personalFid);
        }

        public PersonalFile PersonalFileDetail(int personalFid)
        {
            return Detail<PersonalFile>("SELECT " + FileColumns + " FROM PersonalFile WHERE Id = @p0", personalFid);
        }

        /// <summary>
        /// The subfolders of that personal folder (Type "dir"), then its files.
        /// </summary>
        public IList<PersonalFile> PersonFileAndDirectory(int perDirId)
        {
            // Folder rows fill only Id, DirId (from Pid), FileName (from DirectoryName) and Type
            // 'dir'. The other PersonalFile properties keep their defaults.
            List<PersonalFile> list = new List<PersonalFile>(Query<PersonalFile>("SELECT Id, Pid AS DirId, DirectoryName AS FileName, 'dir' AS Type "
                + "FROM PersonalDirectory WHERE Pid = @p0 ORDER BY OrderNo", perDirId));
            // Files come after the folders and take Type from their stored column instead of a
            // literal.
            list.AddRange(Query<PersonalFile>("SELECT " + FileColumns + " FROM PersonalFile WHERE DirId = @p0 ORDER BY Id", perDirId));
            return list;
        }
    }
}
