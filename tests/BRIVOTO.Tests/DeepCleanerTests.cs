using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using BRIVOTO;
using BrightIdeasSoftware;
using ComponentFactory.Krypton.Toolkit;
using RALNEZO;
using Xunit;

// The deep cleaner page analyses the ticked categories on folders the test makes and, registered
// by the test's own call, cleans what it found.
[Collection("Serial")]
public class DeepCleanerTests : IDisposable
{
    /// <summary>
    /// Each test instance gets its own folder under the temp path, so runs never see each other's
    /// files. Dispose deletes it recursively.
    /// </summary>
    private readonly string dir = Path.Combine(Path.GetTempPath(), "DeepCleanerTests_" + Guid.NewGuid().ToString("N"));

    public void Dispose()
    {
        // Registration is reset because this test turns it on before cleaning, and later tests in
        // the serial collection expect to start unregistered.
        LicenseState.aun(false);
        if (Directory.Exists(dir))
        {
            Directory.Delete(dir, true);
        }
    }

    private static object Field(object owner, string name)
    {
        // The lookup covers only DeepCleaner and its public inherited fields. A private field of a
        // base type gives null here, and GetValue then throws.
        return typeof(DeepCleaner).GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(owner);
    }

    // Points a file scanner of the page at one folder of the test.
    private string Aim(DeepCleaner page, string scanner, string folder)
    {
        var fileScanner = (FileScanner)Field(page, scanner);
        // Clearing first makes the test folder the scanner's only path, so the analysis reads
        // nothing else and index 0 is the folder just added.
        fileScanner.ScanPaths.Clear();
        fileScanner.ScanPaths.Add(new ScanPath(Directory.CreateDirectory(Path.Combine(dir, folder)).FullName, true));
        return fileScanner.ScanPaths[0].Path;
    }

    [Fact]
    public void AnalysisRunsOnlyTheTickedCategoriesAndCleaningDeletesWhatItFound()
    {
        var page = new DeepCleaner(Enumerable.Range(0, 11).Select(i => new KryptonWrapLabel()).ToArray());
        string temp = Aim(page, "WinTempScanner", "temp");
        string logs = Aim(page, "WinLogsScanner", "logs");
        string file = Path.Combine(temp, "a.tmp");
        File.WriteAllText(file, "12345");
        // This empty folder lies under the scanned logs path. The test expects it to survive
        // cleaning.
        string emptyFolder = Directory.CreateDirectory(Path.Combine(logs, "empty")).FullName;
        // Every category is unticked so that only the Windows one runs. The other scanners keep
        // their own paths.
        foreach (KryptonCheckBox box in ((Control)Field(page, "kpl_Main")).Controls.Cast<Control>().SelectMany(group => group.Controls.OfType<KryptonCheckBox>()))
        {
            box.Checked = false;
        }
        ((KryptonCheckBox)Field(page, "chk_Windows")).Checked = true;
        var worker = page.analysisWorker;
        bool done = false;
        // The handler is attached before StartAnalysis so the completion cannot be missed.
        worker.RunWorkerCompleted += (sender, e) => done = true;

        page.StartAnalysis();
        // While the analysis runs, the options are disabled. They are enabled again on completion,
        // which the assertion after the loop checks.
        Assert.False(((KryptonCheckBox)Field(page, "chk_Windows")).Enabled);
        // The completion is raised through the UI message loop, so messages are pumped here. The
        // loop gives up after one minute instead of hanging.
        for (DateTime limit = DateTime.Now.AddMinutes(1); !done && DateTime.Now < limit; Thread.Sleep(20))
        {
            Application.DoEvents();
        }

        Assert.True(((KryptonCheckBox)Field(page, "chk_Windows")).Enabled);
        var found = ((ObjectListView)Field(page, "foundListView")).Items.Cast<OLVListItem>().Select(row => ((IItem)row.RowObject).FullName);
        // Only the file is found. The empty folder under logs is not listed.
        Assert.Equal(new[] { file }, found);
        LicenseState.aun(true);
        var clean = typeof(DeepCleaner).GetMethod("CleanFoundItems", BindingFlags.NonPublic | BindingFlags.Instance);
        // The click handler is called directly, with a null sender.
        clean.Invoke(page, new object[] { null, EventArgs.Empty });
        Assert.False(File.Exists(file));
        Assert.True(Directory.Exists(emptyFolder));

        // A second clean without a new analysis neither deletes the file again nor lists it twice.
        File.WriteAllText(file, "12345");
        clean.Invoke(page, new object[] { null, EventArgs.Empty });
        // The file written again at the same path stays, because the second clean has nothing left
        // from the analysis to delete.
        Assert.True(File.Exists(file));
        // The cleaned list still holds exactly one row for the path.
        Assert.Equal(new[] { file }, ((ObjectListView)Field(page, "cleanedListView")).Items.Cast<OLVListItem>().Select(row => ((IItem)row.RowObject).FullName));
    }

    // Select all ticks every option, each confirmation that a risky one asks being closed; select
    // all then follows the options.
    [Fact]
    public void SelectAllTicksEveryOptionAndUnticksWhenAnOptionIs()
    {
        BackofficeServer server = StandIn.Start();
        var host = new MainForm(new string[0]);
        var page = (DeepCleaner)DialogTests.Field(host, "deepCleanerPanel");
        var options = ((Control)Field(page, "kpl_Main")).Controls.Cast<Control>().SelectMany(group => group.Controls.OfType<KryptonCheckBox>()).ToList();
        var selectAll = (KryptonCheckBox)Field(page, "selectAllCheckBox");
        var answer = new System.Windows.Forms.Timer { Interval = 50 };
        answer.Tick += (sender, e) => Application.OpenForms.OfType<ConfirmDialog>().Where(dialog => dialog.Visible).ToList().ForEach(dialog => dialog.Close());
        try
        {
            answer.Start();
            selectAll.Checked = true;
            answer.Stop();
            Assert.All(options, box => Assert.True(box.Checked));

            options[0].Checked = false;
            Assert.False(selectAll.Checked);
        }
        finally
        {
            answer.Dispose();
            host.CloseApplication();
            StandIn.Stop(server);
        }
    }
}
