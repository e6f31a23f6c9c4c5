using System;
using System.ComponentModel;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using Microsoft.Win32;
using RALNEZO;
using Setup;
using Xunit;

// The scanners run on folders and a cookie database the tests make; DeleteTargets writes the
// program's cleaned-items record, so these run one at a time.
[Collection("Serial")]
public class ScannerTests : IDisposable
{
    /// <summary>
    /// xUnit builds a new instance for each test, so every test gets its own empty folder and never
    /// sees another test's files.
    /// </summary>
    private readonly string dir = Path.Combine(Path.GetTempPath(), "ScannerTests_" + Guid.NewGuid().ToString("N"));
    private readonly BackgroundWorker worker = new BackgroundWorker { WorkerSupportsCancellation = true };

    public ScannerTests()
    {
        Directory.CreateDirectory(dir);
    }

    public void Dispose()
    {
        Directory.Delete(dir, true);
    }

    /// <summary>
    /// Replaces the scanner's own scan paths with the test folder, so only files the test made are
    /// scanned.
    /// </summary>
    private static T At<T>(T scanner, string folder, bool recursive) where T : FileScanner
    {
        scanner.ScanPaths.Clear();
        scanner.ScanPaths.Add(new ScanPath(folder, recursive));
        return scanner;
    }

    [Fact]
    public void TempScannerFindsDeletesAndRecordsFilesThenPrunesEmptiedFolders()
    {
        var top = Path.Combine(dir, "a.tmp");
        var nested = Path.Combine(dir, "sub", "b.tmp");
        Directory.CreateDirectory(Path.GetDirectoryName(nested));
        File.WriteAllText(top, "12345");
        File.WriteAllText(nested, "123");
        var scanner = At(new SysTempScanner(), dir, true);
        int found = 0, started = 0;
        scanner.Found += (s, e) => found++;
        scanner.ScanStarted += s => started++;
        scanner.Delete += (s, p) => { };

        scanner.Analyse(worker, null);

        Assert.Equal(1, started);
        Assert.Equal(2, found);
        // The two files hold 5 and 3 bytes, so the found size is 8.
        Assert.Equal(8L, scanner.Size.SizeInBytes);
        // A count of -1 deletes every found item.
        Assert.Equal(2, scanner.DeleteTargets(-1, false, worker, null, false));
        // Deleting the nested file also removes the "sub" folder it emptied.
        Assert.False(File.Exists(top) || Directory.Exists(Path.Combine(dir, "sub")));
        Assert.Equal(8L, scanner.SizeFreed.SizeInBytes);
        Assert.Contains(Mutual.UbaciZapisOciscenihStavaka(Mutual.TipOcisceneStavke.OcisceneStavke), r => r.Punjenje == top);
    }

    [Fact]
    public void DeletedFilesAreRecordedWhenNoDeleteHandlerIsAttached()
    {
        var file = Path.Combine(dir, "c.tmp");
        File.WriteAllText(file, "1");
        var scanner = At(new SysTempScanner(), dir, true);

        scanner.Analyse(worker, null);

        Assert.Equal(1, scanner.DeleteTargets(-1, false, worker, null, false));
        Assert.Contains(Mutual.UbaciZapisOciscenihStavaka(Mutual.TipOcisceneStavke.OcisceneStavke), r => r.Punjenje == file);
    }

    [Fact]
    public void LogScannerFindsAndDeletesOnlyEmptyFolders()
    {
        var empty = Directory.CreateDirectory(Path.Combine(dir, "empty")).FullName;
        var full = Directory.CreateDirectory(Path.Combine(dir, "full")).FullName;
        File.WriteAllText(Path.Combine(full, "keep.txt"), "x");
        var scanner = At(new SysLogScanner(), dir, false);
        scanner.Delete += (s, p) => { };

        scanner.Analyse(worker, null);

        // A non-recursive scan lists only "empty": "full" holds a file, and the scanned folder
        // itself is not listed.
        Assert.Equal(new[] { empty }, scanner.Items.Select(i => i.FullName));
        Assert.Equal(1, scanner.DeleteTargets(-1, false, worker, null, false));
        Assert.False(Directory.Exists(empty));
        Assert.True(File.Exists(Path.Combine(full, "keep.txt")));
    }

    [Fact]
    public void FirefoxCookieScannerFindsAndDeletesCookieRows()
    {
        // The database sits one folder below the scanned folder, so the scan must be recursive to
        // reach it.
        var db = Path.Combine(Directory.CreateDirectory(Path.Combine(dir, "x.default")).FullName, "cookies.sqlite");
        using (var con = new SQLiteConnection("Data Source=" + db))
        using (var command = new SQLiteCommand("CREATE TABLE moz_cookies (id INTEGER PRIMARY KEY, host TEXT, name TEXT); INSERT INTO moz_cookies (host, name) VALUES ('.example.org', 'sid'), ('.example.net', 'uid')", con))
        {
            con.Open();
            command.ExecuteNonQuery();
        }
        var scanner = At(new KolaciciFf(), dir, true);
        scanner.Delete += (s, p) => { };

        scanner.Analyse(worker, null);

        // Each row's description is its host and name joined by a space, in row order.
        Assert.Equal(new[] { ".example.org sid", ".example.net uid" }, scanner.Items.Select(i => i.Description));
        Assert.All(scanner.Items, i => Assert.Equal(db, i.CookieDatabasePath));
        Assert.Equal(2, scanner.DeleteTargets(-1, false, worker, null, false));
        using (var con = new SQLiteConnection("Data Source=" + db))
        using (var command = new SQLiteCommand("SELECT COUNT(*) FROM moz_cookies", con))
        {
            con.Open();
            Assert.Equal(0L, Convert.ToInt64(command.ExecuteScalar()));
        }
    }

    [Fact]
    public void AdobeRegistryScannerDeletesTheValueItFoundInASubkey()
    {
        var top = "ScannerTests_" + Guid.NewGuid().ToString("N");
        using (var key = Registry.CurrentUser.CreateSubKey(top + "\\sub"))
            key.SetValue("HelpMenuStrings", "x");
        // The scanner is rooted at a throwaway key, and the value sits one subkey down, so finding
        // it needs descent.
        var scanner = new RegistryScannerAdobeDC(RegistryHive.CurrentUser, top);

        scanner.Analyse(worker, null);

        Assert.True(scanner.Items.Single().DeleteTarget(false));
        using (var key = Registry.CurrentUser.OpenSubKey(top + "\\sub"))
            Assert.Empty(key.GetValueNames());
        Registry.CurrentUser.DeleteSubKeyTree(top);
    }

    /// <summary>
    /// A plain scanner holding count URL items, with a Delete handler that does nothing.
    /// </summary>
    private static FileScanner Marked(int count)
    {
        var scanner = new FileScanner();
        for (var i = 0; i < count; i++)
            scanner.AddItem(new UrlItem("u" + i));
        scanner.Delete += (s, p) => { };
        return scanner;
    }

    /// <summary>
    /// With four items: 0 deletes none unless called from a deep clean, which deletes all; 1
    /// deletes two; -1 deletes all.
    /// </summary>
    [Theory]
    [InlineData(0, false, 0)]
    [InlineData(0, true, 4)]
    [InlineData(1, false, 2)]
    [InlineData(-1, false, 4)]
    public void DeleteTargetsHonoursHowMany(int howMany, bool fromDeepClean, int deleted)
    {
        var scanner = Marked(4);

        Assert.Equal(deleted, scanner.DeleteTargets(howMany, false, worker, null, fromDeepClean));
        Assert.Equal(deleted, scanner.Items.Count(i => i.IsDeleted));
    }

    [Fact]
    public void DeleteTargetsWithoutACountDeletesEveryItem()
    {
        Assert.Equal(4, Marked(4).DeleteTargets(false, worker, null, false));
    }

    [Fact]
    public void DeleteTargetsSkipsExcludedItemsAndStopsOnCancel()
    {
        var scanner = Marked(3);
        scanner.Items[1].IsExcluded = true;

        Assert.Equal(2, scanner.DeleteTargets(-1, false, worker, null, false));
        Assert.False(scanner.Items[1].IsDeleted);

        scanner = Marked(3);
        // The worker belongs to this test instance, so cancelling it cannot stop deletes in other
        // tests.
        worker.CancelAsync();
        Assert.Equal(0, scanner.DeleteTargets(-1, false, worker, null, false));
    }

    [Fact]
    public void DnsScannerFindsNothingWhenItsCommandFailsToStart()
    {
        // When the command cannot start, Analyse lists nothing and does not throw.
        var scanner = new SysDNSScanner();

        scanner.Analyse(worker, null);

        Assert.Empty(scanner.Items);
    }

    [Fact]
    public void DnsCommandOutputIsCollectedWhole()
    {
        // One header line and 100000 data lines; the count must be exact on every run, so no
        // output may be lost as the process ends.
        for (var run = 0; run < 3; run++)
            Assert.Equal(100000, new SysDNSScanner().RunCmdExeAnalyse("sh", "-c 'echo h -963471578: host; seq 100000 | sed s/^/-963471564:/'").Count);
    }
}
