using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using RALNEZO;
using Setup;
using Xunit;

// The cleaner page's action button as MainForm joins it, with a found file the test puts in front
// of the Internet cache scanner; needs a display (xvfb-run).
[Collection("Serial")]
public class FixPathTests : IDisposable {
    private readonly BackofficeServer server;
    private readonly string file = Path.GetTempFileName();
    private readonly MainForm form;

    public FixPathTests() {
        server = StandIn.Start();
        // No saved results: the window's scanners then hold only the test's file, so the fix deletes nothing else.
        Mutual.ClearAndSaveAsNoRegistryErrors();
        Mutual.ClearAndSaveAsNoFileErrors();
        form = new MainForm(new string[0]);
        form.Show();
        form.InternetCacheScanner.AddItem(new FileItem(file));
    }

    public void Dispose() {
        form.CloseApplication();
        File.Delete(file);
        LicenseState.aun(false);
        StandIn.Stop(server);
    }

    private void PressCleanerAction() {
        DialogTests.Call(DialogTests.Field(form, "cleanerPanel"), "OnCleanupClick", null, EventArgs.Empty);
    }

    private bool Listed(ScanPanel page) {
        return ((ListView)DialogTests.Field(page, "resultsList")).Items.Cast<ListViewItem>().Any(item => item.Text == ScanPanel.ScannerNames[2]);
    }

    [Fact]
    public void UnregisteredTheActionEndsInTheUpsellAndDeletesNothing() {
        LicenseState.aun(false);
        Assert.NotNull(DialogTests.Answer<CleanupDialog>(PressCleanerAction));
        Assert.True(File.Exists(file));
        Assert.IsNotType<ScanPanel>(form.Controls[0]);
    }

    [Fact]
    public void RegisteredTheActionShowsTheResultsAndTheirFixCleansAndShowsTheAfterPage() {
        LicenseState.aun(true);
        var results = (ScanPanel)DialogTests.Field(form, "scanPanel");
        PressCleanerAction();
        Assert.Same(results, form.Controls[0]);
        Assert.True(Listed(results));

        DialogTests.Call(results, "OnFixButtonClick", null, EventArgs.Empty);
        Assert.False(File.Exists(file));
        Assert.Same(DialogTests.Field(form, "afterPanel"), form.Controls[0]);
        // The cleaned file is not found again by the next results page.
        PressCleanerAction();
        Assert.False(Listed(results));
    }
}
