using System.Collections.Generic;
using LANNOVEX.Model;
using LANNOVEX.Component;

namespace LANNOVEX.Service.Interface
{
    /// <summary>
    /// 文件夹服务接口
    /// </summary>
    public interface IFileService
    {

        #region 文件目录

        /// <summary>
        /// 新建目录
        /// </summary>
        /// <param name="dir"></param>
        void NewDir(FileDir dir);
        /// <summary>
        /// 新建目录和对应的角色权限
        /// </summary>
        /// <param name="dir"></param>
        /// <param name="al"></param>
        void NewDir(FileDir dir, System.Collections.ArrayList al);
        /// <summary>
        /// 更改目录
        /// </summary>
        /// <param name="dir"></param>
        void UpdateDir(FileDir dir);
        /// <summary>
        /// 更新目录和对应的角色权限
        /// </summary>
        /// <param name="dir"></param>
        /// <param name="al"></param>
        void UpdateDir(FileDir dir, System.Collections.ArrayList al);
        /// <summary>
        /// 获取目录明细
        /// </summary>
        /// <param name="DirId"></param>
        /// <returns></returns>
        FileDir GetDirDetail(int DirId);
        /// <summary>
        /// 删除目录
        /// </summary>
        /// <param name="DirId"></param>
        void DeleteDir(int DirId);
        /// <summary>
        /// 获取子目录列表
        /// </summary>
        /// <param name="parentId"></param>
        /// <returns></returns>
        IList<FileDir> GetDirList(int parentId);

        IList<FileDir> GetRootDirList();
        /// <summary>
        /// Returns every folder, not just one level.
        /// </summary>
        IList<FileDir> GetAllDirList();
        /// <summary>
        /// orderNo sets a folder's position among its siblings; decimals let a folder sit between
        /// two others.
        /// </summary>
        void SetDirOrderNo(int dirId, decimal orderNo);
        #endregion

        #region 文件
        /// <summary>
        /// 新建文件
        /// </summary>
        /// <param name="fi"></param>
        void NewFileInfo(FileInfo fi);
        /// <summary>
        /// 更改文件
        /// </summary>
        /// <param name="fi"></param>
        void UpdateFileInfo(FileInfo fi);
        /// <summary>
        /// 删除文件
        /// </summary>
        /// <param name="FileId"></param>
        void DeleteFileInfo(int FileId);
        /// <summary>
        /// al is a batch of file ids to delete.
        /// </summary>
        void DeleteFileInfo(System.Collections.ArrayList al);
        /// <summary>
        /// 列出目录和文件
        /// </summary>
        /// <param name="DirId"></param>
        /// <returns></returns>
        IList<FileInfo> GetFileAndDirListByDirId(int DirId);
        /// <summary>
        /// 列出文件
        /// </summary>
        /// <param name="DirId"></param>
        /// <returns></returns>
        IList<FileInfo> GetFileList(int DirId);
        /// <summary>
        /// 获取文件详细
        /// </summary>
        /// <param name="FileId"></param>
        /// <returns></returns>
        FileInfo GetFileInfoDetail(int FileId);
        #endregion



        #region DirRight
        /// <summary>
        /// 新建目录权限
        /// </summary>
        /// <param name="dr"></param>
        void NewDirRight(DirRight dr);
        /// <summary>
        /// 修改目录权限
        /// </summary>
        /// <param name="dr"></param>
        void UpdateDirRight(DirRight dr);
        /// <summary>
        /// 删除某一角色对目录的有权限
        /// </summary>
        /// <param name="did">目录Id</param>
        /// <param name="rid">角色id</param>
        void DeleteDirRight(int did, int rid);
        /// <summary>
        /// Removes the rights of every role on the folder, after which the folder inherits from its
        /// parent again.
        /// </summary>
        void DeleteDirRight(int did);
        /// <summary>
        /// 列出某一目录的角色权限
        /// </summary>
        /// <param name="did"></param>
        /// <returns></returns>
        IList<DirRight> CurrentDirRightInfoList(int did);
        /// <summary>
        /// 获取某一目录某一角色权限
        /// </summary>
        /// <param name="did"></param>
        /// <param name="rid"></param>
        /// <returns></returns>
        DirRight CurrentDirRoleRightInfo(int did, int rid);
        /// <summary>
        /// 获取某一目录某一角色权限
        /// </summary>
        /// <param name="did"></param>
        /// <param name="rid"></param>
        /// <returns></returns>
        DirRight DirRoleRights(int did, int rid);

        #endregion

        #region FileRight
        
        /// <summary>
        /// 新建文件权限
        /// </summary>
        /// <param name="fid"></param>
        /// <param name="al"></param>
        void NewFileRight(int fid,System.Collections.ArrayList al);
        /// <summary>
        /// 修改文件权限
        /// </summary>
        /// <param name="fr"></param>
        void UpdateFileRight(FileRight fr);
        /// <summary>
        /// 删除文件权限
        /// </summary>
        /// <param name="fid"></param>
        void DeleteFileRight(int fid);

        /// <summary>
        /// 删除文件的某一角色对应的权限
        /// </summary>
        /// <param name="fid">文件Id</param>
        /// <param name="rid">角色Id</param>
        void DeleteFileRight(int fid, int rid);
        /// <summary>
        /// 列出文件的角色权限
        /// </summary>
        /// <param name="fid"></param>
        /// <returns></returns>
        IList<FileRight> CurrentFileRightInfoList(int fid);
        /// <summary>
        /// 列出文件某一角色的权限
        /// </summary>
        /// <param name="fid"></param>
        /// <param name="rid"></param>
        /// <returns></returns>
        FileRight CurrentFileRoleRightInfo(int fid, int rid);

        #endregion
        #region 权限判断
        /// <summary>
        /// 某一目录的合格
        /// 权限整数值
        /// 该目录的权限组合
        /// </summary>
        /// <param name="enu"></param>
        /// <param name="rights"></param>
        /// <returns></returns>
        bool IsHaveRights(EnumRights enu, int rights);
        /// <summary>
        /// 某一个用户对某一个目录或文件是否有权限
        /// </summary>
        /// <param name="enu"></param>
        /// <param name="rid">角色id</param>
        /// <param name="dirId">目录Id或文件Id</param>
        /// <param name="isDir">节点是否为目录</param>
        /// <returns></returns>
        bool IsHaveRights(EnumRights enu, int rid, int dirId, bool isDir);
        #endregion


    }
}
