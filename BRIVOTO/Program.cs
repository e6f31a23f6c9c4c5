/// <summary>
/// Startup code for a Windows Forms application. One command-line mode makes Main signal other
/// running copies of the same executable through per-process named events, wait for them to exit,
/// and return without showing any UI. Otherwise Main logs startup details, honours an optional
/// delay argument and updates license state. It stops if a license check fails or another instance
/// already owns the named mutex. It then installs crash handlers, migrates settings and runs the
/// main form, and afterwards saves settings and releases the mutex. Both exception handlers log the
/// error, build a crash report and kill the process.
/// </summary>
internal static class Program {
    [global::System.STAThread()]
    private static void Main(string[] args) {
        // The first argument is compared case-insensitively with a string-table entry; only that
        // first position selects this mode.
        if (((args.Length != 0) 
                    && ((0 == global::System.String.Compare(args[0], StringTable.Get(-1082062023), global::System.StringComparison.OrdinalIgnoreCase))))) {
            global::System.Diagnostics.Process[] processes = global::System.Diagnostics.Process.GetProcessesByName(global::System.Diagnostics.Process.GetCurrentProcess().ProcessName);
            foreach (global::System.Diagnostics.Process p in processes) {
                if ((p.Id != global::System.Diagnostics.Process.GetCurrentProcess().Id)) {
                    // The event name is a fixed prefix plus the target's process id, so each other
                    // copy is reached only through its own event, which is created here if it does
                    // not yet exist.
                    string uniqueEventName = (StringTable.Get(-1082044630) + p.Id.ToString());
                    global::System.Threading.EventWaitHandle waitHandle = new global::System.Threading.EventWaitHandle(false, global::System.Threading.EventResetMode.ManualReset, uniqueEventName);
                    waitHandle.Set();
                    // Each process gets up to 8888 ms to exit; if one does not, the loop stops and
                    // any remaining processes are not signalled.
                    if ((p.WaitForExit(8888) == false)) {
                        break;
                    }
                }
            }
            return;
        }
        // The matching call with 1 runs only after the message loop ends, so it is skipped on
        // every early return.
        Setup.Logger.WriteErrorLog(string.Empty, -1);
        string strMsg = string.Format(StringTable.Get(-1082062135), Setup.Mutual.Is64BitOS ? global::System.Environment.GetEnvironmentVariable(StringTable.Get(-1082062109)) : global::System.Environment.GetFolderPath(global::System.Environment.SpecialFolder.ProgramFiles), Setup.LabelSetup.LabelName, Setup.LabelSetup.LabelNameNoSpace);
        Setup.Logger.WriteErrorLog((StringTable.Get(-1082062085) + strMsg));
        foreach (string arg in args) {
            Setup.Logger.WriteErrorLog(arg);
        }
        string computerId = Setup.Mutual.ComputerId;
        if (((args != null) 
                    && (0 != args.Length))) {
            foreach (string arg in args) {
                // Any argument containing the marker is split on '+'; if it does not split into
                // exactly two parts, or the count does not parse, the break ends the scan of all
                // later arguments too.
                if (arg.Contains(StringTable.Get(-1082062181))) {
                    string[] parts = arg.Split(new char[] {
                                '+'});
                    if ((parts.Length != 2)) {
                        break;
                    }
                    string minutesText = parts[1].Replace(StringTable.Get(-1082042012), string.Empty);
                    int minutes;
                    if ((int.TryParse(minutesText, out minutes) == false)) {
                        break;
                    }
                    global::System.DateTime start = global::System.DateTime.Now;
                    // The number after '+' counts minutes: "+5" waits until 300
                    // seconds have passed, polling every 100 ms. Zero or a negative value waits no
                    // time.
                    while (global::System.DateTime.Now.Subtract(start).TotalSeconds <= (60 * minutes)) {
                        global::System.Threading.Thread.Sleep(100);
                    }
                }
            }
        }
        if (((0 != args.Length) 
                    && global::System.Linq.Enumerable.Contains(args, StringTable.Get(-1082044604)))) {
            // Runs only when that exact argument is present; the current time is passed to
            // LicenseState, and the flag is set only when the aun check returns false.
            LicenseState.atu(global::System.DateTime.Now);
            if ((LicenseState.aun() == false)) {
                LicenseState.atp(true);
            }
        }
        // Visual styles must be enabled before any window is created, so this precedes the message
        // box and the main form.
        global::System.Windows.Forms.Application.EnableVisualStyles();
        global::System.Windows.Forms.Application.SetCompatibleTextRenderingDefault(false);
        // On failure the program returns before starting the background thread or taking the
        // mutex.
        if ((LicenseCheck.avk() == false)) {
            global::System.Windows.Forms.MessageBox.Show(string.Format(StringResources.LicenseCheckFailedMessage(), Setup.LabelSetup.LabelNameNoSpace), global::System.Windows.Forms.Application.ProductName, global::System.Windows.Forms.MessageBoxButtons.OK, global::System.Windows.Forms.MessageBoxIcon.Hand);
            global::System.Windows.Forms.Application.Exit();
            return;
        }
        // IsBackground keeps this thread from holding the process open once the main form closes.
        global::System.Threading.Thread t = new global::System.Threading.Thread(BackgroundWorker2.bku) {
                    IsBackground = true};
        t.Start();
        string restartMarkerPath = global::System.IO.Path.Combine(Setup.Mutual.LocalAppDataFolder, StringTable.Get(-1082045107));
        // The loop waits until the file is gone, for at most 100 tries (about 10 seconds), so a
        // file whose delete keeps failing does not block startup.
        int tries = 0;
        while ((global::System.IO.File.Exists(restartMarkerPath) && (tries++ < 100))) {
            Setup.Mutual.DeleteFile(restartMarkerPath);
            global::System.Threading.Thread.Sleep(100);
        }
        bool onlyInstance = false;
        // The mutex is requested as initially owned under the label name; a second instance gets
        // onlyInstance false, logs and exits.
        global::System.Threading.Mutex mutex = new global::System.Threading.Mutex(true, Setup.LabelSetup.LabelName, out onlyInstance);
        if ((false == onlyInstance)) {
            Setup.Mutual.WriteLog(StringTable.Get(-1082062175), StringTable.Get(-1082062157));
            global::System.Windows.Forms.Application.Exit();
            return;
        }
        // The handlers are added only after the single-instance check, so exceptions thrown
        // earlier do not reach them.
        global::System.AppDomain.CurrentDomain.UnhandledException += new global::System.UnhandledExceptionEventHandler(Program.OnUnhandledException);
        global::System.Windows.Forms.Application.ThreadException += new global::System.Threading.ThreadExceptionEventHandler(Program.OnThreadException);
        LicenseCheck.avk(true);
        if (LicenseState.auz()) {
            LicenseState.auz(false);
            LicenseState.atp(global::System.DateTime.Now);
            LicenseState.atp(true);
        }

        try {
            // A failed Upgrade is swallowed, yet the flag is still cleared and saved, so migration
            // is tried once; the outer catch also swallows errors from reading or saving.
            if (BRIVOTO.Properties.Settings.Default.UpgradeRequired) {
                try {
                    BRIVOTO.Properties.Settings.Default.Upgrade();
                } catch {
                }
                BRIVOTO.Properties.Settings.Default.UpgradeRequired = false;
                BRIVOTO.Properties.Settings.Default.Save();
            }
        } catch {
        }
        string emailInfo = string.Empty;
        LicenseState.aun(Setup.Mutual.KeyValid(true, true, out emailInfo));
        Setup.Logger.DeleteLog(Setup.Mutual.LogPath);
        Setup.Logger.RecreateCleanRecords();
        Setup.Mutual.GetReviverConfig();
        MainForm mainForm = new MainForm(args);
        // Run blocks until the main form closes; the cleanup below runs only after a normal close.
        global::System.Windows.Forms.Application.Run(mainForm);
        LicenseCheck.avk(false);
        BRIVOTO.Properties.Settings.Default.Save();
        // ReleaseMutex is called on the same thread that created and owns the mutex, as it must
        // be.
        mutex.ReleaseMutex();
        Setup.Logger.WriteErrorLog(string.Empty, 1);
    }
 
    private static void OnUnhandledException(object sender, global::System.UnhandledExceptionEventArgs e) {
        Setup.Logger.WriteErrorLog(e.ExceptionObject.ToString());
        new CrashReport((global::System.Exception)(e.ExceptionObject));
        // Killing the process right after the report stops it from continuing in an unknown state.
        global::System.Diagnostics.Process.GetCurrentProcess().Kill();
    }
  
    private static void OnThreadException(object sender, global::System.Threading.ThreadExceptionEventArgs e) {
        Setup.Logger.WriteErrorLog(e.Exception.Message);
        new CrashReport(e.Exception);
        global::System.Diagnostics.Process.GetCurrentProcess().Kill();
    }
}
