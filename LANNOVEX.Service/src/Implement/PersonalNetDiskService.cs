/*
 * Forwards personal net-disk directory and file operations to one PersonalNetDiskSqlMapDao, adding
 * nothing except the pairing in DeletePersonalDirectory. Some method names differ from the DAO's
 * (PersonalDirectoryList calls PersonDirectoryList, PersonFileDetail calls PersonalFileDetail), so
 * searching by name needs both forms.
 */
using System.Collections.Generic;
using Castle.Services.Transaction;
using Castle.Facilities.IBatisNetIntegration;
using LANNOVEX.Persistence;
using LANNOVEX.Model;
using LANNOVEX.Service.Interface;

namespace LANNOVEX.Service.Implement
{
    [Transactional,UsesAutomaticSessionCreation]
    public class PersonalNetDiskService:IPersonalNetDiskService
    {
        private PersonalNetDiskSqlMapDao _netdisk=null;
        public PersonalNetDiskService(PersonalNetDiskSqlMapDao netdisk)
        {
            _netdisk = netdisk;
        }
        #region 个人目录
        public void NewPersonalDirectory(PersonalDirectory pdir)
        {
            _netdisk.NewPersonalDirectory(pdir);
        }

        public void UpdatePersonalDirectory(PersonalDirectory pdir)
        {
            _netdisk.UpdatePersonalDirectory(pdir);
        }
        /// <summary>
        /// Deleting a directory also deletes its share records by the same id; both calls sit in
        /// the one method here marked to require a transaction.
        /// </summary>
        [Transaction(TransactionMode.Requires)]
        public void DeletePersonalDirectory(int personalDirId)
        {
            _netdisk.DeletePersonalDirectory(personalDirId);
            _netdisk.DeletePersonalDirectoryShare(personalDirId);

        }

        public PersonalDirectory PersonalDirectoryDetail(int personalDirId)
        {
            return _netdisk.PersonalDirectoryDetail(personalDirId);
        }

        /// <summary>
        /// parentId and EmpId keep their order in the DAO call.
        /// </summary>
        public IList<PersonalDirectory> PersonalDirectoryList(int parentId,int EmpId)
        {
            return _netdisk.PersonDirectoryList(parentId,EmpId);
        }

        #endregion
        #region  个人文件
        public void NewPersonalFile(PersonalFile pf)
        {
            _netdisk.NewPersonalFile(pf);
        }

        public void UpdatePersonalFile(PersonalFile pf)
        {
            _netdisk.UpdatePersonalFile(pf);
        }

        public void DeletePersonalFile(int personalFid)
        {
            _netdisk.DeletePersonalFile(personalFid);
        }

        public PersonalFile PersonFileDetail(int personalFid)
        {
            return _netdisk.PersonalFileDetail(personalFid);
        }

        /// <summary>
        /// Lists the contents of one personal directory as PersonalFile items, passing perDirId
        /// straight through.
        /// </summary>
        public IList<PersonalFile> PersonFileAndDirectoryList(int perDirId)
        {
            return _netdisk.PersonFileAndDirectory(perDirId);
        }

        #endregion

    }
}
