/*
 * Holds one employee record as mutable properties, including Password and IsAdmin fields. It has
 * no logic, so every rule on the values lives with the callers that fill and read it.
 */
using System;

namespace LANNOVEX.Model
{
    /// <summary>
    /// Employees对象属性设置和获取
    /// </summary>
    public class Employees
    {
        private int id;
        private string empcode;
        private string empname;
        private string empsex;
        /// <summary>
        /// EmpAge is stored independently of EmpBirthDay, and nothing here derives one from the
        /// other, so the two can disagree unless callers keep them in step.
        /// </summary>
        private int empage;
        /// <summary>
        /// The birthday is nullable, so an unknown date stays null, while EmpAge is a plain int
        /// that reads 0 when never set.
        /// </summary>
        private DateTime? empbirthday;
        private string empcardno;
        private string empposition;
        private string emptelephone;
        private string empaddress;
        private string password;
        private string description;
        private string isdelete;
        /// <summary>
        /// Did is a plain int defaulting to 0, so an employee built with the empty constructor has
        /// Did 0 until it is assigned.
        /// </summary>
        private int did;
        /// <summary>
        /// IsAdmin, like IsDelete, is a string rather than a bool, so any text value is accepted
        /// and interpreting it is up to the reader.
        /// </summary>
        private string isadmin;
        public Employees()
        {
        }

        public int Id
        {
            set { id = value; }
            get { return id; }
        }

        public string EmpCode
        {
            set { empcode = value; }
            get { return empcode; }
        }
        public string EmpName
        {
            set { empname = value; }
            get { return empname; }
        }
        public string EmpSex
        {
            set { empsex = value; }
            get { return empsex; }
        }
        public int EmpAge
        {
            set { empage = value; }
            get { return empage; }
        }
        public DateTime? EmpBirthDay
        {
            set { empbirthday = value; }
            get { return empbirthday; }
        }
        public string EmpCardNo
        {
            set { empcardno = value; }
            get { return empcardno; }
        }
        public string EmpPosition
        {
            set { empposition = value; }
            get { return empposition; }
        }
        public string EmpTelephone
        {
            set { emptelephone = value; }
            get { return emptelephone; }
        }
        public string EmpAddress
        {
            set { empaddress = value; }
            get { return empaddress; }
        }
        public string Password
        {
            set { password = value; }
            get { return password; }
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

        public int Did
        {
            set { did = value; }
            get { return did; }
        }
        public string IsAdmin
        {
            set { isadmin = value; }
            get { return isadmin; }
        }
    }
}
