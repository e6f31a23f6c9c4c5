using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Setup;
using Xunit;

// The main window's jobs besides start and navigation: the close-other-copies event, the delayed
// start, the exit prompt and the update check, against the backoffice stand-in; needs a display.
[Collection("Serial")]
public class MainWindowJobsTests : IDisposable {
    private readonly BackofficeServer server;

    public MainWindowJobsTests() {
        server = StandIn.Start();
    }

    public void Dispose() {
        StandIn.Stop(server);
    }

    [Fact]
    public void ExitSwitchEventClosesTheRunningWindow() {
        var form = new MainForm(new string[0]);
        form.Show();
        // What the switch sets in the target copy: the event named after the target's process id.
        var signal = new EventWaitHandle(false, EventResetMode.ManualReset, StringTable.Get(-1082044630) + Process.GetCurrentProcess().Id);
        try {
            signal.Set();
            for (var until = DateTime.Now.AddSeconds(30); !form.IsDisposed && DateTime.Now < until; Thread.Sleep(20)) {
                Application.DoEvents();
            }
            Assert.True(form.IsDisposed);
        } finally {
            // The event stays set otherwise, and every later window in this process would close.
            signal.Reset();
            if (!form.IsDisposed) {
                form.CloseApplication();
            }
        }
    }

    [Fact]
    public void DelayedStartSkipsZeroAndStopsAtMalformedArgument() {
        // Closes the single-instance mutex that an earlier start in this process left behind, so
        // this start is the first copy.
        GC.Collect();
        GC.WaitForPendingFinalizers();
        TimeSpan shown = TimeSpan.Zero;
        Exception error = null;
        var watch = Stopwatch.StartNew();
        EventHandler onIdle = (s, e) => {
            MainForm form = Application.OpenForms.OfType<MainForm>().FirstOrDefault(f => f.Visible);
            if (shown == TimeSpan.Zero && form != null) {
                shown = watch.Elapsed;
                form.CloseApplication();
            }
        };
        var ui = new Thread(() => {
            Application.Idle += onIdle;
            try {
                typeof(MainForm).Assembly.GetType("Program").GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new object[] { new[] { StringTable.Get(-1082062181) + "+0", StringTable.Get(-1082062181) + "+1+1", StringTable.Get(-1082062181) + "+1" } });
            } catch (Exception ex) {
                error = ex;
            }
            Application.Idle -= onIdle;
        });
        ui.SetApartmentState(ApartmentState.STA);
        try {
            ui.Start();
            Assert.True(ui.Join(TimeSpan.FromMinutes(3)));
            Assert.Null(error);
            // "+1" after the malformed argument would have held the window back a full minute.
            Assert.InRange(shown, TimeSpan.FromTicks(1), TimeSpan.FromSeconds(59));
        } finally {
            GC.Collect();
            GC.WaitForPendingFinalizers();
        }
    }

    [Fact]
    public void UnregisteredExitShowsPurchasePrompt() {
        var form = new MainForm(new string[0]);
        form.Show();
        try {
            LicenseState.aun(false);
            LicenseState.ava(true);
            // The closing handler itself must let the tray icon go; the form's own disposal comes later.
            bool iconDisposed = false, iconDisposedOnClose = false;
            ((NotifyIcon)DialogTests.Field(form, "trayIcon")).Disposed += (s, e) => iconDisposed = true;
            form.FormClosed += (s, e) => iconDisposedOnClose = iconDisposed;
            var prompt = DialogTests.Answer<PurchaseDialog>(form.Close, d => d.Controls.OfType<Button>().First(b => b.Text == "Exit").PerformClick());

            Assert.NotNull(prompt);
            Assert.True(form.IsDisposed);
            Assert.True(iconDisposedOnClose);
        } finally {
            LicenseState.ava(false);
            if (!form.IsDisposed) {
                form.CloseApplication();
            }
        }
    }

    [Fact]
    public void RegisteredCloseHidesToTrayThenExits() {
        var form = new MainForm(new string[0]);
        form.Show();
        try {
            LicenseState.aun(true);
            form.Close();
            Assert.False(form.Visible);
            Assert.False(form.IsDisposed);

            LicenseState.ava(true);
            var prompt = DialogTests.Answer<PurchaseDialog>(form.Close);

            Assert.Null(prompt);
            Assert.True(form.IsDisposed);
        } finally {
            LicenseState.aun(false);
            LicenseState.ava(false);
            if (!form.IsDisposed) {
                form.CloseApplication();
            }
        }
    }

    [Fact]
    public void UpdateMenuItemReportsNoUpdateFromTheStandIn() {
        var form = new MainForm(new string[0]);
        form.Show();
        string errorLog = Path.Combine(Mutual.LocalAppDataFolder, "Error.log");
        long logged = File.Exists(errorLog) ? new FileInfo(errorLog).Length : 0;
        try {
            var notice = DialogTests.Answer<MessageDialog>(() => DialogTests.Call(form, "UpdateMenuItem_Click", null, EventArgs.Empty));

            Assert.Equal(string.Format(StringResources.NoUpdateAvailableMessage(), LabelSetup.LabelName), ((Label)DialogTests.Field(notice, "_errorMessage")).Text);
            // The answer came from the server's data, not from a failed request.
            Assert.Equal(logged, File.Exists(errorLog) ? new FileInfo(errorLog).Length : 0);
        } finally {
            form.CloseApplication();
        }
    }
}
