using System;
using System.Windows.Forms;
using Microsoft.Win32;
using RALNEZO;
using Setup;
using Xunit;

// The restore points page (SystemRestoreControl) on the registry, WMI and srclient stand-ins.
[Collection("Serial")]
public class RestorePageTests : IDisposable {
    private readonly BackofficeServer server;
    private readonly MainForm host;
    private readonly SystemRestoreControl page = new SystemRestoreControl();

    public RestorePageTests() {
        server = StandIn.Start();
        host = new MainForm(new string[0]);
        page.SetHost(host);
    }

    public void Dispose() {
        StandIn.Stop(server);
        LicenseState.aun(false);
        Registry.LocalMachine.DeleteSubKeyTree(RegKeyC.SysRestorePath, false);
    }

    // One checked point on the page, as the list shows them.
    private SystemRestore.RestorePoint CheckedPoint() {
        var point = new SystemRestore.RestorePoint("20240102030405.000000+000", "test", 0, 0, 7);
        // Mono's ListView keeps check marks in CheckedItems only once it has a window.
        page.CreateControl();
        page.restorePointList.AddObjects(new[] { point });
        page.restorePointList.Items[0].Checked = true;
        return point;
    }

    private void ClickDelete() {
        var button = (Control)DialogTests.Field(page, "deleteSelectedButton");
        typeof(Control).GetMethod("OnClick", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(button, new object[] { EventArgs.Empty });
    }

    [Theory]
    [InlineData(1, true)]
    [InlineData(0, false)]
    public void ProtectionStateIsReadFromTheRegistryValue(int value, bool enabled) {
        using (var key = Registry.LocalMachine.CreateSubKey(RegKeyC.SysRestorePath)) {
            key.SetValue(RegKeyC.DisableSr, value, RegistryValueKind.DWord);
        }

        Assert.Equal(enabled, page.IsSystemRestoreEnabled());
    }

    [Fact]
    public void UnregisteredDeleteEndsInTheUpsellAndKeepsThePoint() {
        LicenseState.aun(false);
        var point = CheckedPoint();

        var upsell = DialogTests.Answer<CreatePointDialog>(ClickDelete);

        Assert.NotNull(upsell);
        Assert.Equal(CreatePointDialog.CreatePointChoice.No, upsell.GetChoice());
        Assert.NotEqual(default(DateTime), point.CreationTime);
    }

    [Fact]
    public void RegisteredDeleteRemovesTheConfirmedPoint() {
        LicenseState.aun(true);
        var point = CheckedPoint();

        var confirm = DialogTests.Answer<ConfirmDialog>(ClickDelete, dialog => ((Button)DialogTests.Field(dialog, "_acceptButton")).PerformClick());

        Assert.NotNull(confirm);
        // Remove marks a removed point with the default time.
        Assert.Equal(default(DateTime), point.CreationTime);
    }
}
