using System;
using System.Data.SQLite;
using System.IO;
using System.Reflection;

using Util;
namespace RALNEZO
{
    /// <summary>
    /// One browser cookie row, kept by its rowid, host, name and database file. Firefox keeps its
    /// cookies in cookies.sqlite (table moz_cookies), Chromium browsers in Cookies (table cookies).
    /// </summary>
    public class CookieItem : IItem
    {
        public CookieItem(string id, string host, string name, string databasePath)
        {
            CookieId = id;
            CookieHost = host;
            CookieName = name;
            CookieDatabasePath = databasePath;
        }

        public CookieItem(int index, string userName, string description, string databasePath)
            : this(index.ToString(), userName, description, databasePath)
        {
        }

        public Size Size
        {
            get { return new Size(0L); }
        }

        public bool IsExcluded { get; set; }

        public bool IsDeleted { get; set; }

        public string Description
        {
            get { return CookieHost + " " + CookieName; }
        }

        public int ImageIndex { get; set; }

        /// <summary>
        /// Deletes the row from the browser's database; an item without a database, such as a
        /// Flash user entry, is only marked.
        /// </summary>
        public bool DeleteTarget(bool wipeFreeSpace)
        {
            if (CookieDatabasePath != null)
            {
                using (var con = new SQLiteConnection("Data Source=" + CookieDatabasePath))
                using (var command = new SQLiteCommand("DELETE FROM " + Table(CookieDatabasePath) + " WHERE rowid = @id", con))
                {
                    con.Open();
                    command.Parameters.AddWithValue("@id", Convert.ToInt64(CookieId));
                    command.ExecuteNonQuery();
                }
            }
            return IsDeleted = true;
        }

        public string Content { get { return null; } }
        public string CookieId { get; private set; }
        public string CookieHost { get; private set; }
        public string CookieName { get; private set; }
        public string CookieDatabasePath { get; private set; }
        public string FullName { get { return null; } }

        private static string Table(string databasePath)
        {
            return databasePath.EndsWith(".sqlite", StringComparison.OrdinalIgnoreCase) ? "moz_cookies" : "cookies";
        }

        /// <summary>
        /// Adds every cookie row of one database to the scanner. The rows are read from a temp copy,
        /// as SitePrefItem does, since a running browser holds the file open.
        /// </summary>
        internal static void Find(Scanner scanner, string databasePath)
        {
            var table = Table(databasePath);
            var tempFilename = Path.GetTempPath().GetTempFileName(MethodBase.GetCurrentMethod());
            File.Copy(databasePath, tempFilename, true);
            try
            {
                using (var con = new SQLiteConnection("Data Source=" + tempFilename))
                using (var command = new SQLiteCommand("SELECT rowid, " + (table == "cookies" ? "host_key" : "host") + ", name FROM " + table, con))
                {
                    con.Open();
                    using (var reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            var item = new CookieItem(reader[0].ToString(), reader[1].ToString(), reader[2].ToString(), databasePath);
                            scanner.AddItem(item);
                            scanner.OnFound(scanner, new FoundEventArgs(item));
                        }
                    }
                }
            }
            finally
            {
                File.Delete(tempFilename);
            }
        }
    }
}
