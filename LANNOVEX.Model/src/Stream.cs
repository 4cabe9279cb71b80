/*
 * Holds a CTableName string and an IMaxID int as plain properties; IMaxID reads 0 and CTableName
 * null until set.
 */
namespace LANNOVEX.Model
{
    public class Stream
    {

        private string ctablename;
        private int imaxid;
        public Stream()
        {
        }

        public string CTableName
        {
            set { ctablename = value; }
            get { return ctablename; }
        }

        public int IMaxID
        {
            set { imaxid = value; }
            get { return imaxid; }
        }
    }
}
