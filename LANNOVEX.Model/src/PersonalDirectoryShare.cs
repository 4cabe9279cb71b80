/*
 * Pairs a Did with an Oid as a serializable record with no other fields, so an instance carries
 * only the two ints, both 0 until set.
 */
using System;

namespace LANNOVEX.Model
{
    /// <summary>
    /// PersonalDirectoryShare对象属性设置和获取
    /// </summary>
    [Serializable]
    public class PersonalDirectoryShare
    {
        private int did;
        private int oid;
        public PersonalDirectoryShare()
        {
        }
        public int Did
        {
            set { did = value; }
            get { return did; }
        }

        public int Oid
        {
            set { oid = value; }
            get { return oid; }
        }

    }
}
