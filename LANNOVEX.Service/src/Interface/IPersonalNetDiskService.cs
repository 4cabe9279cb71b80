using System.Collections.Generic;
using LANNOVEX.Model;

namespace LANNOVEX.Service.Interface
{
    /// <summary>
    /// 个人网盘服务接口
    /// </summary>
    public interface IPersonalNetDiskService
    {
        #region 个人目录
        /// <summary>
        /// 新建目录
        /// </summary>
        /// <param name="pdir"></param>
        void NewPersonalDirectory(PersonalDirectory pdir);

        /// <summary>
        /// 更新目录
        /// </summary>
        /// <param name="pdir"></param>
        void UpdatePersonalDirectory(PersonalDirectory pdir);

        /// <summary>
        /// 删除目录
        /// </summary>
        /// <param name="personalDirId"></param>
        void DeletePersonalDirectory(int personalDirId);

        /// <summary>
        /// 目录详细
        /// </summary>
        /// <param name="personalDirId"></param>
        /// <returns></returns>
        PersonalDirectory PersonalDirectoryDetail(int personalDirId);

        /// <summary>
        /// 子目录列表
        /// </summary>
        /// <param name="parentId"></param>
        /// <returns></returns>
        IList<PersonalDirectory> PersonalDirectoryList(int parentId,int EmpId);

        #endregion
        #region 个人文件
        /// <summary>
        /// New file in a personal folder.
        /// </summary>
        void NewPersonalFile(PersonalFile pf);

        void UpdatePersonalFile(PersonalFile pf);

        /// <summary>
        /// Deletes one personal file; this is not marked as a transaction.
        /// </summary>
        void DeletePersonalFile(int personalFid);

        PersonalFile PersonFileDetail(int personalFid);

        /// <summary>
        /// perDirId is a personal folder id; the listing covers that folder.
        /// </summary>
        IList<PersonalFile> PersonFileAndDirectoryList(int perDirId);

        #endregion
    }
}
