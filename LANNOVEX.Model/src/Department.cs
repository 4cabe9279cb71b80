/*
 * Holds one department record as plain mutable properties with no logic of its own. Besides its
 * own fields it also carries employee-style fields (EmpCode, Position, EmpSex, EmpTelephone,
 * DepartmentName), so one instance can carry both kinds of values at once.
 */
using System;

namespace LANNOVEX.Model
{
    /// <summary>
    /// Department对象属性设置和获取
    /// </summary>
    public class Department
    {
        /// <summary>
        /// Every backing field starts at its type default (0 for the ints, null for the strings)
        /// until a setter runs. Setters store values unchecked, so callers must handle nulls and
        /// zero Ids themselves.
        /// </summary>
        private int id;
        private int pid;
        private string dname;
        private string description;
        /// <summary>
        /// IsDelete is kept as a string, not a bool, so this class puts no limit on which marker
        /// values are stored.
        /// </summary>
        private string isdelete;
        private string empcode;
        private string type;
        private string position;
        private string empsex;
        private string emptelephone;
        private string departmentname;
        public Department()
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

        public string DName
        {
            set { dname = value; }
            get { return dname; }
        }
        public string Description
        {
            set { description = value; }
            get { return description; }
        }
        public string IsDelete
        {
            set { isdelete = value; }
            get { return isdelete; }
        }

        public string EmpCode
        {
            set { empcode = value; }
            get { return empcode; }
        }
        public string Type
        {
            set { type = value; }
            get { return type; }
        }
        public string Position
        {
            set { position = value; }
            get { return position; }
        }
        public string EmpSex
        {
            set { empsex = value; }
            get { return empsex; }
        }
        public string EmpTelephone
        {
            set { emptelephone = value; }
            get { return emptelephone; }
        }

        public string DepartmentName
        {
            set { departmentname = value; }
            get { return departmentname; }
        }
    }
}
