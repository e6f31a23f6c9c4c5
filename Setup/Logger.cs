using System;
using System.IO;
using System.Linq;

namespace Setup
{
    /// <summary>
    /// The scan log (an instance on Mutual.LogPath) and the program's error log.
    /// </summary>
    public class Logger
    {
        private static readonly object WriteLock = new object();
        private readonly string _logPath;

        public Logger(string logPath)
        {
            _logPath = logPath;
        }

        public void WriteLog(string message)
        {
            Append(_logPath, string.Format("{0:G} {1}", DateTime.Now, message));
        }

        public void WriteLine(string message)
        {
            Append(_logPath, message);
        }

        /// <summary>
        /// Level -1 marks a session start, 1 its end, 0 an error.
        /// </summary>
        public static void WriteErrorLog(string message, int level = 0)
        {
            var kind = level < 0 ? "Start" : level > 0 ? "End" : "Error";
            Append(Path.Combine(Mutual.LocalAppDataFolder, "Error.log"), string.Format("{0:G} {1} {2}", DateTime.Now, kind, message));
        }

        public static void DeleteLog(string logPath)
        {
            Mutual.DeleteFile(logPath);
        }

        /// <summary>
        /// Rewrites the cleaned-items record with only the items of the last five days.
        /// </summary>
        public static void RecreateCleanRecords()
        {
            Mutual.SaveCleanRecords(Mutual.LoadCleanRecords().Where(s => s.Datum > DateTime.Now.AddDays(-5)).ToList());
        }

        // Logging never stops the caller.
        private static void Append(string path, string line)
        {
            lock (WriteLock)
            {
                try
                {
                    File.AppendAllText(path, line + Environment.NewLine);
                }
                catch (Exception)
                {
                }
            }
        }
    }
}
