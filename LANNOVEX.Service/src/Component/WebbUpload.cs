using System;
using System.Collections;
using System.IO;
using System.Web;
using System.Web.UI.WebControls;

namespace LANNOVEX.Component
{
    /// <summary>
    /// 文件上传: the files of the current request, by the name of their file input.
    /// </summary>
    public class WebbUpload
    {
        /// <summary>
        /// The first non-empty file posted under this input name, or null.
        /// </summary>
        public UploadFile GetUploadFile(string name)
        {
            foreach (UploadFile file in GetUploadFileList(name))
            {
                if (file.FileName != string.Empty)
                {
                    return file;
                }
            }
            return null;
        }

        /// <summary>
        /// Every file posted under this input name.
        /// </summary>
        public UploadFileCollection GetUploadFileList(string name)
        {
            HttpFileCollection files = HttpContext.Current.Request.Files;
            UploadFileCollection list = new UploadFileCollection();
            for (int i = 0; i < files.Count; i++)
            {
                if (files.AllKeys[i] == name)
                {
                    list.Add(new UploadFile(files[i]));
                }
            }
            return list;
        }

        /// <summary>
        /// Whether the web server runs a file of this name (pages, handlers, services) or reads it
        /// as its settings, so that it must not be stored in a site folder.
        /// </summary>
        public static bool IsServerExecutable(string fileName)
        {
            string[] extensions = new string[] { ".aspx", ".ashx", ".asmx", ".rem", ".soap", ".svc", ".xoml", ".xamlx", ".config" };
            return Array.IndexOf(extensions, Path.GetExtension(fileName).ToLowerInvariant()) >= 0;
        }

        /// <summary>
        /// The path of this file name in the folder, or of name(1).ext, name(2).ext ... when a
        /// stored file has it, so that no upload replaces another.
        /// </summary>
        public static string GetFreePath(string folder, string fileName)
        {
            string path = Path.Combine(folder, fileName);
            for (int i = 1; File.Exists(path); i++)
            {
                path = Path.Combine(folder, Path.GetFileNameWithoutExtension(fileName) + "(" + i + ")" + Path.GetExtension(fileName));
            }
            return path;
        }

        /// <summary>
        /// The free path for this file name in baseDir (see GetFreePath); a name that is empty, that
        /// the server runs, or that leads outside baseDir is refused with an ArgumentException.
        /// </summary>
        public static string GetUploadPath(string baseDir, string fileName)
        {
            string root = Path.GetFullPath(baseDir).TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
            string full = Path.GetFullPath(GetFreePath(root, fileName));
            if (string.IsNullOrEmpty(fileName) || IsServerExecutable(fileName) || !full.StartsWith(root, StringComparison.OrdinalIgnoreCase))
            {
                throw new ArgumentException("Invalid file name.");
            }
            return full;
        }

        /// <summary>
        /// A click on the control shows the user that the upload is under way.
        /// </summary>
        public void RegisterProgressBar(WebControl control)
        {
            control.Attributes.Add("onclick", "document.body.style.cursor='wait';var p=document.createElement('div');p.innerHTML='正在上传，请稍候...';document.body.appendChild(p);");
        }
    }

    /// <summary>
    /// 上传文件
    /// </summary>
    public class UploadFile
    {
        private HttpPostedFile _file;

        public UploadFile(HttpPostedFile file)
        {
            _file = file;
        }

        /// <summary>
        /// The file's name without the client's folders.
        /// </summary>
        public string FileName
        {
            get { return ClientFullPathName.Substring(ClientFullPathName.LastIndexOfAny(new char[] { '\\', '/' }) + 1); }
        }

        /// <summary>
        /// The name as the browser sent it.
        /// </summary>
        public string ClientFullPathName
        {
            get { return _file.FileName; }
        }

        /// <summary>
        /// Size in bytes.
        /// </summary>
        public int FileSize
        {
            get { return _file.ContentLength; }
        }

        /// <summary>
        /// The extension with its dot.
        /// </summary>
        public string ExtendName
        {
            get { return Path.GetExtension(FileName); }
        }

        /// <summary>
        /// Saves the file, creating its folder when missing.
        /// </summary>
        public void SaveAs(string path)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            _file.SaveAs(path);
        }
    }

    /// <summary>
    /// 上传文件列表
    /// </summary>
    public class UploadFileCollection : CollectionBase
    {
        public void Add(UploadFile file)
        {
            List.Add(file);
        }
    }
}
