/*
 * Holds one role as an Id and RoleName pair, with both values stored unchecked and defaulting to 0
 * and null.
 */
namespace LANNOVEX.Model
{
    /// <summary>
    /// GroupRoles——对象属性设置和获取
    /// </summary>
    public class GroupRoles
    {  
        private int id;
        private string rolename;	
        public GroupRoles()
        {
        }
        public int Id
        {
            set { id = value; }
            get { return id; }
        }
        public string RoleName
        {
            set { rolename = value; }
            get { return rolename; }
        }

    }
}
