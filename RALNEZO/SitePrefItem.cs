/*
 * SitePrefItem is a cleanup item for an SQLite database file. The constructor counts entries by
 * running a scalar query on a temporary copy of the database, so the count never opens the
 * original. DeleteTarget later opens the original at DatabasePath and runs a semicolon-separated
 * list of statements against it. Size is always zero, so these items add nothing to a scanner's
 * Size or SizeFreed.
 */
using System;
using System.Data;
using System.Data.SQLite;
using System.IO;
using System.Reflection;

using Setup;

using Util;
namespace RALNEZO
{
    public class SitePrefItem : IItem
    {
        /// <summary>
        /// Set from the count query's scalar result; it stays 0 when the query fails, because the
        /// error is only logged.
        /// </summary>
        public int EntriesCount;
        public string DatabasePath;
        public string DeleteCommand;
        private bool _isExcluded;
        private bool _isDeleted;
        private int _imageIndex;
        private string _content;
        private string _cookieId;
        private string _cookieHost;
        private string _cookieName;
        private string _cookieDatabasePath;
        private string _fullName;

        public SitePrefItem(string dbPath, string commandText, string deleteCommandText)
        {
            DatabasePath = dbPath;
            // FullName is the database path, so the scanner records this path after a successful
            // delete.
            FullName = dbPath;
            DeleteCommand = deleteCommandText;

            // Temporary file name built from the system temp folder and the current method.
            var tempFilename = Path.GetTempPath().GetTempFileName(MethodBase.GetCurrentMethod());
            // Overwrites any file already at that name. A copy failure, for example a locked or
            // missing database, is not caught here and leaves the constructor with an exception.
            File.Copy(dbPath, tempFilename, true);

            using (var con = new SQLiteConnection(StringTable.Get(-963463354) + tempFilename + StringTable.Get(-963463339)))
            using (var command = new SQLiteCommand(commandText, con))
            {
                try
                {
                    con.Open();
                    // Convert.ToInt32 turns a null scalar into 0, so a query that returns no row
                    // gives a count of 0.
                    EntriesCount = Convert.ToInt32(command.ExecuteScalar());
                    command.Dispose();
                }
                catch (Exception ex)
                {
                    Logger.WriteErrorLog(ex.StackTrace);
                }
                finally
                {
                    if (con.State != ConnectionState.Closed)
                        con.Close();
                }
            }
            // Runs after the using blocks have disposed the connection, so the copy is no longer
            // open when it is deleted.
            File.Delete(tempFilename);
        }

        public Size Size
        {
            // Always zero bytes, whatever the number of entries.
            get { return new Size(0); }
        }

        public bool IsExcluded
        {
            get { return _isExcluded; }
            set { _isExcluded = value; }
        }

        public bool IsDeleted
        {
            get { return _isDeleted; }
            set { _isDeleted = value; }
        }

        public string Description
        {
            // For example, 12 entries in a file at C:\data\x.sqlite read as "Found 12 entries in
            // C:\data\x.sqlite".
            get { return string.Format("Found {0} entries in {1}", EntriesCount, DatabasePath); }
        }

        public int ImageIndex
        {
            get { return _imageIndex; }
            set { _imageIndex = value; }
        }

        public bool DeleteTarget(bool wipeFreeSpace)
        {
            // When the file is gone, IsDeleted is left as it was and that earlier value is
            // returned.
            if (File.Exists(DatabasePath))
            {
                var con = new SQLiteConnection(StringTable.Get(-963463354) + DatabasePath + StringTable.Get(-963463339));
                // Cleared before trying, so a failed attempt reports false even if an earlier
                // attempt had succeeded.
                IsDeleted = false;

                try
                {
                    con.Open();
                    var command = con.CreateCommand();
                    // The statements run in order on one command. If one throws, the rest are
                    // skipped and IsDeleted stays false, but the statements that already ran stay
                    // applied.
                    var commandTexts = DeleteCommand.Split(';');
                    foreach (string commandText in commandTexts)
                    {
                        command.CommandText = commandText;
                        command.ExecuteNonQuery();
                    }
                    command.Dispose();
                    IsDeleted = true;
                }
                catch (Exception ex)
                {
                    Logger.WriteErrorLog(ex.StackTrace);
                }
                finally
                {
                    if (con.State != ConnectionState.Closed)
                        con.Close();
                }
            }

            return IsDeleted;
        }

        public string Content
        {
            get { return _content; }
            private set { _content = value; }
        }

        public string CookieId
        {
            get { return _cookieId; }
            private set { _cookieId = value; }
        }

        public string CookieHost
        {
            get { return _cookieHost; }
            private set { _cookieHost = value; }
        }

        public string CookieName
        {
            get { return _cookieName; }
            private set { _cookieName = value; }
        }

        public string CookieDatabasePath
        {
            get { return _cookieDatabasePath; }
            private set { _cookieDatabasePath = value; }
        }

        public string FullName
        {
            get { return _fullName; }
            private set { _fullName = value; }
        }
    }
}
