/*
 * Data access for the shared document library. It covers FileDir folders, FileInfo file records
 * and the DirRight and FileRight rows that give a role (Rid) a sum of EnumRights on a folder or
 * file. FileInfo here is the model type, because System.IO is not imported. Each insert takes its
 * id from NewId for its own table. Overloads that take an ArrayList write rights after the folder
 * or file id exists. Replacing rights always deletes the old rows first and then inserts the new
 * ones. GetFileAndDirListByDirId returns subfolders and files in one FileInfo list, with folder
 * columns renamed to FileInfo property names.
 */
using System.Collections;
using System.Collections.Generic;
using LANNOVEX.Model;

namespace LANNOVEX.Persistence
{
    /// <summary>
    /// 文档库数据访问: folders, files and their role rights
    /// </summary>
    public class FileDB : DBBase
    {
        private const string DirSelect = "SELECT Id, DirName, ParentId, Description, OrderNo FROM FileDir";
        private const string FileColumns = "Id, DirId, FileName, FileUrl, FileSize, FileExtension, ContentType, Creator, CreatorId, CreateDate, LatestMender, LatestUpdateDate, OrderNo, Description";
        /// <summary>
        /// The LEFT JOIN adds RoleName from GroupRoles and keeps a rights row even when its role is
        /// missing. RoleName is then NULL and the property stays unset.
        /// </summary>
        private const string DirRightSelect = "SELECT r.Id, r.Did, r.Rid, r.Rights, g.RoleName FROM DirRight r LEFT JOIN GroupRoles g ON g.Id = r.Rid";
        private const string FileRightSelect = "SELECT r.Id, r.Fid, r.Rid, r.Rights, g.RoleName FROM FileRight r LEFT JOIN GroupRoles g ON g.Id = r.Rid";

        #region 文件目录
        /// <summary>
        /// A new folder goes after its siblings.
        /// </summary>
        public void NewDir(FileDir dir)
        {
            dir.Id = NewId("FileDir");
            // The subquery gives the new folder the next OrderNo among siblings with the same
            // ParentId (@p2 is used twice). The first child gets IFNULL(NULL, 0) + 1 = 1. With
            // siblings at 1, 2 and 5, it gets 6.
            Execute("INSERT INTO FileDir (Id, DirName, ParentId, Description, OrderNo) "
                + "VALUES (@p0, @p1, @p2, @p3, (SELECT IFNULL(MAX(OrderNo), 0) + 1 FROM FileDir WHERE ParentId = @p2))",
                dir.Id, dir.DirName, dir.ParentId, dir.Description);
        }

        /// <summary>
        /// Stores the folder, then the DirRight rows of al under its new id.
        /// </summary>
        public void NewDir(FileDir dir, ArrayList al)
        {
            // NewDir must run first, because it sets dir.Id, which the rights rows need as Did.
            NewDir(dir);
            InsertDirRights(dir.Id, al);
        }

        public void UpdateDir(FileDir dir)
        {
            Execute("UPDATE FileDir SET DirName = @p1, ParentId = @p2, Description = @p3 WHERE Id = @p0",
                dir.Id, dir.DirName, dir.ParentId, dir.Description);
        }

        /// <summary>
        /// Also replaces the folder's rights rows with al.
        /// </summary>
        public void UpdateDir(FileDir dir, ArrayList al)
        {
            UpdateDir(dir);
            // Old rights are deleted before the new ones are inserted. An empty al leaves the
            // folder with no rights rows.
            DeleteDirRight(dir.Id);
            InsertDirRights(dir.Id, al);
        }

        private void InsertDirRights(int did, ArrayList al)
        {
            // Each element is cast to DirRight by the foreach, so any other element type throws
            // InvalidCastException. Did is overwritten on the caller's objects.
            foreach (DirRight dr in al)
            {
                dr.Did = did;
                NewDirRight(dr);
            }
        }

        public FileDir GetDirDetail(int DirId)
        {
            return Detail<FileDir>(DirSelect + " WHERE Id = @p0", DirId);
        }

        public void DeleteDir(int DirId)
        {
            Execute("DELETE FROM FileDir WHERE Id = @p0", DirId);
        }

        public IList<FileDir> GetDirList(int parentId)
        {
            return Query<FileDir>(DirSelect + " WHERE ParentId = @p0 ORDER BY OrderNo", parentId);
        }

        public IList<FileDir> GetRootDirList()
        {
            // Folders with ParentId 0 are the top level.
            return GetDirList(0);
        }

        public IList<FileDir> GetAllDirList()
        {
            // Sorting by ParentId first keeps siblings together, each group in OrderNo order.
            return Query<FileDir>(DirSelect + " ORDER BY ParentId, OrderNo");
        }

        /// <summary>
        /// OrderNo is decimal, so a value such as 1.5 sorts between siblings at 1 and 2 in
        /// GetDirList.
        /// </summary>
        public void SetDirOrderNo(int dirId, decimal orderNo)
        {
            Execute("UPDATE FileDir SET OrderNo = @p1 WHERE Id = @p0", dirId, orderNo);
        }
        #endregion

        #region 文件
        public void NewFileInfo(FileInfo fi)
        {
            fi.Id = NewId("FileInfo");
            // Fourteen values in FileColumns order bind to @p0 through @p13.
            Execute("INSERT INTO FileInfo (" + FileColumns + ") VALUES (@p0, @p1, @p2, @p3, @p4, @p5, @p6, @p7, @p8, @p9, @p10, @p11, @p12, @p13)",
                fi.Id, fi.DirId, fi.FileName, fi.FileUrl, fi.FileSize, fi.FileExtension, fi.ContentType, fi.Creator, fi.CreatorId,
                fi.CreateDate, fi.LatestMender, fi.LatestUpdateDate, fi.OrderNo, fi.Description);
        }

        /// <summary>
        /// The creator and creation date stay as they were.
        /// </summary>
        public void UpdateFileInfo(FileInfo fi)
        {
            // Creator, CreatorId, CreateDate and OrderNo are not in the SET list, so they keep
            // their stored values.
            Execute("UPDATE FileInfo SET DirId = @p1, FileName = @p2, FileUrl = @p3, FileSize = @p4, FileExtension = @p5, ContentType = @p6, "
                + "LatestMender = @p7, LatestUpdateDate = @p8, Description = @p9 WHERE Id = @p0",
                fi.Id, fi.DirId, fi.FileName, fi.FileUrl, fi.FileSize, fi.FileExtension, fi.ContentType, fi.LatestMender, fi.LatestUpdateDate, fi.Description);
        }

        /// <summary>
        /// Removes the file row and its rights rows.
        /// </summary>
        public void DeleteFileInfo(int FileId)
        {
            // The file's rights rows are removed before the file row itself.
            DeleteFileRight(FileId);
            Execute("DELETE FROM FileInfo WHERE Id = @p0", FileId);
        }

        public void DeleteFileInfo(ArrayList al)
        {
            foreach (object id in al)
            {
                // Convert.ToInt32 accepts boxed numbers or numeric strings, so the string "12"
                // deletes file 12.
                DeleteFileInfo(System.Convert.ToInt32(id));
            }
        }

        /// <summary>
        /// The subfolders of DirId (Type "dir", linked to their contents), then its files (Type "file").
        /// </summary>
        public IList<FileInfo> GetFileAndDirListByDirId(int DirId)
        {
            // Folder rows are reshaped as FileInfo: ParentId becomes DirId and DirName becomes
            // FileName. FileUrl is built with ||, so folder 7 gets 'FileList.aspx?did=7'. Folders
            // come first, in OrderNo order, followed by the files from GetFileList.
            List<FileInfo> list = new List<FileInfo>(Query<FileInfo>("SELECT Id, ParentId AS DirId, DirName AS FileName, 'FileList.aspx?did=' || Id AS FileUrl, "
                + "Description, OrderNo, 'dir' AS Type FROM FileDir WHERE ParentId = @p0 ORDER BY OrderNo", DirId));
            list.AddRange(GetFileList(DirId));
            return list;
        }

        public IList<FileInfo> GetFileList(int DirId)
        {
            // The literal 'file' AS Type marks these rows as files, as opposed to the 'dir' rows
            // above.
            return Query<FileInfo>("SELECT " + FileColumns + ", 'file' AS Type FROM FileInfo WHERE DirId = @p0 ORDER BY Id", DirId);
        }

        public FileInfo GetFileInfoDetail(int FileId)
        {
            return Detail<FileInfo>("SELECT " + FileColumns + ", 'file' AS Type FROM FileInfo WHERE Id = @p0", FileId);
        }
        #endregion

        #region DirRight
        public void NewDirRight(DirRight dr)
        {
            dr.Id = NewId("DirRight");
            Execute("INSERT INTO DirRight (Id, Did, Rid, Rights) VALUES (@p0, @p1, @p2, @p3)", dr.Id, dr.Did, dr.Rid, dr.Rights);
        }

        public void UpdateDirRight(DirRight dr)
        {
            Execute("UPDATE DirRight SET Did = @p1, Rid = @p2, Rights = @p3 WHERE Id = @p0", dr.Id, dr.Did, dr.Rid, dr.Rights);
        }

        public void DeleteDirRight(int did, int rid)
        {
            Execute("DELETE FROM DirRight WHERE Did = @p0 AND Rid = @p1", did, rid);
        }

        public void DeleteDirRight(int did)
        {
            Execute("DELETE FROM DirRight WHERE Did = @p0", did);
        }

        public IList<DirRight> CurrentDirRightInfoList(int did)
        {
            // Rows come ordered by role id.
            return Query<DirRight>(DirRightSelect + " WHERE r.Did = @p0 ORDER BY r.Rid", did);
        }

        public DirRight CurrentDirRoleRightInfo(int did, int rid)
        {
            return Detail<DirRight>(DirRightSelect + " WHERE r.Did = @p0 AND r.Rid = @p1", did, rid);
        }
        #endregion

        #region FileRight
        /// <summary>
        /// The file's rights rows become those in al.
        /// </summary>
        public void NewFileRight(int fid, ArrayList al)
        {
            // Existing rows are cleared first, so the file's rights become exactly al. An empty al
            // removes them all.
            DeleteFileRight(fid);
            foreach (FileRight fr in al)
            {
                fr.Id = NewId("FileRight");
                // The fid argument is bound as @p1 instead of fr.Fid, so every row lands on this
                // file whatever Fid the objects hold. fr.Id is set on the caller's object.
                Execute("INSERT INTO FileRight (Id, Fid, Rid, Rights) VALUES (@p0, @p1, @p2, @p3)", fr.Id, fid, fr.Rid, fr.Rights);
            }
        }

        public void UpdateFileRight(FileRight fr)
        {
            Execute("UPDATE FileRight SET Fid = @p1, Rid = @p2, Rights = @p3 WHERE Id = @p0", fr.Id, fr.Fid, fr.Rid, fr.Rights);
        }

        public void DeleteFileRight(int fid)
        {
            Execute("DELETE FROM FileRight WHERE Fid = @p0", fid);
        }

        public void DeleteFileRight(int fid, int rid)
        {
            Execute("DELETE FROM FileRight WHERE Fid = @p0 AND Rid = @p1", fid, rid);
        }

        public IList<FileRight> CurrentFileRightInfoList(int fid)
        {
            return Query<FileRight>(FileRightSelect + " WHERE r.Fid = @p0 ORDER BY r.Rid", fid);
        }

        public FileRight CurrentFileRoleRightInfo(int fid, int rid)
        {
            return Detail<FileRight>(FileRightSelect + " WHERE r.Fid = @p0 AND r.Rid = @p1", fid, rid);
        }
        #endregion
    }
}
