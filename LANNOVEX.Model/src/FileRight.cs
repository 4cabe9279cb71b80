/*
 * Carries one Fid/Rid pairing with an int Rights value and a RoleName, shaped like DirRight but
 * keyed by Fid. It is marked [Serializable] so its private fields can be serialized.
 */
using System;

namespace LANNOVEX.Model
{
    /// <summary>
    /// FileRight对象属性设置和获取
    /// </summary>
    [Serializable]
    public class FileRight
    {
        private int id;
        private int fid;
        private int rid;
        /// <summary>
        /// Rights accepts any int with no checks and reads 0 until set.
        /// </summary>
        private int rights;
        private string rolename;
        public FileRight()
        {
        }
        public int Id
        {
            set { id = value; }
            get { return id; }
        }
        public int Fid
        {
            set { fid = value; }
            get { return fid; }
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
