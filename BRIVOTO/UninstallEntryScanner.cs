/*
 * Looks for empty registry keys, meaning subkeys with no values and no subkeys, under one location
 * in both the local-machine and current-user hives, plus a second location on 64-bit systems. Scan
 * opens each location and passes it to ScanUninstallKey. ScanUninstallKey skips a fixed set of
 * names and asks IsEmptyKey about every other subkey; empty ones are reported through
 * invalidUninstall with an empty path. IsEmptyKey also announces each key through nameFound and
 * records it in SeenKeys. Listener fields are updated with the same lock-free compare-and-swap
 * pattern used by the other scanners.
 */
using Microsoft.Win32;
using Setup;
using System;
using System.Diagnostics;
using System.Threading;

public sealed class UninstallEntryScanner : AppState
{
    public delegate void NameFoundHandler(string Value);

    public delegate bool InvalidUninstallHandler(string Name, string KeyName, string Path, BrowserKind FixStatus);

    [field: DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private NameFoundHandler nameFound;

    [field: DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private InvalidUninstallHandler invalidUninstall;

    public UninstallEntryScanner()
    {
    }

    /// <summary>
    /// Compare-and-swap loop that retries until the combined delegate replaces the exact snapshot
    /// it was built from.
    /// </summary>
    public void AddNameFoundListener(NameFoundHandler handler)
    {
        NameFoundHandler current = this.nameFound;
        NameFoundHandler previous;
        do
        {
            previous = current;
            NameFoundHandler combined = (NameFoundHandler)Delegate.Combine(previous, handler);
            current = Interlocked.CompareExchange(ref this.nameFound, combined, previous);
        }
        while ((object)current != previous);
    }

    public void RemoveNameFoundListener(NameFoundHandler handler)
    {
        NameFoundHandler current = this.nameFound;
        NameFoundHandler previous;
        do
        {
            previous = current;
            NameFoundHandler remaining = (NameFoundHandler)Delegate.Remove(previous, handler);
            current = Interlocked.CompareExchange(ref this.nameFound, remaining, previous);
        }
        while ((object)current != previous);
    }

    public void AddInvalidUninstallListener(InvalidUninstallHandler handler)
    {
        InvalidUninstallHandler current = this.invalidUninstall;
        InvalidUninstallHandler previous;
        do
        {
            previous = current;
            InvalidUninstallHandler combined = (InvalidUninstallHandler)Delegate.Combine(previous, handler);
            current = Interlocked.CompareExchange(ref this.invalidUninstall, combined, previous);
        }
        while ((object)current != previous);
    }

    public void RemoveInvalidUninstallListener(InvalidUninstallHandler handler)
    {
        InvalidUninstallHandler current = this.invalidUninstall;
        InvalidUninstallHandler previous;
        do
        {
            previous = current;
            InvalidUninstallHandler remaining = (InvalidUninstallHandler)Delegate.Remove(previous, handler);
            current = Interlocked.CompareExchange(ref this.invalidUninstall, remaining, previous);
        }
        while ((object)current != previous);
    }

    public override string GetDisplayName()
    {
        return StringResources.UninstallScannerName();
    }

    public override string GetDescription()
    {
        return StringTable.Get(-1082034473);
    }

    public override void Scan()
    {
        try
        {
            // The opened key is not wrapped in a using block because ScanUninstallKey closes it
            // itself; a null from a missing key is ignored there.
            ScanUninstallKey(Microsoft.Win32.Registry.LocalMachine.OpenSubKey(StringTable.Get(-1082034446)));
            ScanUninstallKey(Microsoft.Win32.Registry.CurrentUser.OpenSubKey(StringTable.Get(-1082034446)));
            // The second location is opened only when Mutual.Is64BitOS is true.
            if (Mutual.Is64BitOS)
            {
                ScanUninstallKey(Microsoft.Win32.Registry.LocalMachine.OpenSubKey(StringTable.Get(-1082034435)));
                ScanUninstallKey(Microsoft.Win32.Registry.CurrentUser.OpenSubKey(StringTable.Get(-1082034435)));
            }
        }
        catch (System.Security.SecurityException ex)
        {
            // An exception from one location stops the remaining ones, since all four calls share
            // this try block.
            Logger.WriteErrorLog(string.Format(StringTable.Get(-1082034536), ex.Message), 0);
            Console.WriteLine(ex.Message);
        }
        catch (Exception ex)
        {
            Logger.WriteErrorLog(string.Format(StringTable.Get(-1082034536), ex.Message), 0);
            Console.WriteLine(ex.Message);
        }
    }

    private void ScanUninstallKey(RegistryKey key)
    {
        if (key == null)
        {
            return;
        }
        GetMainForm().LogLine(StringTable.Get(-1082033567) + key.Name + StringTable.Get(-1082034509));
        try
        {
            string[] subKeyNames = key.GetSubKeyNames();
            foreach (string subKeyName in subKeyNames)
            {
                // Exact, case-sensitive matches are skipped, including one name built by
                // formatting LabelSetup.LabelNameNoSpace into a pattern from the table.
                if (subKeyName == StringTable.Get(-1082034606) || subKeyName == StringTable.Get(-1082034590) || subKeyName == StringTable.Get(-1082034579) || subKeyName == StringTable.Get(-1082034561) || subKeyName == StringTable.Get(-1082033349) || subKeyName == StringTable.Get(-1082034674) || subKeyName == StringTable.Get(-1082034653) || subKeyName == string.Format(StringTable.Get(-1082034633), Setup.LabelSetup.LabelNameNoSpace))
                {
                    continue;
                }
                // Opened read-only; counting its values and subkeys needs no write access.
                using (RegistryKey subKey = key.OpenSubKey(subKeyName))
                {
                    // IsEmptyKey returns false for a null subKey, so a subkey that cannot be
                    // opened is never reported.
                    if (IsEmptyKey(subKey))
                    {
                        // The reported name joins the parent name, a separator from the table and
                        // the subkey name; the path is empty because there is no file to check.
                        invalidUninstall(StringResources.InvalidUninstallEntryName(), key.Name + StringTable.Get(-1082037819) + subKeyName, string.Empty, BrowserKind.System);
                    }
                }
            }
        }
        finally
        {
            // Closes the parent passed in, even when a subkey fails, so callers must not reuse it;
            // each opened subkey is closed after its check.
            key.Close();
        }
    }

    private bool IsEmptyKey(RegistryKey key)
    {
        if (key == null)
        {
            return false;
        }
        string keyName = key.ToString();
        // Same cap as the other scanners: adds happen only while Count is at most 100, so the list
        // can reach 101 entries.
        if (SeenKeys.Count <= 100)
        {
            SeenKeys.Add(keyName);
        }
        nameFound(keyName);
        int valueCount = key.ValueCount;
        int subKeyCount = key.SubKeyCount;
        // If ValueCount is 0 but a default value can still be read, the key counts as holding one
        // value. For example, ValueCount 0 with a default present and no subkeys gives valueCount
        // 1 and a result of false, so the key is not treated as empty.
        if (key.ValueCount == 0 && key.GetValue(string.Empty) != null)
        {
            valueCount = 1;
        }
        return valueCount == 0 && subKeyCount == 0;
    }
}
