/*
 * Reads the values of two local-machine registry keys whose paths come from the string table, and
 * flags each value whose target cannot be found on disk. Scan opens each key in turn and passes it
 * to ScanRunKey. ScanRunKey announces every value's data through valueFound, records it in
 * SeenKeys while that list is small, and asks TargetExists whether the entry still points at
 * something that exists. Entries that fail are reported through invalidEntry with the value name
 * as the path. Listeners for both events are kept in private delegate fields, which the Add and
 * Remove methods update atomically.
 */
using Microsoft.Win32;
using Setup;
using System;
using System.Diagnostics;
using System.IO;
using System.Threading;

public sealed class LocalMachineRunScanner : AppState
{
    public delegate void ValueFoundHandler(string Value);

    public delegate bool InvalidEntryHandler(string Name, string KeyName, string Path, BrowserKind FixStatus);

    [field: DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private ValueFoundHandler valueFound;

    [field: DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private InvalidEntryHandler invalidEntry;

    public LocalMachineRunScanner()
    {
    }

    /// <summary>
    /// Lock-free subscribe: it builds a combined delegate from a snapshot and swaps it in only if
    /// the field still holds that snapshot. If another thread changed the field meanwhile,
    /// CompareExchange returns the newer value and the loop retries with it.
    /// </summary>
    public void AddValueFoundListener(ValueFoundHandler handler)
    {
        ValueFoundHandler current = this.valueFound;
        ValueFoundHandler previous;
        do
        {
            previous = current;
            ValueFoundHandler combined = (ValueFoundHandler)Delegate.Combine(previous, handler);
            current = Interlocked.CompareExchange(ref this.valueFound, combined, previous);
        }
        while ((object)current != previous);
    }

    /// <summary>
    /// Same retry loop as the add. Removing a handler that is not subscribed leaves the list
    /// unchanged, and removing the last one sets the field to null.
    /// </summary>
    public void RemoveValueFoundListener(ValueFoundHandler handler)
    {
        ValueFoundHandler current = this.valueFound;
        ValueFoundHandler previous;
        do
        {
            previous = current;
            ValueFoundHandler remaining = (ValueFoundHandler)Delegate.Remove(previous, handler);
            current = Interlocked.CompareExchange(ref this.valueFound, remaining, previous);
        }
        while ((object)current != previous);
    }

    /// <summary>
    /// Uses the same compare-and-swap retry as AddValueFoundListener, applied to the invalid-entry
    /// field.
    /// </summary>
    public void AddInvalidEntryListener(InvalidEntryHandler handler)
    {
        InvalidEntryHandler current = this.invalidEntry;
        InvalidEntryHandler previous;
        do
        {
            previous = current;
            InvalidEntryHandler combined = (InvalidEntryHandler)Delegate.Combine(previous, handler);
            current = Interlocked.CompareExchange(ref this.invalidEntry, combined, previous);
        }
        while ((object)current != previous);
    }

    public void RemoveInvalidEntryListener(InvalidEntryHandler handler)
    {
        InvalidEntryHandler current = this.invalidEntry;
        InvalidEntryHandler previous;
        do
        {
            previous = current;
            InvalidEntryHandler remaining = (InvalidEntryHandler)Delegate.Remove(previous, handler);
            current = Interlocked.CompareExchange(ref this.invalidEntry, remaining, previous);
        }
        while ((object)current != previous);
    }

    public override string GetDisplayName()
    {
        return StringResources.LocalMachineRunScannerName();
    }

    public override string GetDescription()
    {
        return StringTable.Get(-1082043919);
    }

    public override void Scan()
    {
        try
        {
            // OpenSubKey returns null for an absent key; ScanRunKey returns early on null, and a
            // using block skips disposal of null, so a missing key is simply passed over.
            using (RegistryKey registryKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(StringTable.Get(-1082044018)))
            {
                ScanRunKey(registryKey);
            }
            // The second key is reached only if the first scan throws nothing, because both share
            // one try block.
            using (RegistryKey registryKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(StringTable.Get(-1082043979)))
            {
                ScanRunKey(registryKey);
            }
        }
        catch (System.Security.SecurityException ex)
        {
            Logger.WriteErrorLog(string.Format(StringTable.Get(-1082044065), ex.Message), 0);
        }
        catch (Exception ex)
        {
            Logger.WriteErrorLog(string.Format(StringTable.Get(-1082044065), ex.Message), 0);
        }
    }

    private void ScanRunKey(RegistryKey key)
    {
        if (key == null)
        {
            return;
        }
        GetMainForm().LogLine(StringTable.Get(-1082044048) + key.Name);
        string[] valueNames = key.GetValueNames();
        foreach (string valueName in valueNames)
        {
            // Data that is not a string, such as a binary or numeric value, becomes null through
            // the as cast.
            string valueData = key.GetValue(valueName) as string;
            // Same cap as the other scanners: adds happen only while Count is at most 100.
            if (SeenKeys.Count <= 100)
            {
                SeenKeys.Add(valueData);
            }
            valueFound(valueData);
            if (!TargetExists(valueName, valueData))
            {
                // The key's full name and the value name are reported, not the data, so a handler
                // can locate the exact value.
                invalidEntry(StringResources.InvalidStartupEntryName(), key.ToString(), valueName, BrowserKind.System);
            }
        }
    }

    /// <summary>
    /// Returns false only when all three probes fail, and a value with an empty name or empty data
    /// counts as existing and is never flagged. For example, name app with data C:\Tools probes
    /// C:\Tools, then app, then C:\Tools\app.
    /// </summary>
    private bool TargetExists(string KeyName, string Path)
    {
        if (string.IsNullOrEmpty(KeyName) || string.IsNullOrEmpty(Path))
        {
            return true;
        }
        if (Mutual.FileExists(Path, GetIgnoreList(), GetSkipRemovable()))
        {
            return true;
        }
        if (Mutual.FileExists(KeyName, GetIgnoreList(), GetSkipRemovable()))
        {
            return true;
        }
        if (Mutual.FileExists(System.IO.Path.Combine(Path, KeyName), GetIgnoreList(), GetSkipRemovable()))
        {
            return true;
        }
        return false;
    }
}
