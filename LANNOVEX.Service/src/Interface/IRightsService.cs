using System.Collections.Generic;
using LANNOVEX.Model;

namespace LANNOVEX.Service.Interface
{
    /// <summary>
    /// 权限服务接口
    /// </summary>
    public interface IRightsService
    {
        #region 角色
        /// <summary>
        /// 角色列表
        /// </summary>
        /// <returns></returns>
        IList<GroupRoles> GetGroupRolesList();
        /// <summary>
        /// 新建角色
        /// </summary>
        /// <param name="grouproles"></param>
        void NewGroupRoles(GroupRoles grouproles);
        /// <summary>
        /// 更改群组角色
        /// </summary>
        /// <param name="grouproles"></param>
        void UpdateGroupRoles(GroupRoles grouproles);
        /// <summary>
        /// 角色详细
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        GroupRoles GetGroupRoleDetail(int id);
        /// <summary>
        /// 删除角色
        /// </summary>
        /// <param name="id"></param>
        void DeleteGroupRole(int id);
        #endregion
        #region 角色与角色成员

        /// <summary>
        /// Adds every member in al to role rid, all or nothing.
        /// </summary>
        void NewRoleMember(System.Collections.ArrayList al, int rid);

        /// <summary>
        /// 列出角色的成员
        /// </summary>
        /// <param name="rid"></param>
        /// <returns></returns>
        IList<LANNOVEX.Model.RoleMembers> GetRoleMemberList(int rid);
        /// <summary>
        /// 删除角色成员
        /// </summary>
        /// <param name="rid"></param>
        void DeleteRoleMember(int rid);

        #endregion
    }
}
