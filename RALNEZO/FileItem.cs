using System.IO;

namespace RALNEZO
{
    /// <summary>
    /// A file, or an empty folder, that a file scanner found; the list shows its full path.
    /// </summary>
    public class FileItem : IItem
    {
        private readonly long size;
        private readonly bool isFolder;

        public FileItem(string path)
            : this(path, new FileInfo(path).Length, false)
        {
        }

        public FileItem(string path, long size, bool isFolder)
        {
            this.FullName = path;
            this.size = size;
            this.isFolder = isFolder;
        }

        public Size Size
        {
            get { return new Size(size); }
        }

        public bool IsExcluded { get; set; }

        public bool IsDeleted { get; set; }

        public string Description
        {
            get { return FullName; }
        }

        public int ImageIndex { get; set; }

        /// <summary>
        /// A folder is removed only while it is still empty; a failed delete throws to the caller.
        /// </summary>
        public bool DeleteTarget(bool wipeFreeSpace)
        {
            if (isFolder)
                Directory.Delete(FullName);
            else
                File.Delete(FullName);
            return IsDeleted = true;
        }

        public string Content { get { return null; } }
        public string CookieId { get { return null; } }
        public string CookieHost { get { return null; } }
        public string CookieName { get { return null; } }
        public string CookieDatabasePath { get { return null; } }

        public string FullName { get; private set; }
    }

    /// <summary>
    /// A recycle bin entry as the shell lists it; the bin is emptied as a whole, not per item.
    /// </summary>
    public class BinItem : FileItem
    {
        public BinItem(Shell32.FolderItem2 item)
            : base(item.Path, item.Size, item.IsFolder)
        {
        }
    }
}
