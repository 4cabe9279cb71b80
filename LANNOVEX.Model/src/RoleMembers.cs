/*
 * Pairs Rid with Eid and also carries an EmpName string, so one object can hold a member's name
 * next to the ids. The name is not checked against Eid.
 */
namespace LANNOVEX.Model
{
    /// <summary>
    /// RoleMembers对象属性设置和获取
    /// </summary>
    public class RoleMembers
    {
        private int rid;
        private int eid;
        private string empname;
        public RoleMembers()
        {
        }
        public int Rid
        {
            set { rid = value; }
            get { return rid; }
        }
        public int Eid
        {
            set { eid = value; }
            get { return eid; }
        }

        public string EmpName
        {
            set { empname = value; }
            get { return empname; }
        }

    }
}
