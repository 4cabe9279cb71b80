/*
 * Manages roles and role membership by forwarding each call to a ProjectDB instance held in the
 * field _rights. Deleting a role and adding members are the two methods marked to require a
 * transaction.
 */
using System.Collections.Generic;
using Castle.Services.Transaction;
using Castle.Facilities.IBatisNetIntegration;

using LANNOVEX.Model;
using LANNOVEX.Service;
using LANNOVEX.Component;
using LANNOVEX.Service.Interface;
using LANNOVEX.Persistence;


namespace LANNOVEX.Service.Implement
{
    /// <summary>
    /// 权限管理Service
    /// </summary>
    [UsesAutomaticSessionCreation,Transactional]
    public class RightsService:IRightsService
    {


        private ProjectDB _rights = null;

        public RightsService(ProjectDB rights) { _rights = rights; }
        public IList<GroupRoles> GetGroupRolesList()
        {
            return _rights.GetGroupRolesList();
        }
        public void NewGroupRoles(GroupRoles grouproles)
        {
            _rights.NewGroupRoles(grouproles);
        }
        public void UpdateGroupRoles(GroupRoles grouproles)
        {
            _rights.UpdateGroupRoles(grouproles);
        }
        public GroupRoles GetGroupRoleDetail(int id)
        {
            return _rights.GetGroupRoleDetail(id);
        }
        [Transaction(TransactionMode.Requires)]
        public void DeleteGroupRole(int id)
        {
            _rights.DeleteGroupRole(id);
        }
        #region 角色与角色成员

        /// <summary>
        /// The ArrayList of members and the role id are handed to ProjectDB in one call.
        /// </summary>
        [Transaction(TransactionMode.Requires)]
        public void NewRoleMember(System.Collections.ArrayList al, int rid)
        {
            _rights.NewRoleMember(al, rid);
        }

        public IList<RoleMembers> GetRoleMemberList(int rid)
        {
            return _rights.GetRoleMemberList(rid);
        }
        /// <summary>
        /// Takes a role id, not a member id, and passes it to ProjectDB, which decides which
        /// membership rows are removed.
        /// </summary>
        public void DeleteRoleMember(int rid)
        {
            _rights.DeleteRoleMember(rid);
        }

        #endregion


    }
}
