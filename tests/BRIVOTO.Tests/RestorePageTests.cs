using System;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Win32;
using RALNEZO;
using Setup;
using Xunit;

// The restore points page (SystemRestoreControl), opened by the Tools page's button, on the
// registry, WMI and srclient stand-ins.
[Collection("Serial")]
public class RestorePageTests : IDisposable {
    private readonly BackofficeServer server;
    private readonly MainForm host;

    public RestorePageTests() {
        server = StandIn.Start();
        host = new MainForm(new string[0]);
        host.Show();
    }

    public void Dispose() {
        host.CloseApplication();
        StandIn.Stop(server);
        LicenseState.aun(false);
        // The test key is deleted so each test writes its own value. false means an absent key
        // does not throw.
        Registry.LocalMachine.DeleteSubKeyTree(RegKeyC.SysRestorePath, false);
    }

    private static void Click(Control control) {
        // Control.OnClick takes only the EventArgs.
        DialogTests.Call(control, "OnClick", EventArgs.Empty);
    }

    private void ClickToolsButton() {
        // The button is found by its text. Single throws if there is none or more than one.
        Click(((Control)DialogTests.Field(host, "startupPanel")).Controls.OfType<AccentButton>().Single(button => button.Text == "Restore points"));
    }

    // The Tools page's button opens the page for a registered user.
    private SystemRestoreControl OpenPage() {
        // Registration is set before the click so that the page opens.
        LicenseState.aun(true);
        ClickToolsButton();
        return Assert.IsType<SystemRestoreControl>(host.Controls[0]);
    }

    // One checked point on the page, as the list shows them.
    private static SystemRestore.RestorePoint CheckedPoint(SystemRestoreControl page) {
        // Only the creation time of this point is read later.
        var point = new SystemRestore.RestorePoint("20240102030405.000000+000", "test", 0, 0, 7);
        page.restorePointList.AddObjects(new[] { point });
        // The item is checked so that removal acts on it.
        page.restorePointList.Items[0].Checked = true;
        return point;
    }

    private static void ClickRemove(SystemRestoreControl page) {
        Click((Control)DialogTests.Field(page, "removeSelectedButton"));
    }

    [Theory]
    [InlineData(0, true)]
    [InlineData(1, false)]
    public void ProtectionStateIsReadFromTheRegistryValue(int value, bool enabled) {
        using (var key = Registry.LocalMachine.CreateSubKey(RegKeyC.SysRestorePath)) {
            key.SetValue(RegKeyC.DisableSr, value, RegistryValueKind.DWord);
        }

        Assert.Equal(enabled, OpenPage().IsSystemRestoreEnabled());
    }

    [Fact]
    public void RefusedCreationIsReported() {
        using (var key = Registry.LocalMachine.CreateSubKey(RegKeyC.SysRestorePath)) {
            key.SetValue(RegKeyC.DisableSr, 0, RegistryValueKind.DWord);
        }
        var page = OpenPage();

        // The srclient stand-in refuses to create a point.
        var report = DialogTests.Answer<InfoDialog>(() => {
            Click((Control)DialogTests.Field(page, "createNowButton"));
            // Messages are pumped until the worker ends, so the report it leads to is shown inside
            // Answer.
            while (page.restoreWorker.IsBusy) {
                Application.DoEvents();
            }
        });

        Assert.NotNull(report);
    }

    [Fact]
    public void UnregisteredTheToolsButtonOffersRegistrationInsteadOfThePage() {
        LicenseState.aun(false);

        Assert.NotNull(DialogTests.Answer<CreatePointDialog>(ClickToolsButton));
        Assert.IsNotType<SystemRestoreControl>(host.Controls[0]);
    }

    [Fact]
    public void UnregisteredDeleteEndsInTheUpsellAndKeepsThePoint() {
        var page = OpenPage();
        var point = CheckedPoint(page);
        // Registration is dropped after the page is already open, so the page stays in front and
        // only the delete is refused.
        LicenseState.aun(false);

        Assert.NotNull(DialogTests.Answer<CreatePointDialog>(() => ClickRemove(page)));
        // The creation time is unchanged, meaning the point was not removed.
        Assert.NotEqual(default(DateTime), point.CreationTime);
    }

    [Fact]
    public void RegisteredDeleteRemovesTheConfirmedPoint() {
        var page = OpenPage();
        var point = CheckedPoint(page);

        // The confirmation is accepted through its accept button.
        var confirm = DialogTests.Answer<ConfirmDialog>(() => ClickRemove(page), dialog => ((Button)DialogTests.Field(dialog, "_acceptButton")).PerformClick());

        Assert.NotNull(confirm);
        // Remove marks a removed point with the default time.
        Assert.Equal(default(DateTime), point.CreationTime);
    }
}
