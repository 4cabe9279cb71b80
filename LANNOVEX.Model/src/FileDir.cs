/*
 * Describes one directory node with a name, a ParentId link and a decimal OrderNo, as plain
 * properties with no logic.
 */
namespace LANNOVEX.Model
{
    /// <summary>
    /// FileDir对象属性设置和获取
    /// </summary>
    public class FileDir
    {
        private int _id;
        private string _dirname;
        /// <summary>
        /// ParentId is an int with default 0, and the class does not check that it refers to an
        /// existing directory or that it differs from Id.
        /// </summary>
        private int _parentid;
        private string _description;
        private decimal _orderno;
        public FileDir()
        { }

        public int Id
        {
            get { return _id; }
            set { _id = value; }
        }

        public string DirName
        {
            get { return _dirname; }
            set { _dirname = value; }
        }

        public int ParentId
        {
            get { return _parentid; }
            set { _parentid = value; }
        }

        public string Description
        {
            get { return _description; }
            set { _description = value; }
        }

        public decimal OrderNo
        {
            get { return _orderno; }
            set { _orderno = value; }
        }


    }
}
