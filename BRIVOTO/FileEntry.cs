using System;
using System.IO;

namespace BRIVOTO
{
    /// <summary>
    /// One file of the duplicate search: its full path, length and FileInfo.
    /// </summary>
    public class FileEntry
    {
        public string FullName;
        public long Length;
        public FileInfo Info;

        public FileEntry(string path)
        {
            Info = new FileInfo(path);
            FullName = Info.FullName;
            Length = Info.Length;
        }

        /// <summary>
        /// The last write time.
        /// </summary>
        public DateTime LastWriteTime()
        {
            return Info.LastWriteTime;
        }

        /// <summary>
        /// Same length; DuplicateScanForm asks this first, so only files of equal length are read.
        /// </summary>
        public bool SameLength(FileEntry other)
        {
            return Length == other.Length;
        }

        /// <summary>
        /// Same content, byte for byte.
        /// </summary>
        public bool SameContent(FileEntry other)
        {
            using (FileStream a = Info.OpenRead())
            using (FileStream b = other.Info.OpenRead())
            {
                int value;
                do
                {
                    value = a.ReadByte();
                    if (value != b.ReadByte()) return false;
                }
                while (value != -1);
                return true;
            }
        }
    }
}
