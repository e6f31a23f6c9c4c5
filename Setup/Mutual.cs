using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Management;
using System.Text;
using System.Windows.Forms;
using System.Xml.Serialization;
using Microsoft.Win32;
using Microsoft.Win32.TaskScheduler;

namespace Setup
{
    /// <summary>
    /// Shared helpers: the program's files under local app data, encryption of saved results, the
    /// cleaned-items record, registry checks, formatting and scheduled tasks.
    /// </summary>
    public static partial class Mutual
    {
        /// <summary>
        /// XmlSerializer stores these members by name in the cleaned-items record. Renaming one
        /// makes older records fail to load, and loading then falls back to an empty list.
        /// </summary>
        public enum TipOcisceneStavke
        {
            Testiranje,
            OcisceneStavke
        }

        /// <summary>
        /// Monitor locks are reentrant, so OnoStoJePocisceno can hold this lock while Load and Save
        /// take it again. Its read, add and write then happen as one step.
        /// </summary>
        private static readonly object RecordLock = new object();

        /// <summary>
        /// Root names match case-insensitively, so "hkey_current_user\..." parses. Short forms such
        /// as "HKCU" do not.
        /// </summary>
        private static readonly Dictionary<string, RegistryKey> RootKeys = new Dictionary<string, RegistryKey>(StringComparer.OrdinalIgnoreCase)
        {
            { "HKEY_CLASSES_ROOT", Registry.ClassesRoot },
            { "HKEY_CURRENT_USER", Registry.CurrentUser },
            { "HKEY_LOCAL_MACHINE", Registry.LocalMachine },
            { "HKEY_USERS", Registry.Users },
            { "HKEY_CURRENT_CONFIG", Registry.CurrentConfig }
        };

        #region Files

        public static string LocalAppDataFolder
        {
            get
            {
                // Creates the folder on every read; this does nothing if it exists. Every path
                // below therefore has its folder before a write.
                var folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), LabelSetup.CompanyName, LabelSetup.LabelName);
                Directory.CreateDirectory(folder);
                return folder;
            }
        }

        public static string LogPath => Path.Combine(LocalAppDataFolder, "Scan.log");
        public static string XmlRegistryErrorsPath => Path.Combine(LocalAppDataFolder, "RegistryErrors.xml");
        public static string XmlRegistryErrorsDataPath => Path.Combine(LocalAppDataFolder, "RegistryErrorsData.xml");
        public static string XmlFileErrorsPath => Path.Combine(LocalAppDataFolder, "FileErrors.xml");
        public static string XmlFileErrorsDataPath => Path.Combine(LocalAppDataFolder, "FileErrorsData.xml");
        public static string XmlCookiesErrorsDataPath => Path.Combine(LocalAppDataFolder, "CookiesErrorsData.xml");
        public static string DeepCleanErrorsPath => Path.Combine(LocalAppDataFolder, "DeepCleanErrors.txt");
        private static string CleanRecordsPath => Path.Combine(LocalAppDataFolder, "CleanedItems.xml");

        public static string ErrorFileSeparator => "[";
        public static string ErrorFileEndSeparator => "]";

        /// <summary>
        /// The deep-clean record is the separator, "count;size", then the end separator.
        /// </summary>
        private static string[] DeepCleanerRecord
        {
            get
            {
                var text = File.ReadAllText(DeepCleanErrorsPath);
                // "[12;3.4 MB]" gives {"12", "3.4 MB"}. A missing file throws, and so does text
                // shorter than both separators together.
                return text.Substring(ErrorFileSeparator.Length, text.Length - ErrorFileSeparator.Length - ErrorFileEndSeparator.Length).Split(';');
            }
        }

        /// <summary>
        /// Every read reloads and parses the file; a count that is not a number throws.
        /// </summary>
        public static int DeepCleanerErrorCount => Convert.ToInt32(DeepCleanerRecord[0]);
        public static string DeepCleanerSize => DeepCleanerRecord[1];

        public static void DeleteFile(string path)
        {
            try
            {
                File.Delete(path);
            }
            catch (Exception ex)
            {
                Logger.WriteErrorLog(ex.Message);
            }
        }

        public static void WriteLog(string source, string message)
        {
            Logger.WriteErrorLog(source + " " + message);
        }

        #endregion Files

        #region Saved results

        /// <summary>
        /// Saves the table with its schema as XML, encrypted with the shared AES key.
        /// </summary>
        public static void EncryptFile(DataTable table, string path)
        {
            using (var writer = new StringWriter())
            {
                // The schema is written so DecryptFile can restore column types with ReadSchema.
                table.WriteXml(writer, XmlWriteMode.WriteSchema);
                File.WriteAllText(path, CryptoSamoZaComputerId.EncryptStringAes(writer.ToString()));
            }
        }

        /// <summary>
        /// Throws when the file is missing or cannot be decrypted; callers catch.
        /// </summary>
        public static DataSet DecryptFile(string path)
        {
            var dataSet = new DataSet();
            using (var reader = new StringReader(CryptoSamoZaComputerId.DecryptStringAes(File.ReadAllText(path))))
            {
                dataSet.ReadXml(reader, XmlReadMode.ReadSchema);
            }
            return dataSet;
        }

        public static DataTable DecryptedDataTable(string path)
        {
            try
            {
                // Null on any failure, including a data set with no table.
                return DecryptFile(path).Tables[0];
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Sums the named count columns of the first row of a saved summary; an absent or unreadable
        /// file counts 0.
        /// </summary>
        private static int SumColumns(string path, params int[] columnIds)
        {
            try
            {
                var row = DecryptFile(path).Tables[0].Rows[0];
                // Columns are found by their StringTable text. A missing column or an empty or
                // non-numeric cell turns the whole sum into 0, not a partial sum.
                return columnIds.Sum(id => Convert.ToInt32(row[StringTable.Get(id)]));
            }
            catch (Exception)
            {
                return 0;
            }
        }

        public static int LoadRegErrorsFromFile()
        {
            return SumColumns(XmlRegistryErrorsPath, -1082053125);
        }

        public static int LoadFileErrorsFromFile()
        {
            return SumColumns(XmlFileErrorsPath, -1082053898, -1082054015, -1082053994, -1082053974, -1082053959, -1082054068, -1082054051, -1082054030, -1082054137, -1082054119);
        }

        public static int LoadCookiesIssuesFromFile()
        {
            // These three ids are also in the file-error list, so cookie issues are counted within
            // LoadFileErrorsFromFile as well.
            return SumColumns(XmlFileErrorsPath, -1082054030, -1082054137, -1082054119);
        }

        /// <summary>
        /// Each read decrypts both summary files again.
        /// </summary>
        public static int LoadErrors => LoadRegErrorsFromFile() + LoadFileErrorsFromFile();

        public static void ClearAndSaveAsNoRegistryErrors()
        {
            // A file that does not exist is no error; File.Delete ignores it.
            DeleteFile(XmlRegistryErrorsPath);
            DeleteFile(XmlRegistryErrorsDataPath);
        }

        public static void ClearAndSaveAsNoFileErrors()
        {
            DeleteFile(XmlFileErrorsPath);
            DeleteFile(XmlFileErrorsDataPath);
            DeleteFile(XmlCookiesErrorsDataPath);
        }

        #endregion Saved results

        #region Cleaned items record

        internal static List<ZapisOciscenihStavki> LoadCleanRecords()
        {
            lock (RecordLock)
            {
                try
                {
                    // A missing, empty or malformed record loads as an empty list, and the next
                    // save replaces the file.
                    using (var stream = File.OpenRead(CleanRecordsPath))
                        return (List<ZapisOciscenihStavki>)new XmlSerializer(typeof(List<ZapisOciscenihStavki>)).Deserialize(stream);
                }
                catch (Exception)
                {
                    return new List<ZapisOciscenihStavki>();
                }
            }
        }

        internal static void SaveCleanRecords(List<ZapisOciscenihStavki> records)
        {
            lock (RecordLock)
            {
                // File.Create truncates, so the whole list is rewritten. Unlike loading, a failed
                // write throws to the caller.
                using (var stream = File.Create(CleanRecordsPath))
                    new XmlSerializer(typeof(List<ZapisOciscenihStavki>)).Serialize(stream, records);
            }
        }

        public static List<ZapisOciscenihStavki> UbaciZapisOciscenihStavaka(TipOcisceneStavke kind)
        {
            return LoadCleanRecords().Where(s => s.Tip == kind).ToList();
        }

        /// <summary>
        /// Records a cleaned item: a file's full name, or a registry key path with its value name.
        /// </summary>
        public static void OnoStoJePocisceno(TipOcisceneStavke kind, string fullName, string valueName, string data)
        {
            lock (RecordLock)
            {
                var records = LoadCleanRecords();
                // Duplicates are not checked: recording the same item twice adds two entries.
                // Datum is local time, matching the DateTime.Now comparisons.
                records.Add(new ZapisOciscenihStavki { Tip = kind, Punjenje = fullName, ValueName = valueName, Data = data, Datum = DateTime.Now });
                SaveCleanRecords(records);
            }
        }

        /// <summary>
        /// True when the key and value were recorded as cleaned within the last five days.
        /// </summary>
        public static bool IsFixedFiveDaysAgo(TipOcisceneStavke kind, string rootKey, string subKey, string valueName, List<ZapisOciscenihStavki> cleaned)
        {
            var keyPath = rootKey + "\\" + subKey;
            // "HKEY_CURRENT_USER" and "Software\X" give "HKEY_CURRENT_USER\Software\X", compared
            // case-sensitively. A null and an empty value name count as equal.
            return cleaned.Exists(s => s.Tip == kind && s.Punjenje == keyPath && (s.ValueName ?? string.Empty) == (valueName ?? string.Empty) && s.Datum > DateTime.Now.AddDays(-5));
        }

        #endregion Cleaned items record

        #region Registry

        public static bool ParseRegKeyPath(string keyPath, ref string rootKey, ref string subKey)
        {
            var index = keyPath.IndexOf('\\');
            // "HKEY_CURRENT_USER\Software\X" gives root "HKEY_CURRENT_USER" and subkey
            // "Software\X". A path with no backslash, a leading one, or an unknown root returns
            // false and leaves both refs untouched.
            if (index <= 0 || !RootKeys.ContainsKey(keyPath.Substring(0, index)))
                return false;
            rootKey = keyPath.Substring(0, index);
            subKey = keyPath.Substring(index + 1);
            return true;
        }

        public static bool RegKeyExists(string keyPath)
        {
            string rootKey = null, subKey = null;
            if (!ParseRegKeyPath(keyPath, ref rootKey, ref subKey))
                return false;
            // OpenSubKey opens read-only and gives null for a missing key.
            using (var key = RootKeys[rootKey].OpenSubKey(subKey))
                return key != null;
        }

        public static bool ValueNameExists(string keyPath, string valueName)
        {
            string rootKey = null, subKey = null;
            return ParseRegKeyPath(keyPath, ref rootKey, ref subKey) && ValueNameExists(rootKey, subKey, valueName);
        }

        public static bool ValueNameExists(string rootKey, string subKey, string valueName)
        {
            // rootKey must be a RootKeys name, or the lookup throws. A null or empty valueName
            // reads the key's default value.
            using (var key = RootKeys[rootKey].OpenSubKey(subKey))
                return key != null && key.GetValue(valueName) != null;
        }

        /// <summary>
        /// An entry of the ignore list ends with the ignored path (it may start with a type label).
        /// </summary>
        public static bool IsOnIgnoreList(string keyPath, List<string> ignoreList)
        {
            // Suffix match: keyPath "Software\X" matches an entry "Registry:
            // HKEY_CURRENT_USER\Software\X". A short keyPath matches every entry that ends with
            // it.
            return ignoreList != null && ignoreList.Exists(entry => entry.EndsWith(keyPath, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>
        /// Takes a command line as stored in the registry: environment variables are expanded, a
        /// quoted path or the part before " /" or " -" is checked. Ignored paths, and with
        /// skipRemovable paths on removable drives, count as existing.
        /// </summary>
        public static bool FileExists(string path, List<string> ignoreList, bool skipRemovable)
        {
            if (IsOnIgnoreList(path, ignoreList))
                return true;
            var file = Environment.ExpandEnvironmentVariables(path).Trim();
            // "\"C:\Program Files\A\a.exe\" /s" becomes C:\Program Files\A\a.exe. An opening quote
            // with no closing one is left in place.
            if (file.StartsWith("\"") && file.IndexOf('"', 1) > 0)
                file = file.Substring(1, file.IndexOf('"', 1) - 1);
            try
            {
                // When the drive cannot be queried, the normal existence check decides.
                if (skipRemovable && Path.IsPathRooted(file) && new DriveInfo(Path.GetPathRoot(file)).DriveType == DriveType.Removable)
                    return true;
            }
            catch (Exception)
            {
            }
            // The second check strips switches from unquoted lines: "C:\App\a.exe /s" checks
            // C:\App\a.exe.
            return File.Exists(file) || File.Exists(file.Split(new[] { " /", " -" }, StringSplitOptions.None)[0]);
        }

        #endregion Registry

        #region System

        public static bool Is64BitOS => Environment.Is64BitOperatingSystem;
        /// <summary>
        /// Major version 5 covers every NT 5.x release, not only one.
        /// </summary>
        public static bool IsXp => Environment.OSVersion.Platform == PlatformID.Win32NT && Environment.OSVersion.Version.Major == 5;
        public static bool IsWin8 => Environment.OSVersion.Platform == PlatformID.Win32NT && Environment.OSVersion.Version >= new Version(6, 2);
        public static string VersionString => typeof(Mutual).Assembly.GetName().Version.ToString();

        public static string MyCultureInfo()
        {
            return CultureInfo.CurrentUICulture.Name;
        }

        /// <summary>
        /// Fills the hardware ids in Global on first use and returns them xor-coded as hex.
        /// </summary>
        public static string ComputerId
        {
            get
            {
                // Only Cpu is tested. Wmi returns an empty string rather than null, so the four
                // ids are read once per process even when empty.
                if (Global.Cpu == null)
                {
                    Global.Cpu = Wmi("Win32_Processor", "ProcessorId");
                    Global.Bios = Wmi("Win32_BIOS", "SerialNumber");
                    Global.Board = Wmi("Win32_BaseBoard", "SerialNumber");
                    Global.Disk = Wmi("Win32_DiskDrive", "SerialNumber");
                }
                var coded = new CryptoSamoZaComputerId(LabelSetup.LabelId).Xor(Global.Cpu + Global.Bios + Global.Board + Global.Disk);
                // Each character becomes two hex digits of its ASCII code, so "AB" gives "4142".
                // Characters above 127 become '?', which is "3F".
                return BitConverter.ToString(Encoding.ASCII.GetBytes(coded)).Replace("-", string.Empty);
            }
        }

        private static string Wmi(string className, string property)
        {
            try
            {
                // The first instance with a value wins; with several disks only the first listed
                // serial counts. A WMI failure gives an empty string.
                foreach (ManagementBaseObject item in new ManagementObjectSearcher("SELECT " + property + " FROM " + className).Get())
                    if (item[property] != null)
                        return item[property].ToString().Trim();
            }
            catch (Exception ex)
            {
                Logger.WriteErrorLog(ex.Message);
            }
            return string.Empty;
        }

        #endregion System

        #region Formatting

        public static string StrFormatByteSize(long size)
        {
            string[] units = { "bytes", "KB", "MB", "GB", "TB" };
            double value = size;
            var unit = 0;
            // 1536 gives "1.5 KB" and 500 gives "500 bytes". Values past TB stay in TB, and
            // Math.Abs lets negative sizes scale too.
            while (Math.Abs(value) >= 1024 && unit < units.Length - 1)
            {
                value /= 1024;
                unit++;
            }
            return string.Format("{0:0.##} {1}", value, units[unit]);
        }

        public static DateTime UnixTimeStampToDateTime(double unixTimeStamp)
        {
            // Seconds since the Unix epoch in UTC, converted to local time; 0 gives the epoch as
            // local time.
            return new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc).AddSeconds(unixTimeStamp).ToLocalTime();
        }

        public static string ConvertToFormat(DateTime date)
        {
            // The layout depends on the current culture.
            return date.ToShortDateString();
        }

        #endregion Formatting

        #region Scheduled tasks

        /// <summary>
        /// Registers or removes one task of the Windows Task Scheduler. The scheduler exists only on
        /// Windows: elsewhere the library fails in its type initializer and a finalizer would then
        /// end the process, so nothing is scheduled there.
        /// </summary>
        private static void SetTask(string name, bool enabled, Func<Trigger> trigger, string exePath, string arguments)
        {
            if (Environment.OSVersion.Platform != PlatformID.Win32NT)
                return;
            try
            {
                // Each task name starts with the label name, for adding and deleting alike. With
                // false, deleting a task that does not exist raises nothing.
                if (enabled)
                    TaskService.Instance.AddTask(LabelSetup.LabelName + " " + name, trigger(), new ExecAction(exePath, arguments, null));
                else
                    TaskService.Instance.RootFolder.DeleteTask(LabelSetup.LabelName + " " + name, false);
            }
            catch (Exception ex)
            {
                Logger.WriteErrorLog(ex.Message);
            }
        }

        public static void EnableDisableOnStartup(bool enable, string exePath)
        {
            SetTask("Startup", enable, () => new LogonTrigger(), exePath, null);
        }

        public static void SchedulePopup(string exePath, DateTime time, bool show, bool registered)
        {
            // The popup exists only while unregistered; a call with registered true removes it.
            SetTask("Popup", show && !registered, () => new DailyTrigger { StartBoundary = time }, exePath, null);
        }

        public static void SchedulePopupFourHoursBefore(string exePath, DateTime time, bool show, bool registered)
        {
            // A time of 14:00 gives a daily trigger at 10:00; "Popup After" would give 18:00.
            SetTask("Popup Before", show && !registered, () => new DailyTrigger { StartBoundary = time.AddHours(-4) }, exePath, null);
        }

        public static void SchedulePopupFourHoursAfter(string exePath, DateTime time, bool show, bool registered)
        {
            SetTask("Popup After", show && !registered, () => new DailyTrigger { StartBoundary = time.AddHours(4) }, exePath, null);
        }

        public static void ScheduleTrialOffer(string exePath, DateTime trialOffer, DateTime installDate, bool registered)
        {
            // Only an offer date later than the install date schedules a task; otherwise the task
            // is removed.
            SetTask("Trial Offer", !registered && trialOffer > installDate, () => new TimeTrigger(trialOffer), exePath, null);
        }

        public static void DiscountTask(DateTime discountDate, DateTime installDate, bool registered)
        {
            SetTask("Discount", !registered && discountDate > installDate, () => new TimeTrigger(discountDate), Application.ExecutablePath, null);
        }

        public static void CreatePushPopupTask(DateTime time, string guid, string image, string link)
        {
            // Each value is wrapped in quotes so a space keeps it one argument. The guid alone
            // names the task after the label prefix.
            SetTask(guid, true, () => new TimeTrigger(time), Application.ExecutablePath, "\"" + image + "\" \"" + link + "\"");
        }

        #endregion Scheduled tasks
    }
}
