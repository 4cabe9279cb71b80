/*
 * Reads and writes roles in GroupRoles and the members of each role in RoleMembers, through the
 * Query, Detail, Execute and NewId helpers of DBBase. Deleting a role clears its members and its
 * DirRight and FileRight rows before the role row itself. Saving members replaces the whole member
 * list of a role rather than adding to it.
 */
using System.Collections;
using System.Collections.Generic;
using LANNOVEX.Model;

namespace LANNOVEX.Persistence
{
    /// <summary>
    /// 角色与角色成员数据访问
    /// </summary>
    public class ProjectDB : DBBase
    {
        public IList<GroupRoles> GetGroupRolesList()
        {
            return Query<GroupRoles>("SELECT Id, RoleName FROM GroupRoles ORDER BY Id");
        }

        public void NewGroupRoles(GroupRoles grouproles)
        {
            // The new id is written back to the object that was passed in, so the caller can read
            // grouproles.Id once this returns.
            grouproles.Id = NewId("GroupRoles");
            Execute("INSERT INTO GroupRoles (Id, RoleName) VALUES (@p0, @p1)", grouproles.Id, grouproles.RoleName);
        }

        public void UpdateGroupRoles(GroupRoles grouproles)
        {
            // The arguments follow the same order as in the insert: Id fills @p0 and RoleName
            // fills @p1, even though @p0 comes last in this statement.
            Execute("UPDATE GroupRoles SET RoleName = @p1 WHERE Id = @p0", grouproles.Id, grouproles.RoleName);
        }

        public GroupRoles GetGroupRoleDetail(int id)
        {
            return Detail<GroupRoles>("SELECT Id, RoleName FROM GroupRoles WHERE Id = @p0", id);
        }

        /// <summary>
        /// Removes the role with its members and its folder and file rights rows.
        /// </summary>
        public void DeleteGroupRole(int id)
        {
            // The rows that refer to the role by Rid go first, so no member or rights row is left
            // pointing at a removed Id.
            DeleteRoleMember(id);
            Execute("DELETE FROM DirRight WHERE Rid = @p0", id);
            Execute("DELETE FROM FileRight WHERE Rid = @p0", id);
            Execute("DELETE FROM GroupRoles WHERE Id = @p0", id);
        }

        /// <summary>
        /// The members of role rid become those in al.
        /// </summary>
        public void NewRoleMember(ArrayList al, int rid)
        {
            // An empty al leaves the role with no members. Every member row takes rid from the
            // parameter, not from the member object. An element of al that is not a RoleMembers
            // makes the foreach cast throw, after the old members have already been deleted.
            DeleteRoleMember(rid);
            foreach (RoleMembers member in al)
            {
                Execute("INSERT INTO RoleMembers (Rid, Eid) VALUES (@p0, @p1)", rid, member.Eid);
            }
        }

        public IList<RoleMembers> GetRoleMemberList(int rid)
        {
            // Because of the LEFT JOIN, a member whose Eid has no Employees row is still returned,
            // with no EmpName.
            return Query<RoleMembers>("SELECT m.Rid, m.Eid, e.EmpName FROM RoleMembers m LEFT JOIN Employees e ON e.Id = m.Eid WHERE m.Rid = @p0 ORDER BY e.Id", rid);
        }

        public void DeleteRoleMember(int rid)
        {
            Execute("DELETE FROM RoleMembers WHERE Rid = @p0", rid);
        }
    }
}
