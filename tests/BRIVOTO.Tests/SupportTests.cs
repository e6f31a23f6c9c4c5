using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using Setup;
using Xunit;

[Collection("Serial")]
public class SupportTests
{
    [Fact]
    public void SavedResultsRoundTripThroughEncryption()
    {
        // The table carries the saved registry-errors name and columns; LoadRegErrorsFromFile
        // reads back the int column, here 7.
        var table = new DataTable(StringTable.Get(-1082053141));
        table.Columns.Add(StringTable.Get(-1082053910), typeof(DateTime));
        table.Columns.Add(StringTable.Get(-1082053125), typeof(int));
        table.Columns.Add("Note");
        var date = new DateTime(2022, 5, 6, 7, 8, 9);
        table.Rows.Add(date, 7, "plain text");
        try
        {
            Mutual.EncryptFile(table, Mutual.XmlRegistryErrorsPath);
            // The saved file must not hold the text in plain form.
            Assert.DoesNotContain("plain text", File.ReadAllText(Mutual.XmlRegistryErrorsPath));
            var row = Mutual.DecryptFile(Mutual.XmlRegistryErrorsPath).Tables[0].Rows[0];
            Assert.Equal(date, row[0]);
            Assert.Equal(7, row[1]);
            Assert.Equal("plain text", row[2]);
            Assert.Equal(7, Mutual.LoadRegErrorsFromFile());
        }
        finally
        {
            // Resetting leaves a count of 0 and no table to decrypt, even after a failed
            // assertion.
            Mutual.ClearAndSaveAsNoRegistryErrors();
        }
        Assert.Equal(0, Mutual.LoadRegErrorsFromFile());
        Assert.Null(Mutual.DecryptedDataTable(Mutual.XmlRegistryErrorsPath));
    }

    [Fact]
    public void CleanedRegistryValueIsSkippedForFiveDaysOnly()
    {
        // The default kind differs from OcisceneStavke, so a record of one kind does not match the
        // other.
        var kind = default(Mutual.TipOcisceneStavke);
        Mutual.OnoStoJePocisceno(kind, @"HKEY_CURRENT_USER\Software\SupportTests", "Value", null);
        var cleaned = Mutual.UbaciZapisOciscenihStavaka(kind);
        // A match needs the same hive, subkey and value name, here given apart from the full path
        // used when recording.
        Assert.True(Mutual.IsFixedFiveDaysAgo(kind, "HKEY_CURRENT_USER", @"Software\SupportTests", "Value", cleaned));
        Assert.False(Mutual.IsFixedFiveDaysAgo(kind, "HKEY_CURRENT_USER", @"Software\SupportTests", "Other", cleaned));
        Assert.False(Mutual.IsFixedFiveDaysAgo(Mutual.TipOcisceneStavke.OcisceneStavke, "HKEY_CURRENT_USER", @"Software\SupportTests", "Value", cleaned));

        // Six days later the value is reported again, and the record drops it on the next start.
        var records = Mutual.LoadCleanRecords();
        // Six days back moves every record past the five-day window.
        records.ForEach(s => s.Datum = s.Datum.AddDays(-6));
        Mutual.SaveCleanRecords(records);
        cleaned = Mutual.UbaciZapisOciscenihStavaka(kind);
        Assert.False(Mutual.IsFixedFiveDaysAgo(kind, "HKEY_CURRENT_USER", @"Software\SupportTests", "Value", cleaned));
        // Rebuilding the record drops entries older than the window.
        Logger.RecreateCleanRecords();
        Assert.Empty(Mutual.LoadCleanRecords());
    }

    [Fact]
    public void IgnoredAndExistingFilesAreNotReported()
    {
        var file = Path.GetTempFileName();
        try
        {
            // Registry keys are listed with a "Key: " prefix and files as plain paths.
            var ignoreList = new List<string> { @"Key: HKEY_CURRENT_USER\Software\Ignored", "/missing/ignored.exe" };
            Assert.True(Mutual.IsOnIgnoreList(@"HKEY_CURRENT_USER\Software\Ignored", ignoreList));
            Assert.False(Mutual.IsOnIgnoreList(@"HKEY_CURRENT_USER\Software\Other", ignoreList));
            // A quoted path followed by arguments counts as existing when the file exists.
            Assert.True(Mutual.FileExists("\"" + file + "\" /run", ignoreList, false));
            // A missing file on the ignore list counts as existing, so it is not reported.
            Assert.True(Mutual.FileExists("/missing/ignored.exe", ignoreList, false));
            Assert.False(Mutual.FileExists("/missing/other.exe", ignoreList, false));
        }
        finally
        {
            File.Delete(file);
        }
    }
}
