/*
 * Holds one Did and Eid pair as plain ints with no other data; both default to 0 and the setters
 * store any value.
 */
namespace LANNOVEX.Model
{
    /// <summary>
    /// Relations对象属性设置和获取
    /// </summary>
    public class Relations
    {
        private int did;
        private int eid;
        public Relations()
        {
        }
        public int Did
        {
            set { did = value; }
            get { return did; }
        }
        public int Eid
        {
            set { eid = value; }
            get { return eid; }
        }

    }
}
