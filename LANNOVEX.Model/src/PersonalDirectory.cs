/*
 * Describes one directory entry with Pid, a name, a description, a decimal OrderNo and Eid, as
 * serializable plain properties with no logic.
 */
using System;
namespace LANNOVEX.Model
{
    /// <summary>
    /// PersonalDirectory对象属性设置和获取
    /// </summary>
    [Serializable]
    public class PersonalDirectory
    {
        private int id;
        /// <summary>
        /// Pid and Eid are plain ints defaulting to 0, and nothing here checks that Pid differs
        /// from Id, so the class itself allows any values.
        /// </summary>
        private int pid;
        private string directoryname;
        private string description;
        /// <summary>
        /// OrderNo is a decimal that reads 0m until set.
        /// </summary>
        private decimal orderno;
        private int eid;

        public PersonalDirectory()
        {
        }

        public int Id
        {
            set { id = value; }
            get { return id; }
        }

        public int Pid
        {
            set { pid = value; }
            get { return pid; }
        }

        public string DirectoryName
        {
            set { directoryname = value; }
            get { return directoryname; }
        }
        public string Description
        {
            set { description = value; }
            get { return description; }
        }
        public decimal OrderNo
        {
            set { orderno = value; }
            get { return orderno; }
        }
        public int Eid
        {
            set { eid = value; }
            get { return eid; }
        }
    }
}
