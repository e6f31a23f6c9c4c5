using System;
using System.IO;

namespace BRIVOTO
{
    /// <summary>
    /// One file of the duplicate search: its full path (ur), length (us) and FileInfo (uu).
    /// </summary>
    public class FileEntry
    {
        public string ur;
        public long us;
        public FileInfo uu;

        public FileEntry(string path)
        {
            uu = new FileInfo(path);
            ur = uu.FullName;
            us = uu.Length;
        }

        /// <summary>
        /// The last write time.
        /// </summary>
        public DateTime dab()
        {
            return uu.LastWriteTime;
        }

        /// <summary>
        /// Same length; DuplicateScanForm asks this first, so only files of equal length are read.
        /// </summary>
        public bool ux(FileEntry other)
        {
            return us == other.us;
        }

        /// <summary>
        /// Same content, byte for byte.
        /// </summary>
        public bool uv(FileEntry other)
        {
            using (FileStream a = uu.OpenRead())
            using (FileStream b = other.uu.OpenRead())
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
