/*
 * Carries one file entry's metadata as serializable plain properties with no behaviour. The
 * metadata covers DirId, name, URL, size, extension, content type, creation time, Type and Target.
 */
using System;
namespace LANNOVEX.Model
{
    /// <summary>
    /// PersonalFile对象属性设置和获取
    /// </summary>
    [Serializable]
    public class PersonalFile
    {
        private int id;
        private int dirid;	
        private string filename;
        private string fileurl;
        /// <summary>
        /// Unlike FileInfo.FileSize, this FileSize is a non-nullable int, so an unset size reads as
        /// 0 and cannot be told apart from a real 0.
        /// </summary>
        private int filesize;
        private string fileextension;
        private string contenttype;
        /// <summary>
        /// CreateDate is a non-nullable DateTime, so an instance that was never assigned a date
        /// reports default(DateTime), i.e. DateTime.MinValue, rather than null.
        /// </summary>
        private DateTime createdate;
        private string type;	
        /// <summary>
        /// Target is a free string, and this class gives it no format and does not relate it to
        /// FileUrl.
        /// </summary>
        private string target;
        public PersonalFile()
        {
        }

        public int Id
        {
            set { id = value; }
            get { return id; }
        }

        public int DirId
        {
            set { dirid = value; }
            get { return dirid; }
        }

        public string FileName
        {
            set { filename = value; }
            get { return filename; }
        }

        public string FileUrl
        {
            set { fileurl = value; }
            get { return fileurl; }
        }
        public int FileSize
        {
            set { filesize = value; }
            get { return filesize; }
        }
        public string FileExtension
        {
            set { fileextension = value; }
            get { return fileextension; }
        }
        public string ContentType
        {
            set { contenttype = value; }
            get { return contenttype; }
        }
        public DateTime CreateDate
        {
            set { createdate = value; }
            get { return createdate; }
        }
        public string Type
        {
            set { type = value; }
            get { return type; }
        }
        public string Target
        {
            set { target = value; }
            get { return target; }
        }

        
    }
}
