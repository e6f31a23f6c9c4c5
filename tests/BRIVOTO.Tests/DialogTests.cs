using System;
using System.ComponentModel;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Setup;
using Xunit;

// The key dialog (RenewalDialog): a pasted key, a key the backoffice stand-in refuses, and the
// accepted path, where the test's own call gives the key status and its own listener the
// registration answer.
[Collection("Serial")]
public class DialogTests : IDisposable {
    /// <summary>
    /// Boxes and Parts pair by index. Fill and the paste test rely on this order.
    /// </summary>
    private static readonly string[] Boxes = { "txt_Key1", "txt_Key2", "txt_Key3", "txt_Key4" };
    private static readonly string[] Parts = { "ABCDE", "12345", "FGHIJ", "67890" };
    private readonly BackofficeServer server;

    public DialogTests() {
        server = StandIn.Start();
        // Each test starts unregistered. Dispose resets it again because the accepted path
        // registers.
        LicenseState.aun(false);
    }

    public void Dispose() {
        StandIn.Stop(server);
        LicenseState.aun(false);
    }


    internal static object Field(object target, string name) {
        // The loop walks up base types because GetField does not return private fields declared on
        // a base class. It has no exit for an unknown name, so a wrong name ends in a
        // NullReferenceException once type runs out.
        for (var type = target.GetType(); ; type = type.BaseType) {
            var field = type.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
            if (field != null) {
                return field.GetValue(target);
            }
        }
    }

    internal static void Call(object target, string name, params object[] args) {
        // Only non-public instance methods are found. A public method name gives null.
        target.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(target, args);
    }

    // Runs action; the first form of type T that it shows is answered (by default closed) and returned.
    internal static T Answer<T>(Action action, Action<T> answer = null) where T : Form {
        T shown = null;
        // A WinForms timer ticks on the UI thread only while messages are pumped, such as inside
        // the loop of a modal form that action shows.
        var timer = new System.Windows.Forms.Timer { Interval = 50 };
        timer.Tick += (s, e) => {
            // shown is set at most once, so only the first visible T is answered. If none appears,
            // null is returned.
            if (shown == null && (shown = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible)) != null) {
                (answer ?? (f => f.Close()))(shown);
            }
        };
        timer.Start();
        try {
            action();
        } finally {
            // The timer is stopped even when action throws, so it cannot answer forms shown by
            // later tests.
            timer.Stop();
        }
        return shown;
    }

    private static void Fill(RenewalDialog dialog) {
        for (int i = 0; i < 4; i++) {
            ((TextBox)Field(dialog, Boxes[i])).Text = Parts[i];
        }
    }

    [Fact]
    public void PastedKeyFillsTheFourBoxes() {
        var dialog = new RenewalDialog(false);
        // The key has spaces around it and dashes between its parts, so the tick must trim and
        // split it into four.
        Clipboard.SetText(" ABCDE-12345-FGHIJ-67890 ");
        Call(dialog, "OnClipboardTimerTick", null, EventArgs.Empty);

        ((TextBox)Field(dialog, "txt_Key1")).Text = "A";

        Assert.Equal(Parts, Boxes.Select(box => ((TextBox)Field(dialog, box)).Text));
    }

    [Fact]
    public void RefusedKeyShowsTheRefusedNoticeAndStaysUnregistered() {
        var dialog = new RenewalDialog(false);
        Fill(dialog);

        var notice = Answer<ExpiryNoticeForm>(() => Call(dialog, "OnActivateClick", null, EventArgs.Empty));

        Assert.NotNull(notice);
        Assert.Equal(StringResources.KeyCheckErrorMessage(), ((Label)Field(notice, "messageLabel")).Text);
        Assert.False(LicenseState.IsRegistered());
    }

    [Fact]
    public void AcceptedKeyIsSavedRegistersAndCloses() {
        var form = new MainForm(new string[0]);
        var dialog = new RenewalDialog(false);
        dialog.SetHost(form);
        Fill(dialog);
        dialog.Show();
        // The test's own listener accepts the registration.
        int port = StandIn.FreePort();
        var listener = new HttpListener();
        listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
        listener.Start();
        // The thread is a background one so it cannot keep the process alive. Closing the listener
        // makes GetContext throw, and the empty catch then ends the loop.
        new Thread(() => {
            try {
                while (true) {
                    var context = listener.GetContext();
                    // Every request gets the same body, whatever its path.
                    byte[] body = Encoding.UTF8.GetBytes("{\"status\":\"Ok\"}");
                    context.Response.OutputStream.Write(body, 0, body.Length);
                    context.Response.Close();
                }
            } catch (Exception) {
            }
        }) { IsBackground = true }.Start();
        Environment.SetEnvironmentVariable(Backoffice.BaseAddressVariable, "http://127.0.0.1:" + port + "/");
        try {
            // The completion handler gets this result directly, without a key check being run.
            var accepted = new RunWorkerCompletedEventArgs(Tuple.Create(default(KeyStatusEnum), 0L), null, false);
            Answer<ActivationDialog>(() => Call(dialog, "OnKeyCheckCompleted", null, accepted));
            Assert.True(LicenseState.IsRegistered());
            // The saved key is the four parts put into the string table's pattern.
            Assert.Equal(string.Format(StringTable.Get(-1082063037), Parts), Mutual.RegisteredKey);
            Assert.True(dialog.IsDisposed);
        } finally {
            listener.Close();
            // The saved key value is removed from the current user's hive. The ?. allows a missing
            // subkey, and false allows a missing value.
            Microsoft.Win32.Registry.CurrentUser.OpenSubKey(LicenseState.SubKeyName, true)?.DeleteValue("Key", false);
        }
    }
}
