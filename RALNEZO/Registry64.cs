/*
 * Holds the two predefined hive handles and a shared RegKey64 for each. It also offers helpers
 * that take a path such as "HKLM\Software\X", split it and read or write one value through the
 * 64-bit view.
 */
using System;

namespace RALNEZO
{
    public static class RegHive
    {
        public static UIntPtr HKEY_LOCAL_MACHINE = new UIntPtr(0x80000002u);
        public static UIntPtr HKEY_CURRENT_USER = new UIntPtr(0x80000001u);
    }

    public static class Registry64
    {
        /// <summary>
        /// Shared across callers. Calling OpenSubKey on one of these turns that shared object into
        /// the opened key until Close is called.
        /// </summary>
        public static RegKey64 LocalMachine = RegKey64.Create(RegHive.HKEY_LOCAL_MACHINE);
        public static RegKey64 CurrentUser = RegKey64.Create(RegHive.HKEY_CURRENT_USER);

        public static object GetValue(string fullKeyName, string valueName)
        {
            UIntPtr hive;
            string key;
            ParseKeyName(fullKeyName, out hive, out key);
            return RegKey64.GetValue(hive, key, RegSAM.WOW64_64Key, valueName);
        }

        public static void SetValue(string fullKeyName, string valueName, object value, Microsoft.Win32.RegistryValueKind type)
        {
            UIntPtr hive;
            string key;
            ParseKeyName(fullKeyName, out hive, out key);
            RegKey64.SetValue(hive, key, RegSAM.WOW64_64Key, valueName, type, value);
        }

        /// <summary>
        /// The text before the first backslash picks the hive. Any name other than "HKLM" or
        /// "HKCU", including "HKEY_LOCAL_MACHINE", falls back to the current user. A path with no
        /// backslash makes IndexOf return -1, and Substring then throws.
        /// </summary>
        private static void ParseKeyName(string fullKeyName, out UIntPtr hive, out string key)
        {
            var index = fullKeyName.IndexOf('\\');
            var hiveName = fullKeyName.Substring(0, index);
            key = fullKeyName.Substring(index + 1);
            switch (hiveName)
            {
                case "HKLM":
                    hive = RegHive.HKEY_LOCAL_MACHINE;
                    break;
                case "HKCU":
                    hive = RegHive.HKEY_CURRENT_USER;
                    break;
                default:
                    hive = RegHive.HKEY_CURRENT_USER;
                    break;
            }
        }
    }

}
