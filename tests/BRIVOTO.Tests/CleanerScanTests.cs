using System;
using System.Collections.Generic;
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
[Collection("Serial")]
public class CleanerScanTests : IDisposable {
    private static readonly string Branch = StringTable.Get(-1082044109);
    private readonly BackofficeServer server;
    private readonly string existingFile = Path.Combine(Path.GetTempPath(), "cleaner-scan-test-" + Guid.NewGuid().ToString("N") + ".tmp");
    private readonly string missingKey;
    private readonly string existingKey;

    public CleanerScanTests() {
        server = StandIn.Start();

        File.WriteAllText(existingFile, "x");
        missingKey = MakeRunEntry("cleanerscantestmissing", Path.Combine(Path.GetTempPath(), "no-such-dir", "missing.exe"));
        existingKey = MakeRunEntry("cleanerscantestexisting", existingFile);
    }

    public void Dispose() {
        using (RegistryKey branch = Registry.CurrentUser.OpenSubKey(Branch, true)) {
            branch.DeleteSubKeyTree("cleanerscantestmissing", false);
            branch.DeleteSubKeyTree("cleanerscantestexisting", false);
        }
        File.Delete(existingFile);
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

    [Fact]
    public void CurrentUserRunScannerFlagsOnlyAnEntryWhoseFileIsMissing() {
        var form = new MainForm(new string[0]);
        try {
            var flagged = new List<string>();
            var section = new CurrentUserRunScanner();
            section.jh(form);
            section.jh(LicenseState.dbu());
            section.jh(LicenseState.auw());
            section.AddKeyFoundListener(new CurrentUserRunScanner.KeyFoundHandler(value => { }));
            section.AddInvalidKeyListener(new CurrentUserRunScanner.InvalidKeyHandler((name, keyName, path, kind) => { flagged.Add(keyName); return true; }));

            section.Scan();

            Assert.Contains(missingKey, flagged);
            Assert.DoesNotContain(existingKey, flagged);
        } finally {
            form.CloseApplication();
        }
    }

    [Theory]
    [InlineData(false)]
    [InlineData(true)]
    public void ScanFindsRegistryEntriesAndFilesOnlyWhenRegisteredAndTheDetailsExportThem(bool registered) {
        LicenseState.aun(registered);
        var form = new MainForm(new string[0]);
        form.Show();
        try {
            var panel = (CleanerPanel)Field(form, "cleanerPanel");
            panel.BeginScan();
            var scan = (Thread)Field(panel, "scanThread");
            DateTime limit = DateTime.Now.AddMinutes(3);
            while (scan.IsAlive && DateTime.Now < limit) {
                Application.DoEvents();
                Thread.Sleep(50);
            }
            Assert.False(scan.IsAlive);
            // Lets the queued RefreshState run, which writes the saved result files.
            for (int i = 0; i < 20; i++) {
                Application.DoEvents();
                Thread.Sleep(50);
            }

            bool entryFound = CleanerPanel.InvalidRegKeys.SelectMany(root => root.Nodes).Any(node => node.subRegKey.EndsWith("cleanerscantestmissing\\" + StringTable.Get(-1082044283)));
            bool otherFound = CleanerPanel.InvalidRegKeys.SelectMany(root => root.Nodes).Any(node => node.subRegKey.Contains("cleanerscantestexisting"));
            var files = MainForm.ReadFileErrorsDataTable();
            bool fileFound = files != null && files.Rows.Cast<System.Data.DataRow>().Any(row => row[StringTable.Get(-1082045500)].ToString() == existingFile);
            Assert.Equal(registered, entryFound);
            Assert.Equal(registered, fileFound);
            Assert.False(otherFound);

            if (registered) {
                panel.ShowPanel();
                string exported = Export((ResultsView)Field(panel, "actionBar"));
                Assert.Contains("cleanerscantestmissing\\" + StringTable.Get(-1082044283), exported);
                Assert.DoesNotContain("cleanerscantestexisting", exported);
            }
        } finally {
            form.CloseApplication();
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
