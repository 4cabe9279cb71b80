/*
 * Carries one file's metadata as serializable plain properties with no behaviour of its own. The
 * metadata covers the name, URL, size, extension, content type, creator and update stamps, order
 * and an IsDelete marker.
 */
using System;
namespace LANNOVEX.Model
{
    /// <summary>
    /// FileInfo对象属性设置和获取
    /// </summary>
    [Serializable]
    public class FileInfo
    {
        private int id;
        /// <summary>
        /// DirId defaults to 0 and the setter accepts any int, and this class holds no reference to
        /// a FileDir.
        /// </summary>
        private int dirid;
        private string filename;
        private string fileurl;
        /// <summary>
        /// FileSize is nullable, so null means no size was recorded, which differs from a stored
        /// size of 0. This class does not fix the unit.
        /// </summary>
        private int? filesize;
        private string fileextension;
        private string contenttype;
        private string creator;
        /// <summary>
        /// Creator (text) and CreatorId (int) are separate fields with no link between them, so
        /// setting one leaves the other unchanged.
        /// </summary>
        private int creatorid;
        /// <summary>
        /// CreateDate and LatestUpdateDate are nullable and never set automatically, so both stay
        /// null until a caller assigns them.
        /// </summary>
        private DateTime? createdate;
        private string latestmender;
        private DateTime? latestupdatedate;
        private string isdelete;
        private string type;
        /// <summary>
        /// OrderNo is a decimal defaulting to 0m, matching the decimal OrderNo on FileDir and
        /// PersonalDirectory.
        /// </summary>
        private decimal orderno;
        private string description;

        public FileInfo()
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
        public int? FileSize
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
        public string Creator
        {
            set { creator = value; }
            get { return creator; }
        }

        public int CreatorId
        {
            set { creatorid = value; }
            get { return creatorid; }
        }
        public DateTime? CreateDate
        {
            set { createdate = value; }
            get { return createdate; }
        }
        public string LatestMender
        {
            set { latestmender = value; }
            get { return latestmender; }
        }
        public DateTime? LatestUpdateDate
        {
            set { latestupdatedate = value; }
            get { return latestupdatedate; }
        }
        public string IsDelete
        {
            set { isdelete = value; }
            get { return isdelete; }
        }
        public string Type
        {
            set { type = value; }
            get { return type; }
        }
        public decimal OrderNo
        {
            set { orderno = value; }
            get { return orderno; }
        }
        public string Description
        {
            set { description = value; }
            get { return description; }
        }
    }
}
