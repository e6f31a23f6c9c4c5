using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using Microsoft.Win32;

namespace RALNEZO
{
    /// <summary>
    /// Shell, registry and restore point helpers shared by the cleaners.
    /// </summary>
    public static class Win32
    {
        [DllImport("srclient.dll", EntryPoint = "SRRemoveRestorePoint", SetLastError = true)]
        public static extern int RemoveRestorePoint(uint sequenceNumber);

        public static string GetSerializedFileName(Type scannerType)
        {
            return Path.Combine(Setup.Mutual.LocalAppDataFolder, scannerType.Name + ".xml");
        }

        public static Shell32.Folder GetRecycleBin()
        {
            var shell32Type = Type.GetTypeFromProgID("Shell.Application");
            var shell32Obj = Activator.CreateInstance(shell32Type);
            // Shell special folder 10 is the Recycle Bin namespace. The Shell.Application instance
            // is created late-bound through its ProgID.
            return (Shell32.Folder)shell32Type.InvokeMember("NameSpace", System.Reflection.BindingFlags.InvokeMethod, null, shell32Obj, new object[] { 10 });
        }

        /// <summary>
        /// Reads the target's local path from the shell link file itself (the LinkInfo block of the
        /// .lnk format), so no COM is needed. Links without a local path count as existing.
        /// </summary>
        public static bool DoesShortcutTargetExist(string shortcutFileName)
        {
            using (var reader = new BinaryReader(File.OpenRead(shortcutFileName)))
            {
                var stream = reader.BaseStream;
                stream.Position = 0x14;
                var linkFlags = reader.ReadInt32();
                stream.Position = 0x4C;
                if ((linkFlags & 1) != 0)
                    stream.Position = 0x4E + reader.ReadUInt16();
                if ((linkFlags & 2) == 0)
                    return true;
                var linkInfo = stream.Position;
                stream.Position = linkInfo + 8;
                if ((reader.ReadInt32() & 1) == 0)
                    return true;
                stream.Position = linkInfo + 16;
                stream.Position = linkInfo + reader.ReadInt32();
                var path = new List<byte>();
                for (var b = reader.ReadByte(); b != 0; b = reader.ReadByte())
                    path.Add(b);
                var target = Encoding.Default.GetString(path.ToArray());
                return File.Exists(target) || Directory.Exists(target);
            }
        }

        public static RegistryKey OpenRegKey(RegistryHive hive, string key, bool writable)
        {
            return RegistryKey.OpenBaseKey(hive, RegistryView.Default).OpenSubKey(key, writable);
        }

        public static RegistryKey CreateRegKey(RegistryHive hive, string key)
        {
            return RegistryKey.OpenBaseKey(hive, RegistryView.Default).CreateSubKey(key);
        }

        /// <summary>
        /// Startup entries live only under these two hives.
        /// </summary>
        public static string HiveToShortString(RegistryHive hive)
        {
            return hive == RegistryHive.LocalMachine ? "HKLM" : "HKCU";
        }

        public static RegistryHive ShortStringToHive(string hive)
        {
            return hive == "HKLM" ? RegistryHive.LocalMachine : RegistryHive.CurrentUser;
        }
    }

    /// <summary>
    /// Registry view flags OR'ed into the samDesired access mask.
    /// </summary>
    public enum RegSAM
    {
        WOW64_64Key = 0x0100
    }

    /// <summary>
    /// The flags are combined with bitwise OR, so each value must be a distinct bit.
    /// </summary>
    [Flags]
    public enum EmptyRecycleFlags : uint
    {
        SHERB_NOCONFIRMATION = 0x00000001,
        SHERB_NOPROGRESSUI = 0x00000002,
        SHERB_NOSOUND = 0x00000004
    }
}

/// <summary>
/// Options of advapi32 RegOpenKeyEx, passed through as an int.
/// </summary>
public enum RegOpenOptions
{
}

/// <summary>
/// Creates a system restore point through srclient's SRSetRestorePointW: Begin opens the change
/// and gives its sequence number, End closes it.
/// </summary>
public static class RestoreService
{
    private const int BeginSystemChange = 100;
    private const int EndSystemChange = 101;
    private const int ModifySettings = 12;

    [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Unicode)]
    private struct RestorePointInfo
    {
        public int EventType;
        public int RestorePointType;
        public long SequenceNumber;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
        public string Description;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    private struct StateMgrStatus
    {
        public int Status;
        public long SequenceNumber;
    }

    [DllImport("srclient.dll", CharSet = CharSet.Unicode)]
    private static extern bool SRSetRestorePointW(ref RestorePointInfo info, out StateMgrStatus status);

    public static void BeginRestorePoint(string description, out long sequenceNumber)
    {
        sequenceNumber = SetRestorePoint(BeginSystemChange, description, 0);
    }

    public static void EndRestorePoint(long sequenceNumber)
    {
        SetRestorePoint(EndSystemChange, null, sequenceNumber);
    }

    /// <summary>
    /// A refused call throws, so the caller does not wait for a point that was never made.
    /// </summary>
    private static long SetRestorePoint(int eventType, string description, long sequenceNumber)
    {
        var info = new RestorePointInfo { EventType = eventType, RestorePointType = ModifySettings, SequenceNumber = sequenceNumber, Description = description };
        StateMgrStatus status;
        if (!SRSetRestorePointW(ref info, out status))
            throw new Win32Exception(status.Status);
        return status.SequenceNumber;
    }
}
