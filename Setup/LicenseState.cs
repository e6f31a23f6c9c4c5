using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Microsoft.Win32;

/// <summary>
/// The program's settings and licence state, stored under HKEY_CURRENT_USER\SOFTWARE\company\label.
/// Named and obfuscated members that stand for the same setting share one stored value.
/// </summary>
public static class LicenseState
{
    internal static readonly string SubKeyName = string.Format(@"SOFTWARE\{0}\{1}", Setup.LabelSetup.CompanyName, Setup.LabelSetup.LabelName);
    /// <summary>
    /// The full path with its hive is for the static GetValue reads. Write opens SubKeyName under
    /// CurrentUser, so both address the same key.
    /// </summary>
    internal static readonly string KeyName = @"HKEY_CURRENT_USER\" + SubKeyName;

    // Written through an opened key: closing it saves the value at once (Mono's static
    // Registry.SetValue saves it seconds later), so a process killed right after keeps it.
    internal static void Write(string name, object value, RegistryValueKind kind)
    {
        // CreateSubKey opens or creates the key, so the first write also creates it.
        using (var key = Registry.CurrentUser.CreateSubKey(SubKeyName))
            key.SetValue(name, value, kind);
    }

    private static bool Flag(string name, bool defaultValue = true)
    {
        // A missing key or value gives the default, which is true unless stated. Any nonzero
        // number reads as true. A non-numeric string makes Convert.ToInt32 throw.
        return Convert.ToInt32(Registry.GetValue(KeyName, name, null) ?? (defaultValue ? 1 : 0)) != 0;
    }

    private static void SetFlag(string name, bool value)
    {
        Write(name, value ? 1 : 0, RegistryValueKind.DWord);
    }

    private static DateTime Date(string name)
    {
        // A missing value gives tick 0, which is DateTime.MinValue.
        return new DateTime(Convert.ToInt64(Registry.GetValue(KeyName, name, null) ?? 0L));
    }

    private static void SetDate(string name, DateTime value)
    {
        // Ticks keep full precision but drop DateTimeKind, so a value read back is Unspecified.
        Write(name, value.Ticks, RegistryValueKind.QWord);
    }

    #region Licence and dates

    /// <summary>
    /// Registration defaults to false. The three named checks below all read this one value.
    /// </summary>
    public static bool aun() { return Flag("Registered", false); }
    public static void aun(bool value) { SetFlag("Registered", value); }
    public static bool IsRegistered() { return aun(); }
    public static bool IsLicensed() { return aun(); }
    public static bool IsActivated() { return aun(); }

    public static bool auz() { return Flag("FirstRun"); }
    public static void auz(bool value) { SetFlag("FirstRun", value); }

    /// <summary>
    /// atp is overloaded: a DateTime sets InstallDate, a bool sets Splash, and a string appends to
    /// IgnoreList.
    /// </summary>
    public static void atp(DateTime value) { SetDate("InstallDate", value); }
    public static DateTime GetInstallDate() { return Date("InstallDate"); }
    public static void atu(DateTime value) { SetDate("TrialOffer", value); }
    public static DateTime GetTrialOffer() { return Date("TrialOffer"); }
    public static DateTime GetDiscountDate() { return Date("DiscountDate"); }
    public static void atq(DateTime value) { SetDate("LastScanDate", value); }
    public static DateTime GetLastScanDate() { return Date("LastScanDate"); }
    public static DateTime GetUpdatePromptDate() { return Date("UpdatePromptDate"); }
    public static void SetUpdatePromptDate(DateTime value) { SetDate("UpdatePromptDate", value); }

    #endregion

    #region Options

    public static void atp(bool value) { SetFlag("Splash", value); }
    public static bool SplashEnabled() { return Flag("Splash"); }
    public static void ava(bool value) { SetFlag("ExitOnClose", value); }
    public static bool RunAtStartup() { return Flag("RunAtStartup"); }
    public static void RunAtStartup(bool value) { SetFlag("RunAtStartup", value); }
    /// <summary>
    /// ExitOnClose defaults to false, unlike the other options.
    /// </summary>
    public static bool ExitOnClose() { return Flag("ExitOnClose", false); }
    public static bool aux() { return Flag("Sound"); }
    public static void aux(bool value) { SetFlag("Sound", value); }
    public static bool auw() { return Flag("SkipRemovable"); }

    public static List<string> dbu()
    {
        // A missing value gives an empty list. A stored value of a kind other than multi-string
        // makes the cast throw.
        return new List<string>((string[])Registry.GetValue(KeyName, "IgnoreList", null) ?? new string[0]);
    }

    public static void dbu(List<string> value)
    {
        // Writes the whole list, replacing the stored one.
        Write("IgnoreList", value.ToArray(), RegistryValueKind.MultiString);
    }

    public static void atp(string value)
    {
        // Duplicates are kept, so adding the same value twice stores it twice.
        var list = dbu();
        list.Add(value);
        Write("IgnoreList", list.ToArray(), RegistryValueKind.MultiString);
    }

    #endregion

    #region Scan categories (all on by default)

    /// <summary>
    /// Every category flag reads as on until it is written.
    /// </summary>
    public static bool att() { return Flag("Registry1"); }
    public static void att(bool value) { SetFlag("Registry1", value); }
    public static bool atv() { return Flag("Registry2"); }
    public static void atv(bool value) { SetFlag("Registry2", value); }
    public static bool atw() { return Flag("Registry3"); }
    public static void atw(bool value) { SetFlag("Registry3", value); }
    public static bool atx() { return Flag("Registry4"); }
    public static void atx(bool value) { SetFlag("Registry4", value); }
    public static bool atz() { return Flag("Registry5"); }
    public static void atz(bool value) { SetFlag("Registry5", value); }
    public static bool aty() { return Flag("Registry6"); }
    public static void aty(bool value) { SetFlag("Registry6", value); }
    public static bool aua() { return Flag("Registry7"); }
    public static void aua(bool value) { SetFlag("Registry7", value); }
    public static bool aub() { return Flag("Registry8"); }
    public static void aub(bool value) { SetFlag("Registry8", value); }
    public static bool auc() { return Flag("Registry9"); }
    public static void auc(bool value) { SetFlag("Registry9", value); }
    public static bool aud() { return Flag("Registry10"); }
    public static void aud(bool value) { SetFlag("Registry10", value); }
    public static bool atq() { return Flag("RecycleBin"); }
    public static void atq(bool value) { SetFlag("RecycleBin", value); }
    public static bool aue() { return Flag("Temp1"); }
    public static void aue(bool value) { SetFlag("Temp1", value); }
    public static bool auf() { return Flag("Temp2"); }
    public static void auf(bool value) { SetFlag("Temp2", value); }
    public static bool aug() { return Flag("Cache1"); }
    public static void aug(bool value) { SetFlag("Cache1", value); }
    public static bool auh() { return Flag("Cache2"); }
    public static void auh(bool value) { SetFlag("Cache2", value); }
    public static bool aui() { return Flag("Cache3"); }
    public static void aui(bool value) { SetFlag("Cache3", value); }
    public static bool auj() { return Flag("Cache4"); }
    public static void auj(bool value) { SetFlag("Cache4", value); }
    public static bool auk() { return Flag("Cookies1"); }
    public static void auk(bool value) { SetFlag("Cookies1", value); }
    public static bool aul() { return Flag("Cookies2"); }
    public static void aul(bool value) { SetFlag("Cookies2", value); }
    public static bool aum() { return Flag("Cookies3"); }
    public static void aum(bool value) { SetFlag("Cookies3", value); }

    /// <summary>
    /// These aliases read the same stored values. For example, IsExpired reads RecycleBin, so
    /// turning that category off also makes IsExpired false.
    /// </summary>
    public static bool IsPrimaryFlag1() { return att(); }
    public static bool IsPrimaryFlag2() { return atv(); }
    public static bool IsPrimaryFlag3() { return atw(); }
    public static bool IsPrimaryFlag4() { return atx(); }
    /// <summary>
    /// Flag5 reads Registry5 through atz and Flag6 reads Registry6 through aty, so method names and
    /// stored names do not follow the same order.
    /// </summary>
    public static bool IsPrimaryFlag5() { return atz(); }
    public static bool IsPrimaryFlag6() { return aty(); }
    public static bool IsPrimaryFlag7() { return aua(); }
    public static bool IsPrimaryFlag8() { return aub(); }
    public static bool IsTrialFlag1() { return aue(); }
    public static bool IsTrialFlag2() { return auf(); }
    public static bool IsPremiumFlag1() { return aug(); }
    public static bool IsPremiumFlag2() { return auh(); }
    public static bool IsPremiumFlag3() { return aui(); }
    public static bool IsPremiumFlag4() { return auj(); }
    public static bool IsExpired() { return atq(); }
    public static bool IsRenewalFlag1() { return auk(); }
    public static bool IsRenewalFlag2() { return aul(); }
    public static bool IsRenewalFlag3() { return aum(); }

    #endregion

    #region Saved sizes

    public static long GetTotalSize(DataTable table)
    {
        // An empty table sums to 0. A DBNull or non-numeric cell throws.
        return table.Rows.Cast<DataRow>().Sum(row => Convert.ToInt64(row[StringTable.Get(-1082053177)]));
    }

    /// <summary>
    /// Size texts of the saved file items: recycle bin, temporary files, then logs, dumps and caches.
    /// </summary>
    public static void ReadSizeTexts(DataTable table, out string sizeOne, out string sizeTwo, out string sizeThree)
    {
        // Each out value sums the rows whose type matches one of the given ids. No match sums to
        // 0.
        sizeOne = SizeOf(table, -1082045471);
        sizeTwo = SizeOf(table, -1082045453, -1082045565);
        sizeThree = SizeOf(table, -1082045546, -1082045532, -1082045510, -1082045622);
    }

    private static string SizeOf(DataTable table, params int[] typeIds)
    {
        // The ids are resolved to strings once, before the rows are scanned.
        var types = typeIds.Select(StringTable.Get).ToList();
        // The cell text must equal a resolved type exactly, with case-sensitive ordinal
        // comparison.
        return Setup.Mutual.StrFormatByteSize(table.Rows.Cast<DataRow>().Where(row => types.Contains(row[StringTable.Get(-1082045481)].ToString())).Sum(row => Convert.ToInt64(row[StringTable.Get(-1082053177)])));
    }

    #endregion
}
