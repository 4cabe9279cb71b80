/*
 * Carries one Did/Rid pairing with an int Rights value and a RoleName. It is marked [Serializable]
 * so the runtime serializer can write its private fields.
 */
using System;

namespace LANNOVEX.Model
{
    /// <summary>
    /// DirRight对象属性设置和获取
    /// </summary>
    [Serializable]
    public class DirRight
    {
        private int id;
        private int did;
        private int rid;
        /// <summary>
        /// Rights defaults to 0 and accepts any int, including negatives, since the setter does no
        /// checks.
        /// </summary>
        private int rights;
        private string rolename;
        public DirRight()
        {
        }
        public int Id
        {
            set { id = value; }
            get { return id; }
        }
        public int Did
        {
            set { did = value; }
            get { return did; }
        }   
        public int Rid
        {
            set { rid = value; }
            get { return rid; }
        }
        public int Rights
        {
            set { rights = value; }
            get { return rights; }
        }

        public string RoleName
        {
            set { rolename = value; }
            get { return rolename; }
        }
    }
}
