/*
 * Pairs a Fid with an Oid as a serializable record, mirroring PersonalDirectoryShare but with Fid
 * in place of Did. Both ints read 0 until set.
 */
using System;

namespace LANNOVEX.Model
{
    /// <summary>
    /// PersonalFileShare对象属性设置和获取
    /// </summary>
    [Serializable]
    public class PersonalFileShare
    {
        private int fid;
        private int oid;
        public PersonalFileShare()
        {
        }
        public int Fid
        {
            set { fid = value; }
            get { return fid; }
        }   
        public int Oid
        {
            set { oid = value; }
            get { return oid; }
        }

    }
}
