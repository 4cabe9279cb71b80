/*
 * Holds a Rid, Role text, a RightName and an int Rights as serializable plain properties, with
 * Role here being a string rather than an id.
 */
using System;

namespace LANNOVEX.Model
{
    /// <summary>
    /// RoleRight对象属性设置和获取
    /// </summary>
    [Serializable]
    public class RoleRight
    {
        private int _rid;
        private string _role;
        private string _rightname;
        /// <summary>
        /// Rights accepts any int and defaults to 0, and the class gives no meaning to individual
        /// values or bits.
        /// </summary>
        private int _rights;
        public RoleRight()
        { }

        public int Rid
        {
            get { return _rid; }
            set { _rid = value; }
        }

        public string Role
        {
            get { return _role; }
            set { _role = value; }
        }

        public string RightName
        {
            get { return _rightname; }
            set { _rightname = value; }
        }

        public int Rights
        {
            get { return _rights; }
            set { _rights = value; }
        }
    }
}
