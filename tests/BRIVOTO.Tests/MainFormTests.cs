using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Setup;
using Xunit;

// The main window against the backoffice stand-in; needs a display (xvfb-run).
[Collection("Serial")]
public class MainFormTests : IDisposable {
    private readonly BackofficeServer server;

    public MainFormTests() {
        server = StandIn.Start();
    }

    public void Dispose() {
        StandIn.Stop(server);
    }

    [Fact]
    public void ProgramStartShowsMainFormOnHome() {
        Type frontPage = null;
        Exception error = null;
        // Idle runs on the UI thread whenever its queue empties. frontPage makes the check run
        // once, and closing the application lets Main return.
        EventHandler onIdle = (s, e) => {
            MainForm form = Application.OpenForms.OfType<MainForm>().FirstOrDefault();
            if (frontPage != null || form == null || !form.Visible) {
                return;
            }
            frontPage = form.Controls[0].GetType();
            form.CloseApplication();
        };
        var ui = new Thread(() => {
            Application.Idle += onIdle;
            try {
                // Main is non-public and static on Program. An exception from it arrives wrapped
                // by Invoke and is kept to assert on the test thread.
                typeof(MainForm).Assembly.GetType("Program").GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new object[] { new string[0] });
            } catch (Exception ex) {
                error = ex;
            }
            Application.Idle -= onIdle;
        });
        // WinForms needs an STA thread, and the state must be set before Start.
        ui.SetApartmentState(ApartmentState.STA);
        ui.Start();

        // The cap makes a Main that never returns fail the test instead of hanging it.
        Assert.True(ui.Join(TimeSpan.FromMinutes(2)));
        Assert.Null(error);
        Assert.Equal(typeof(HomePanel), frontPage);
    }

    [Fact]
    public void SideNavigationLabelsSwitchPages() {
        var form = new MainForm(new string[0]);
        form.Show();
        try {
            Assert.IsType<HomePanel>(form.Controls[0]);
            Assert.IsType<BRIVOTO.Startup>(ClickNav(form, -1082044297));
            Assert.IsType<UtilityPanel>(ClickNav(form, -1082044292));
            Assert.IsType<BRIVOTO.DeepCleaner>(ClickNav(form, -1082044306));
            Assert.IsType<HomePanel>(ClickNav(form, -1082044328));
            // The cleaner page is refused while the deep cleaner's analysis runs.
            Assert.IsType<HomePanel>(ClickNav(form, -1082044319));
        } finally {
            form.CloseApplication();
        }
    }

    [Fact]
    public void MainFormOpensWhenTheConfigHasNoPhoneNumber() {
        string config = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data", "config.json");
        string served = File.ReadAllText(config);
        // The quoted number is replaced with JSON null in the config file. The finally writes the
        // original text back for the other tests.
        File.WriteAllText(config, served.Replace("\"1-800-555-0199\"", "null"));
        try {
            var form = new MainForm(new string[0]);
            form.Show();
            Assert.IsType<HomePanel>(form.Controls[0]);
            form.CloseApplication();
        } finally {
            File.WriteAllText(config, served);
        }
    }

    // Clicks the named side label on the page in front and returns the page in front afterwards.
    private static Control ClickNav(MainForm form, int labelId) {
        // The label is looked up by control name among the front page's controls, so each page
        // must carry its own side labels.
        Control label = form.Controls[0].Controls[StringTable.Get(labelId)];
        // OnClick is protected, so it is called through reflection. This raises Click without the
        // label having to be hit on screen.
        typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(label, new object[] { EventArgs.Empty });
        return form.Controls[0];
    }
}
