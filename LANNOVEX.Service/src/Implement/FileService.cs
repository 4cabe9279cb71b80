/*
 * Serves the shared-folder part of the program: directories, files and per-role rights on both,
 * stored through one FileDB object that nearly every method forwards to unchanged. On top of that
 * forwarding it adds the rights checks. Rights are integer bit masks tested against an EnumRights
 * value. A file or directory with no rights rows of its own takes its rights from its containing
 * directory, walking up ParentId links until a directory with rows is found or a lookup returns
 * null. DeleteDir pairs removing a directory with removing its rights rows.
 */
using System;
using System.Collections.Generic;
using Castle.Services.Transaction;
using Castle.Facilities.IBatisNetIntegration;
using LANNOVEX.Component;
using LANNOVEX.Model;
using LANNOVEX.Service;
using LANNOVEX.Service.Interface;
using LANNOVEX.Persistence;

namespace LANNOVEX.Service.Implement
{
    /// <summary>
    /// 文件服务Service
    /// </summary>
    public class FileService:IFileService
    {
        /// <summary>
        /// The one data-access object behind every method, set only by the constructor, so a null
        /// argument surfaces as a NullReferenceException on the first forwarded call.
        /// </summary>
        private FileDB _file = null;
        public FileService(FileDB file)
        {
            _file = file;
        }
       
        #region 文件目录
        /// <summary>
        /// 新建目录
        /// </summary>
        /// <param name="dir"></param>
        [Transaction(TransactionMode.Requires)]
        public void NewDir(FileDir dir)
        {
            _file.NewDir(dir);
        }
        /// <summary>
        /// 新建目录和角色权限
        /// </summary>
        /// <param name="dir"></param>
        /// <param name="al"></param>
        [Transaction(TransactionMode.Requires)]
        public void NewDir(FileDir dir, System.Collections.ArrayList al)
        {
            // Hands the ArrayList of role rights to FileDB in the same call as the directory,
            // under the same transaction mark as the single-argument overload.
            _file.NewDir(dir, al);
        }
        /// <summary>
        /// 更新目录
        /// </summary>
        /// <param name="dir"></param>
        [Transaction(TransactionMode.Requires)]
        public void UpdateDir(FileDir dir)
        {
            _file.UpdateDir(dir);
        }
        /// <summary>
        /// 更新目录和目录有权限
        /// </summary>
        /// <param name="dir"></param>
        /// <param name="al"></param>
        [Transaction(TransactionMode.Requires)]
        public void UpdateDir(FileDir dir, System.Collections.ArrayList al)
        {
            _file.UpdateDir(dir, al);
        }

        /// <summary>
        /// 目录详情
        /// </summary>
        /// <param name="DirId"></param>
        /// <returns></returns>
        public FileDir GetDirDetail(int DirId)
        {
            return _file.GetDirDetail(DirId);
        }
        /// <summary>
        /// 删除目录
        /// </summary>
        /// <param name="DirId"></param>
        [Transaction(TransactionMode.Requires)]
        public void DeleteDir(int DirId)
        {
            // Both deletes sit in one method marked to require a transaction; the second call
            // clears the rights rows kept for DirId through the same FileDB method that
            // DeleteDirRight(int) uses.
            _file.DeleteDir(DirId);
            _file.DeleteDirRight(DirId);
        }
        /// <summary>
        /// 子目录列表
        /// </summary>
        /// <param name="parentId"></param>
        /// <returns></returns>
        public IList<FileDir> GetDirList(int parentId)
        {
            return _file.GetDirList(parentId);
        }

        public IList<FileDir> GetRootDirList()
        {
            return _file.GetRootDirList();
        }

        public IList<FileDir> GetAllDirList()
        {
            return _file.GetAllDirList();
        }

        public void SetDirOrderNo(int dirId, decimal orderNo)
        {
            _file.SetDirOrderNo(dirId, orderNo);
        }

        #endregion


        #region 文件
        /// <summary>
        /// 新建文件
        /// </summary>
        /// <param name="fi"></param>
        public void NewFileInfo(FileInfo fi)
        {
            _file.NewFileInfo(fi);
        }
        /// <summary>
        /// 更改文件
        /// </summary>
        /// <param name="fi"></param>
        public void UpdateFileInfo(FileInfo fi)
        {
            _file.UpdateFileInfo(fi);
        }
        /// <summary>
        /// 删除文件
        /// </summary>
        /// <param name="FileId"></param>
        public void DeleteFileInfo(int FileId)
        {
            _file.DeleteFileInfo(FileId);
        }

        public void DeleteFileInfo(System.Collections.ArrayList al)
        {
            _file.DeleteFileInfo(al);
        }

        /// <summary>
        /// 列出子目录和文件
        /// </summary>
        /// <param name="DirId"></param>
        /// <returns></returns>
        public IList<FileInfo> GetFileAndDirListByDirId(int DirId)
        {
            return _file.GetFileAndDirListByDirId(DirId);
        }
        /// <summary>
        /// 列出文件
        /// </summary>
        /// <param name="DirId"></param>
        /// <returns></returns>
        public IList<FileInfo> GetFileList(int DirId)
        {
            return _file.GetFileList(DirId);
        }
        /// <summary>
        /// 获取文件明细
        /// </summary>
        /// <param name="FileId"></param>
        /// <returns></returns>
        public FileInfo GetFileInfoDetail(int FileId)
        {
            return _file.GetFileInfoDetail(FileId);
        }
        #endregion





        #region DirRight
        public void NewDirRight(DirRight dr)
        {
            _file.NewDirRight(dr);
        }
        public void UpdateDirRight(DirRight dr)
        {
            _file.UpdateDirRight(dr);
        }
        public void DeleteDirRight(int did, int rid)
        {
            _file.DeleteDirRight(did, rid);
        }
        public void DeleteFileRight(int fid)
        {
            _file.DeleteFileRight(fid);
        }
        /// <summary>
        /// Clears the rights rows of a whole directory; if CurrentDirRightInfoList then returns
        /// null or an empty list for it, the checks below treat the directory as inheriting from
        /// its parent.
        /// </summary>
        public void DeleteDirRight(int did)
        {
            _file.DeleteDirRight(did);
        }
        /// <summary>
        /// A null or empty result here is the signal that IsHaveRights and DirRoleRights use to
        /// move up to the parent directory instead of reading this directory's rows.
        /// </summary>
        public IList<DirRight> CurrentDirRightInfoList(int did)
        {
            return _file.CurrentDirRightInfoList(did);
        }
        public DirRight CurrentDirRoleRightInfo(int did, int rid)
        {
            return _file.CurrentDirRoleRightInfo(did, rid);
        }
        #endregion
        #region FileRight


        [Transaction(TransactionMode.Requires)]
        public void NewFileRight(int fid,System.Collections.ArrayList al)
        {
            _file.NewFileRight(fid, al);
        }

        public void UpdateFileRight(FileRight fr)
        {
            _file.UpdateFileRight(fr);
        }

        public void DeleteFileRight(int fid, int rid)
        {
            _file.DeleteFileRight(fid, rid);
        }

        public IList<FileRight> CurrentFileRightInfoList(int fid)
        {
            return _file.CurrentFileRightInfoList(fid);
        }

        public FileRight CurrentFileRoleRightInfo(int fid, int rid)
        {
            return _file.CurrentFileRoleRightInfo(fid, rid);
        }


        #endregion








        /// <summary>
        /// Tests one right as a bit mask: the EnumRights value is converted to int and ANDed with
        /// rights, and any shared set bit gives true. With an enum value of 4, rights 6 gives 4
        /// &amp; 6 = 4 and true, while rights 3 gives 0 and false; rights 0 is always false.
        /// </summary>
        public bool IsHaveRights(EnumRights enu, int rights)
        {
            bool value = false;
            int result=Convert.ToInt32(enu)&rights;
            if (result > 0) { value = true; }
            return value;
        }
        /// <summary>
        /// Decides whether role rid holds right enu on a directory (isDir true) or a file (isDir
        /// false). A node with rights rows of its own is judged only by rid's row there; a node
        /// with none defers to its containing directory, recursively. Example: file 10 in directory
        /// 5, neither with rows, and directory 2 above them holding rid's row with Rights 6;
        /// checking a right of value 4 climbs 10, 5, 2 and returns true.
        /// </summary>
        public bool IsHaveRights(EnumRights enu,int rid,int id,bool isDir)
        {
            bool value = false;
            if (isDir)
            {
                // When GetDirDetail returns null for the id, value stays false, which also ends
                // the recursion once ParentId leads to no directory.
                FileDir dir = GetDirDetail(id);
                if (dir != null)
                {
                    IList<DirRight> ldr = CurrentDirRightInfoList(id);
                    if (ldr == null || ldr.Count == 0)
                    {
                        value = IsHaveRights(enu, rid, dir.ParentId, true);
                    }
                    else
                    {
                        DirRight dr = CurrentDirRoleRightInfo(id, rid);
                        // Rows for other roles stop inheritance even when rid has none; a missing
                        // row counts as rights 0, which fails every test.
                        int roleRights = (dr == null ? 0 : dr.Rights);
                        value = IsHaveRights(enu, roleRights);
                    }

                }
            }
            else
            {
                FileInfo fiinfo = GetFileInfoDetail(id);
                if (fiinfo != null)
                {
                    IList<FileRight> lfr = CurrentFileRightInfoList(id);
                    if (lfr== null || lfr.Count == 0)
                    {
                        // A file with no rows of its own is checked against its directory through
                        // DirId, always as a directory.
                        value = IsHaveRights(enu, rid, fiinfo.DirId, true);
                    }
                    else
                    {
                        FileRight fr = CurrentFileRoleRightInfo(id, rid);
                        int roleRights = (fr != null ? fr.Rights : 0);
                        value = IsHaveRights(enu, roleRights);
                    }
                }

            }
            return value;

        }


        /// <summary>
        /// Returns the DirRight row that governs role rid on directory did: this directory's own
        /// row for rid when it has any rights rows, otherwise the result for its ParentId, climbing
        /// until a directory with rows is reached. Unlike IsHaveRights it returns the row itself,
        /// or whatever CurrentDirRoleRightInfo gives there, null included.
        /// </summary>
        public DirRight DirRoleRights(int did, int rid)
        {
            IList<DirRight> ldr = CurrentDirRightInfoList(did);
            // inherited is true when this folder has no rights rows of its own, meaning its rights
            // come from a parent.
            bool inherited = (ldr != null && ldr.Count != 0 ? false : true);
            FileDir dir = GetDirDetail(did);
            if (dir != null)
            {
                if (inherited)
                {
                    return DirRoleRights(dir.ParentId, rid);
                }
                else
                {
                    return CurrentDirRoleRightInfo(did, rid);
                }
            }
            // Reached when did names no directory, so a missing id or the end of the parent chain
            // yields null.
            return null;
        }


    }
}
