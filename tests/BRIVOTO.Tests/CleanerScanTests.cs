using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;
using Setup;
using Xunit;

// The cleaner page's scan on registry keys and files the test makes; needs a display (xvfb-run).
// The keys sit under the current-user branch that CurrentUserRunScanner walks (id -1082044109);
// a run entry is a subkey named by id -1082044283 whose default value is a file path, and the
// page's check also wants the value named by id -1082044252 to exist.
// Mono keeps registry key names in lower case, so the test names are lower case too.
// A Chrome cookie database is planted where KolaciciCh looks; its scanner runs after the recycle bin's.
[Collection("Serial")]
public class CleanerScanTests : IDisposable {
    private static readonly string Branch = StringTable.Get(-1082044109);
    private readonly BackofficeServer server;
    private readonly string existingFile = Path.Combine(Path.GetTempPath(), "cleaner-scan-test-" + Guid.NewGuid().ToString("N") + ".tmp");
    private readonly string missingTarget = Path.Combine(Path.GetTempPath(), "no-such-dir", "missing.exe");
    private readonly string missingKey;
    private readonly string secondMissingKey;
    private readonly string existingKey;
    private readonly string cookieFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Google", "Chrome", "User Data", "cleanerscantest");

    public CleanerScanTests() {
        server = StandIn.Start();

        File.WriteAllText(existingFile, "x");
        missingKey = MakeRunEntry("cleanerscantestmissing", missingTarget);
        secondMissingKey = MakeRunEntry("cleanerscantestsecond", missingTarget);
        existingKey = MakeRunEntry("cleanerscantestexisting", existingFile);
        Directory.CreateDirectory(cookieFolder);
        using (var con = new SQLiteConnection("Data Source=" + Path.Combine(cookieFolder, "Cookies")))
        using (var command = new SQLiteCommand("CREATE TABLE cookies (host_key TEXT, name TEXT); INSERT INTO cookies VALUES ('.example.org', 'cleanerscantestcookie')", con)) {
            con.Open();
            command.ExecuteNonQuery();
        }
    }

    public void Dispose() {
        using (RegistryKey branch = Registry.CurrentUser.OpenSubKey(Branch, true)) {
            branch.DeleteSubKeyTree("cleanerscantestmissing", false);
            branch.DeleteSubKeyTree("cleanerscantestsecond", false);
            branch.DeleteSubKeyTree("cleanerscantestexisting", false);
        }
        File.Delete(existingFile);
        Directory.Delete(cookieFolder, true);
        LicenseState.aun(false);
        StandIn.Stop(server);
    }

    private static string MakeRunEntry(string name, string target) {
        using (RegistryKey key = Registry.CurrentUser.CreateSubKey(Branch + "\\" + name + "\\" + StringTable.Get(-1082044283))) {
            key.SetValue(string.Empty, target);
            key.SetValue(StringTable.Get(-1082044252), target);
            return key.Name;
        }
    }

    // The registry section as the scan runs it, with the ignore list as it is now.
    private static List<string> Flagged(MainForm form) {
        var flagged = new List<string>();
        var section = new CurrentUserRunScanner();
        section.SetMainForm(form);
        section.SetIgnoreList(LicenseState.dbu());
        section.SetSkipRemovable(LicenseState.auw());
        section.AddKeyFoundListener(new CurrentUserRunScanner.KeyFoundHandler(value => { }));
        section.AddInvalidKeyListener(new CurrentUserRunScanner.InvalidKeyHandler((name, keyName, path, kind) => { flagged.Add(keyName); return true; }));
        section.Scan();
        return flagged;
    }

    [Fact]
    public void CurrentUserRunScannerFlagsOnlyAnEntryWhoseFileIsMissing() {
        var form = new MainForm(new string[0]);
        try {
            var flagged = Flagged(form);

            Assert.Contains(missingKey, flagged);
            Assert.DoesNotContain(existingKey, flagged);
        } finally {
            form.CloseApplication();
        }
    }

    [Fact]
    public void TwoIgnoreEntriesAddedThroughTheDialogAreKeptAndTheNextScanSkipsTheIgnoredFile() {
        var form = new MainForm(new string[0]);
        List<string> before = LicenseState.dbu();
        try {
            var settings = new CleanupPanel(Enumerable.Range(0, 11).Select(i => new ComponentFactory.Krypton.Toolkit.KryptonWrapLabel()).ToArray());
            settings.ReloadView();
            Assert.Equal(DialogResult.OK, PagesTests.Enter(settings, missingTarget));
            settings.ReloadView();
            // A refused duplicate would show a warning, which Answer closes.
            var second = DialogResult.None;
            DialogTests.Answer<Form>(() => second = PagesTests.Enter(settings, existingFile));
            Assert.Equal(DialogResult.OK, second);

            Assert.Equal(before.Count + 2, LicenseState.dbu().Count);
            Assert.DoesNotContain(missingKey, Flagged(form));
        } finally {
            LicenseState.dbu(before);
            form.CloseApplication();
        }
    }

    // With the Recycle Bin option on, which under Mono reads no bin, the registered scan still runs
    // on to the cookie scanners.
    [Theory]
    [InlineData(false)]
    [InlineData(true)]
    public void ScanFindsRegistryEntriesAndFilesOnlyWhenRegisteredAndTheDetailsExportThem(bool registered) {
        LicenseState.aun(registered);
        LicenseState.atq(true);
        var form = new MainForm(new string[0]);
        form.Show();
        try {
            var panel = (CleanerPanel)Field(form, "cleanerPanel");
            Scan(panel);

            bool entryFound = CleanerPanel.InvalidRegKeys.SelectMany(root => root.Nodes).Any(node => node.subRegKey.EndsWith("cleanerscantestmissing\\" + StringTable.Get(-1082044283)));
            bool otherFound = CleanerPanel.InvalidRegKeys.SelectMany(root => root.Nodes).Any(node => node.subRegKey.Contains("cleanerscantestexisting"));
            var files = MainForm.ReadFileErrorsDataTable();
            bool fileFound = files != null && files.Rows.Cast<System.Data.DataRow>().Any(row => row[StringTable.Get(-1082045500)].ToString() == existingFile);
            Assert.Equal(registered, entryFound);
            Assert.Equal(registered, fileFound);
            Assert.False(otherFound);

            if (registered) {
                panel.ShowPanel();
                string exported = Export((ResultsView)Field(panel, "resultsView"));
                Assert.Contains("cleanerscantestmissing\\" + StringTable.Get(-1082044283), exported);
                Assert.Contains("cleanerscantestsecond\\" + StringTable.Get(-1082044283), exported);
                Assert.DoesNotContain("cleanerscantestexisting", exported);
                Assert.Contains(existingFile, exported);
                Assert.Contains("cleanerscantestcookie", exported);
            }
        } finally {
            form.CloseApplication();
        }
    }

    // With only the auc registry option on, the registered scan still runs that section.
    [Fact]
    public void ARegisteredScanWithOnlyTheAucRegistryOptionOnRunsThatSection() {
        LicenseState.aun(true);
        var others = new Action<bool>[] { LicenseState.att, LicenseState.atv, LicenseState.atw, LicenseState.atx, LicenseState.atz, LicenseState.aty, LicenseState.aua, LicenseState.aub, LicenseState.aud };
        foreach (var set in others) set(false);
        var form = new MainForm(new string[0]);
        form.Show();
        try {
            Scan((CleanerPanel)Field(form, "cleanerPanel"));
            Assert.Equal(1, CleanerPanel.InvalidRegKeys.SectionCount);
        } finally {
            foreach (var set in others) set(true);
            form.CloseApplication();
        }
    }

    // A corrupt saved registry result zeroes the registry count instead of stopping the page.
    [Fact]
    public void OpeningTheCleanerPageWithACorruptRegistryResultShowsNoRegistryErrors() {
        LicenseState.aun(true);
        var form = new MainForm(new string[0]);
        try {
            File.WriteAllText(Setup.Mutual.XmlRegistryErrorsPath, "x");
            File.WriteAllText(Setup.Mutual.XmlRegistryErrorsDataPath, "x");
            Setup.Mutual.EncryptFile(new System.Data.DataTable("t"), Setup.Mutual.XmlFileErrorsPath);
            Setup.Mutual.EncryptFile(new System.Data.DataTable("t"), Setup.Mutual.XmlFileErrorsDataPath);
            form.NavigateToPage(ActionKind.Stiranje, null, false);
            Assert.Equal(StringTable.Get(-1082037328), ((Control)Field(Field(form, "cleanerPanel"), "detailLabel")).Text);
        } finally {
            Setup.Mutual.ClearAndSaveAsNoRegistryErrors();
            Setup.Mutual.ClearAndSaveAsNoFileErrors();
            form.CloseApplication();
        }
    }

    // A registry section reports each scanned key from its own thread; with cross-thread checks on,
    // as under a debugger, the run still flags the entry.
    [Fact]
    public void ASectionRunWithCrossThreadChecksOnStillFlagsTheEntry() {
        LicenseState.aun(true);
        var form = new MainForm(new string[0]);
        form.Show();
        Control.CheckForIllegalCrossThreadCalls = true;
        try {
            var panel = (CleanerPanel)Field(form, "cleanerPanel");
            var section = new CurrentUserRunScanner();
            section.SetMainForm(form);
            section.SetIgnoreList(LicenseState.dbu());
            section.SetSkipRemovable(LicenseState.auw());
            section.AddKeyFoundListener((CurrentUserRunScanner.KeyFoundHandler)Delegate.CreateDelegate(typeof(CurrentUserRunScanner.KeyFoundHandler), panel, "OnItemFound"));
            section.AddInvalidKeyListener((CurrentUserRunScanner.InvalidKeyHandler)Delegate.CreateDelegate(typeof(CurrentUserRunScanner.InvalidKeyHandler), panel, "TryAddRegistryItem"));
            panel.RunSection(section);
            Assert.Contains(section.RootNode.Nodes, node => node.subRegKey.Contains("cleanerscantestmissing"));
        } finally {
            Control.CheckForIllegalCrossThreadCalls = false;
            form.CloseApplication();
        }
    }

    // Starts a scan on the page and waits for it, then lets the queued RefreshState run, which
    // writes the saved result files.
    private static void Scan(CleanerPanel panel) {
        panel.BeginScan();
        var scan = (Thread)Field(panel, "scanThread");
        DateTime limit = DateTime.Now.AddMinutes(3);
        while (scan.IsAlive && DateTime.Now < limit) {
            Application.DoEvents();
            Thread.Sleep(50);
        }
        Assert.False(scan.IsAlive);
        for (int i = 0; i < 20; i++) {
            Application.DoEvents();
            Thread.Sleep(50);
        }
    }

    // Clicks Export and answers Mono's save dialog with a new file; returns what was written.
    private static string Export(ResultsView view) {
        string target = Path.Combine(Path.GetTempPath(), "cleaner-export-" + Guid.NewGuid().ToString("N") + ".txt");
        var dialog = (SaveFileDialog)Field(view, "saveFileDialog");
        var answer = new System.Windows.Forms.Timer { Interval = 200 };
        answer.Tick += (s, e) => {
            var box = (ComboBox)typeof(FileDialog).GetField("fileNameComboBox", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(dialog);
            if (box == null || !box.Visible) {
                return;
            }
            answer.Stop();
            box.Text = target;
            ((Button)typeof(FileDialog).GetField("openSaveButton", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(dialog)).PerformClick();
        };
        answer.Start();
        typeof(ResultsView).GetMethod("OnExportClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(view, new object[] { null, EventArgs.Empty });
        answer.Dispose();
        string text = File.ReadAllText(target);
        File.Delete(target);
        return text;
    }

    private static object Field(object owner, string name) {
        return owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
    }
}
