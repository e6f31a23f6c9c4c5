/*
 * Recursively walks one current-user registry branch and checks the subkeys whose name matches
 * either of two table strings. For each such subkey, the default value is treated as a file path
 * and reported through invalidKey when it is non-empty and Mutual.FileExists rejects it. Scan
 * opens the root and hands it to ScanSubKeys, which recurses into every other non-empty subkey
 * name, so the depth of the walk follows the registry tree. Each visited key is announced through
 * keyFound, and matched keys are recorded in the shared SeenKeys list while that list is small.
 * Failures are logged and written to the console rather than thrown.
 */
using Microsoft.Win32;
using Setup;
using System;
using System.Diagnostics;
using System.Threading;

/// <summary>
/// Walks a current-user branch recursively, checking the default value of subkeys with two specific
/// names against the file system. Its listeners are those of AppState.
/// </summary>
public sealed class CurrentUserRunScanner : AppState
{
    public override string GetDisplayName()
    {
        return StringResources.CurrentUserRunScannerName();
    }

    public override string GetDescription()
    {
        return StringTable.Get(-1082044130);
    }

    public override void Scan()
    {
        try
        {
            // The root key is disposed by the using block; subkeys opened during recursion are
            // closed once checked.
            using (RegistryKey registryKey = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(StringTable.Get(-1082044109)))
            {
                // A missing branch yields null, and the scan then does nothing, not even logging
                // its start line.
                if (registryKey != null)
                {
                    GetMainForm().LogLine(StringTable.Get(-1082044212));
                    ScanSubKeys(registryKey);
                }
            }
        }
        catch (System.Security.SecurityException ex)
        {
            Logger.WriteErrorLog(string.Format(StringTable.Get(-1082044172), ex.Message), 0);
            Console.WriteLine(ex.Message);
        }
        catch (Exception ex)
        {
            Logger.WriteErrorLog(string.Format(StringTable.Get(-1082044172), ex.Message), 0);
            Console.WriteLine(ex.Message);
        }
    }

    private void ScanSubKeys(RegistryKey key)
    {
        try
        {
            string[] subKeyNames = key.GetSubKeyNames();
            foreach (string subKeyName in subKeyNames)
            {
                try
                {
                    // CompareTo uses a culture-sensitive comparison, so a match here means equal
                    // under the current culture; matching subkeys are checked but never descended
                    // into.
                    if (subKeyName.CompareTo(StringTable.Get(-1082044283)) == 0 || subKeyName.CompareTo(StringTable.Get(-1082044268)) == 0)
                    {
                        RegistryKey registryKey = key.OpenSubKey(subKeyName);
                        if (registryKey != null)
                        {
                            string keyName = registryKey.ToString();
                            // The check runs before the add, so the list can reach 101 entries: at
                            // Count 100 one more is added, and at 101 none is.
                            if (SeenKeys.Count <= 100)
                            {
                                SeenKeys.Add(keyName);
                            }
                            keyFound(keyName);
                            string defaultValue = registryKey.GetValue(string.Empty) as string;
                            // A missing or empty default value is never reported; only a non-empty
                            // path that the file check rejects, given the ignore list and the
                            // removable-drive setting, triggers invalidKey.
                            if (!string.IsNullOrEmpty(defaultValue) && !Mutual.FileExists(defaultValue, GetIgnoreList(), GetSkipRemovable()))
                            {
                                invalidKey(StringResources.InvalidStartupEntryName(), registryKey.Name, StringTable.Get(-1082044252), BrowserKind.System);
                            }
                            registryKey.Close();
                        }
                    }
                    else if (!string.IsNullOrEmpty(subKeyName))
                    {
                        RegistryKey childKey = key.OpenSubKey(subKeyName);
                        if (childKey != null)
                        {
                            keyFound(childKey.ToString());
                            // Recursion happens before Close, so every ancestor key stays open
                            // while its descendants are walked.
                            ScanSubKeys(childKey);
                            childKey.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Caught per subkey, so one unreadable child is logged and the loop continues
                    // with its siblings.
                    Logger.WriteErrorLog(string.Format(StringTable.Get(-1082044172), ex.Message), 0);
                    Console.WriteLine(ex.Message);
                }
            }
        }
        catch (Exception ex)
        {
            // Reached when GetSubKeyNames itself fails, in which case the whole level is skipped.
            Logger.WriteErrorLog(string.Format(StringTable.Get(-1082044172), ex.Message), 0);
            Console.WriteLine(ex.Message);
        }
    }
}
