/*
 * Hosts the application's borderless main window. It fetches a remote configuration, fills it with
 * machine details from WMI and the registry, and builds twelve page panels. Each panel gets its
 * own copies of the side navigation and information labels, and the form switches pages by
 * bringing one panel to the front. NavigateToPage is the hub: menu items, cloned side labels,
 * hit-tested clicks and command-line switches all go through it, and HighlightNav then recolours
 * the labels on the pages it shows. Saved scan results are read back from encrypted XML files into
 * static counters, scanner objects and a registry tree. Closing hides to the tray, shows a
 * purchase dialog or exits, depending on the forceClose and exitRequested flags and the license
 * state.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Management;
using System.Net;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;
using RALNEZO;
using Microsoft.Win32;
using Papirkurv;
using Setup;
using Size = System.Drawing.Size;

public sealed class MainForm : Form
{
    /// <summary>
    /// Created near the end of the constructor from Mutual.LogPath. LogMessage and LogLine go
    /// through it, so calling either before that point dereferences null.
    /// </summary>
    private Logger logger;

    /// <summary>
    /// Non-null exactly while a ProgressOverlay is open. ShowOverlay and HideOverlay use it so that
    /// at most one overlay exists and HideOverlay can be called any number of times.
    /// </summary>
    private Form overlayForm;

    /// <summary>
    /// Fetched from Backoffice in the constructor and then changed in place. LoadSystemInfo writes
    /// the machine fields, LoadBanners stores downloaded images, and a pending renewal replaces
    /// Buylink with Buyrenew.
    /// </summary>
    public LabelConfig Config;

    /// <summary>
    /// Template labels built by CreateSideLabels. They are never added to this form. Each panel
    /// receives its own clone, which keeps the template's Name, and AttachNavHandlers, SetNavColors
    /// and HideRenewLabels later look the clones up by that Name.
    /// </summary>
    public KryptonWrapLabel HomeNavLabel;

    public KryptonWrapLabel ScanNavLabel;

    public KryptonWrapLabel CleanNavLabel;

    public KryptonWrapLabel ToolsNavLabel;

    public KryptonWrapLabel SettingsNavLabel;

    /// <summary>
    /// Information templates whose text comes from Config fields that LoadSystemInfo fills, so they
    /// can only be built after it has run.
    /// </summary>
    public KryptonWrapLabel ComputerNameLabel;

    public KryptonWrapLabel MotherboardLabel;

    public KryptonWrapLabel ProcessorLabel;

    public KryptonWrapLabel OsLabel;

    public KryptonWrapLabel MemoryLabel;

    /// <summary>
    /// Carries the renewal caption when Config.NeedsRenewal is set and the activation caption
    /// otherwise. HideRenewLabels hides its clones.
    /// </summary>
    public KryptonWrapLabel RenewLabel;

    /// <summary>
    /// Built at the end of the constructor, owned by this form and set topmost; this class itself
    /// never shows it.
    /// </summary>
    public ConfirmDialog Splash;

    /// <summary>
    /// Set by CheckForcedUpdate. When true, MainForm_Shown prompts for the update and skips the
    /// rest of its start-up steps.
    /// </summary>
    private bool forcedUpdatePending;

    /// <summary>
    /// Working-area size of the primary screen at construction. OnDisplaySettingsChanged restarts
    /// the application when the current size differs from it.
    /// </summary>
    private Size initialScreenSize;

    private Size currentScreenSize;

    /// <summary>
    /// Set by command-line switches in MainForm_Load, where it takes priority over startScan. It is
    /// reset to false when handling an argument throws.
    /// </summary>
    private bool autoLaunchClean;

    /// <summary>
    /// Set by CheckPushUpdate. MainForm_Shown then asks about the update but continues its start-up
    /// whatever the answer.
    /// </summary>
    private bool pushUpdatePending;

    /// <summary>
    /// The scanner objects are created once by EnsureScanners and filled from saved results by
    /// LoadFileScanItems and LoadCookieScanItems.
    /// </summary>
    public SysTempScanner TempScanner;

    public IeTmpInternetFileScanner InternetCacheScanner;

    public SysLogScanner LogScanner;

    public SysMemoryDumpScanner MemoryDumpScanner;

    public ExplorerThumbCacheScanner ThumbCacheScanner;

    public WinSearchScanner SearchIndexScanner;

    public RecycleQuick RecycleBinScanner;

    public KolaciciCh ChromeCookieScanner;

    public KolaciciFf FirefoxCookieScanner;

    public KolaciciEdgium EdgeCookieScanner;

    /// <summary>
    /// Set for unregistered users by the first switch tested in MainForm_Load. MainForm_Shown then
    /// opens the cleaner page through ShowMainPage.
    /// </summary>
    private bool showMainOnShown;

    /// <summary>
    /// Static counters shared by every MainForm instance. LoadFileErrorCounts and
    /// LoadRegistryErrorCounts fill them from saved tables, and other code reads and writes them
    /// through the static getters and setters. They stay zero when no table or matching column is
    /// found.
    /// </summary>
    private static int recycleBinRetained;

    private static int ieWindowsTempRetained;

    private static int windowsTempRetained;

    private static int windowsLogFileRetained;

    private static int memoryDumpFileRetained;

    private static int thumbCacheRetained;

    private static int windowsSearchRetained;

    private static int chromeCookiesRetained;

    private static int firefoxCookiesRetained;

    private static int edgeCookiesRetained;

    private static int recycleBinLimit;

    private static int ieWindowsTempLimit;

    private static int windowsTempLimit;

    private static int windowsLogFileLimit;

    private static int memoryDumpFileLimit;

    private static int thumbCacheLimit;

    private static int windowsSearchLimit;

    private static int registryRetained;

    private static int registryLimit;

    private static int chromeCookiesLimit;

    private static int firefoxCookiesLimit;

    private static int edgeCookiesLimit;

    /// <summary>
    /// Made visible in InitializeComponent but hidden again at once by the constructor.
    /// MainForm_Shown and the hide-to-tray path of FormClosing show it, and returning the window to
    /// the normal state hides it.
    /// </summary>
    private NotifyIcon trayIcon;

    private ContextMenuStrip trayMenu;

    /// <summary>
    /// The tray menu's only item. FormClosing hides it while the purchase dialog is open.
    /// </summary>
    private ToolStripMenuItem exitMenuItem;

    private KryptonContextMenuItems trayMenuItems;

    /// <summary>
    /// All twelve page panels are docked to fill the form and stacked in its Controls collection,
    /// so the visible page is whichever was last brought to the front.
    /// </summary>
    private BRIVOTO.Startup startupPanel;

    private BRIVOTO.Duplicates duplicatesPanel;

    private BRIVOTO.DeepCleaner deepCleanerPanel;

    private CleanerPanel cleanerPanel;

    private HomePanel homePanel;

    private BackupPanel backupPanel;

    private DefragPanel defragPanel;

    /// <summary>
    /// Public, unlike the other panels. Both the Podesavanja page and the RestoreBackup tab bring
    /// it forward.
    /// </summary>
    public UtilityPanel utilityPanel;

    private CleanupPanel cleanupPanel;

    private SystemRestoreControl restorePanel;

    private AfterPanel afterPanel;

    private KryptonContextMenuItems menuItems;

    private KryptonContextMenuItem supportMenuItem;

    private KryptonContextMenuSeparator supportSeparator;

    private KryptonContextMenuItem settingsMenuItem;

    private KryptonContextMenuSeparator settingsSeparator;

    private KryptonContextMenuItem updateMenuItem;

    private KryptonContextMenuSeparator updateSeparator;

    private KryptonContextMenuItem helpMenuItem;

    private KryptonContextMenuItems extraMenuItems;

    /// <summary>
    /// Hides the inherited Control.ContextMenu member through new. It holds the support, settings,
    /// update, help, uninstall and activate items created in InitializeComponent.
    /// </summary>
    public new KryptonContextMenu ContextMenu;

    private ScanPanel scanPanel;

    private KryptonContextMenuSeparator activateSeparator;

    private KryptonContextMenuItem activateMenuItem;

    private KryptonContextMenuSeparator uninstallSeparator;

    private KryptonContextMenuItem uninstallMenuItem;

    /// <summary>
    /// These Win32 imports are used only by HandleTitleBarPress.
    /// </summary>
    [DllImport("user32.dll")]
    public static extern int SendMessage(IntPtr hWnd, int Msg, int wParam, int lParam);

    [DllImport("user32.dll")]
    public static extern bool ReleaseCapture();

    /// <summary>
    /// Set by the tray exit item so that FormClosing skips hiding to the tray even when
    /// LicenseState.ExitOnClose is false.
    /// </summary>
    private bool exitRequested = false;

    /// <summary>
    /// When true, FormClosing skips both the hide-to-tray path and the purchase dialog. Restart,
    /// update, forced update and the exit watcher set it before calling Close.
    /// </summary>
    private bool forceClose = false;

    /// <summary>
    /// Starts false and no code in this class assigns it later. It is handed on to the cleaner,
    /// scan and after panels.
    /// </summary>
    private bool cleanOption = false;

    /// <summary>
    /// Set by a command-line switch. The next Stiranje navigation passes it to RefreshResults and
    /// then clears it, so it takes effect once.
    /// </summary>
    private bool startScan = false;

    /// <summary>
    /// Set by either of two purchase switches in MainForm_Load. MainForm_Shown then opens the
    /// renewal dialog.
    /// </summary>
    private bool openRegistration = false;

    /// <summary>
    /// Supplies the registered and unregistered background images that ApplyBackgrounds picks
    /// between.
    /// </summary>
    private BannerImageSet bannerImages = new BannerImageSet();

    /// <summary>
    /// Owns the tray icon and tray menu, so Dispose frees them together with the form.
    /// </summary>
    private IContainer components = null;

    /// <summary>
    /// Builds the window in a fixed order. Config must be fetched before LoadSystemInfo writes into
    /// it, and both must precede CreateSideLabels, which reads the machine fields and NeedsRenewal.
    /// The template labels must exist before the panels clone them, and the panels before the Apply
    /// methods and SetHost calls reach into them.
    /// </summary>
    public MainForm(string[] args)
    {
        // UserPaint with AllPaintingInWmPaint and DoubleBuffer paints the form into an off-screen
        // buffer in a single paint pass, which limits flicker behind the full-size panels.
        SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);
        // The culture is set before InitializeComponent because the menu captions built there come
        // from StringResources.
        StringResources.SetCulture(new CultureInfo(Mutual.MyCultureInfo()));
        InitializeComponent();
        StartExitWatcher();
        // One icon serves both the window and the tray. The tray icon is then hidden until
        // MainForm_Shown, although InitializeComponent left it visible.
        base.Icon = (trayIcon.Icon = MediaResources.ResourceIcon());
        SetTrayIconVisible(false);
        // The chained assignment puts LabelName into both the tray tooltip and the window title.
        // The next two lines reuse it for the balloon title and text.
        string labelName = trayIcon.Text = (base.Text = LabelSetup.LabelName);
        trayIcon.BalloonTipTitle = labelName;
        trayIcon.BalloonTipText = labelName;
        Backoffice backoffice = new Backoffice(Mutual.RegisteredKey);
        Config = backoffice.RemoteConfig();
        StoreScreenSize();
        LoadSystemInfo();
        // Both checks only set flags. The prompts wait for MainForm_Shown, when the window exists
        // to own the dialogs.
        CheckForcedUpdate(Config.ForceUpdate);
        CheckPushUpdate(Config.PushUpdate);
        // Splash popups are enabled only when all three hold: the remote config allows them, the
        // local splash setting is on, and the product is not registered.
        bool showSplash = Config.ShowSplash && LicenseState.SplashEnabled() && !LicenseState.IsRegistered();
        // Start-up registration and every scheduled task use this executable's path, taken from
        // the assembly location.
        Mutual.EnableDisableOnStartup(LicenseState.RunAtStartup(), base.GetType().Assembly.Location);
        Mutual.SchedulePopup(base.GetType().Assembly.Location, Config.Splashpopuptime, showSplash, LicenseState.IsRegistered());
        Mutual.SchedulePopupFourHoursBefore(base.GetType().Assembly.Location, Config.Splashpopuptime, showSplash, LicenseState.IsRegistered());
        Mutual.SchedulePopupFourHoursAfter(base.GetType().Assembly.Location, Config.Splashpopuptime, showSplash, LicenseState.IsRegistered());
        Mutual.ScheduleTrialOffer(base.GetType().Assembly.Location, LicenseState.GetTrialOffer(), LicenseState.GetInstallDate(), LicenseState.IsRegistered());
        Mutual.DiscountTask(LicenseState.GetDiscountDate(), LicenseState.GetInstallDate(), LicenseState.IsRegistered());
        // The push popup task needs all four remote fields. A missing time, an empty GUID, or a
        // null image or link skips it.
        if (Config.ForcePopupTime.HasValue && !string.IsNullOrEmpty(Config.ForcePopupGuid) && Config.ForcePopupImage != null && Config.ForcePopupLink != null)
        {
            Mutual.CreatePushPopupTask(Config.ForcePopupTime.Value, Config.ForcePopupGuid, Config.ForcePopupImage, Config.ForcePopupLink);
        }
        // Saved counters and saved scan items are restored before any panel exists. EnsureScanners
        // returns true on this first call, so both item loaders run.
        LoadRegistryErrorCounts();
        LoadFileErrorCounts();
        if (EnsureScanners())
        {
            LoadFileScanItems();
            LoadCookieScanItems();
        }
        // The template labels are built before the panels because each panel constructor takes
        // clones of them. Each panel needs its own copies because a WinForms control can have only
        // one parent.
        CreateSideLabels();
        // Each panel gets its own clones, and AttachNavHandlers then wires the clones inside it to
        // this form's navigation handlers by control name.
        scanPanel = new ScanPanel(CloneNavLabel(HomeNavLabel), CloneNavLabel(ScanNavLabel), CloneNavLabel(CleanNavLabel), CloneNavLabel(ToolsNavLabel), CloneNavLabel(SettingsNavLabel), CloneRenewLabel(RenewLabel), CloneInfoLabel(ComputerNameLabel), CloneInfoLabel(MotherboardLabel), CloneInfoLabel(ProcessorLabel), CloneInfoLabel(OsLabel), CloneInfoLabel(MemoryLabel));
        AttachNavHandlers(scanPanel);
        cleanupPanel = new CleanupPanel(CloneNavLabel(HomeNavLabel), CloneNavLabel(ScanNavLabel), CloneNavLabel(CleanNavLabel), CloneNavLabel(ToolsNavLabel), CloneNavLabel(SettingsNavLabel), CloneRenewLabel(RenewLabel), CloneInfoLabel(ComputerNameLabel), CloneInfoLabel(MotherboardLabel), CloneInfoLabel(ProcessorLabel), CloneInfoLabel(OsLabel), CloneInfoLabel(MemoryLabel));
        AttachNavHandlers(cleanupPanel);
        afterPanel = new AfterPanel(CloneNavLabel(HomeNavLabel), CloneNavLabel(ScanNavLabel), CloneNavLabel(CleanNavLabel), CloneNavLabel(ToolsNavLabel), CloneNavLabel(SettingsNavLabel), CloneRenewLabel(RenewLabel), CloneInfoLabel(ComputerNameLabel), CloneInfoLabel(MotherboardLabel), CloneInfoLabel(ProcessorLabel), CloneInfoLabel(OsLabel), CloneInfoLabel(MemoryLabel));
        AttachNavHandlers(afterPanel);
        utilityPanel = new UtilityPanel(CloneNavLabel(HomeNavLabel), CloneNavLabel(ScanNavLabel), CloneNavLabel(CleanNavLabel), CloneNavLabel(ToolsNavLabel), CloneNavLabel(SettingsNavLabel), CloneRenewLabel(RenewLabel), CloneInfoLabel(ComputerNameLabel), CloneInfoLabel(MotherboardLabel), CloneInfoLabel(ProcessorLabel), CloneInfoLabel(OsLabel), CloneInfoLabel(MemoryLabel));
        AttachNavHandlers(utilityPanel);
        defragPanel = new DefragPanel(CloneNavLabel(HomeNavLabel), CloneNavLabel(ScanNavLabel), CloneNavLabel(CleanNavLabel), CloneNavLabel(ToolsNavLabel), CloneNavLabel(SettingsNavLabel), CloneRenewLabel(RenewLabel), CloneInfoLabel(ComputerNameLabel), CloneInfoLabel(MotherboardLabel), CloneInfoLabel(ProcessorLabel), CloneInfoLabel(OsLabel), CloneInfoLabel(MemoryLabel));
        AttachNavHandlers(defragPanel);
        backupPanel = new BackupPanel(CloneNavLabel(HomeNavLabel), CloneNavLabel(ScanNavLabel), CloneNavLabel(CleanNavLabel), CloneNavLabel(ToolsNavLabel), CloneNavLabel(SettingsNavLabel), CloneRenewLabel(RenewLabel), CloneInfoLabel(ComputerNameLabel), CloneInfoLabel(MotherboardLabel), CloneInfoLabel(ProcessorLabel), CloneInfoLabel(OsLabel), CloneInfoLabel(MemoryLabel));
        AttachNavHandlers(backupPanel);
        homePanel = new HomePanel(CloneNavLabel(HomeNavLabel), CloneNavLabel(ScanNavLabel), CloneNavLabel(CleanNavLabel), CloneNavLabel(ToolsNavLabel), CloneNavLabel(SettingsNavLabel), CloneRenewLabel(RenewLabel), CloneInfoLabel(ComputerNameLabel), CloneInfoLabel(MotherboardLabel), CloneInfoLabel(ProcessorLabel), CloneInfoLabel(OsLabel), CloneInfoLabel(MemoryLabel));
        AttachNavHandlers(homePanel);
        cleanerPanel = new CleanerPanel(CloneNavLabel(HomeNavLabel), CloneNavLabel(ScanNavLabel), CloneNavLabel(CleanNavLabel), CloneNavLabel(ToolsNavLabel), CloneNavLabel(SettingsNavLabel), CloneRenewLabel(RenewLabel), CloneInfoLabel(ComputerNameLabel), CloneInfoLabel(MotherboardLabel), CloneInfoLabel(ProcessorLabel), CloneInfoLabel(OsLabel), CloneInfoLabel(MemoryLabel));
        AttachNavHandlers(cleanerPanel);
        duplicatesPanel = new BRIVOTO.Duplicates(CloneNavLabel(HomeNavLabel), CloneNavLabel(ScanNavLabel), CloneNavLabel(CleanNavLabel), CloneNavLabel(ToolsNavLabel), CloneNavLabel(SettingsNavLabel), CloneRenewLabel(RenewLabel), CloneInfoLabel(ComputerNameLabel), CloneInfoLabel(MotherboardLabel), CloneInfoLabel(ProcessorLabel), CloneInfoLabel(OsLabel), CloneInfoLabel(MemoryLabel));
        AttachNavHandlers(duplicatesPanel);
        deepCleanerPanel = new BRIVOTO.DeepCleaner(CloneNavLabel(HomeNavLabel), CloneNavLabel(ScanNavLabel), CloneNavLabel(CleanNavLabel), CloneNavLabel(ToolsNavLabel), CloneNavLabel(SettingsNavLabel), CloneRenewLabel(RenewLabel), CloneInfoLabel(ComputerNameLabel), CloneInfoLabel(MotherboardLabel), CloneInfoLabel(ProcessorLabel), CloneInfoLabel(OsLabel), CloneInfoLabel(MemoryLabel));
        AttachNavHandlers(deepCleanerPanel);
        startupPanel = new BRIVOTO.Startup(CloneNavLabel(HomeNavLabel), CloneNavLabel(ScanNavLabel), CloneNavLabel(CleanNavLabel), CloneNavLabel(ToolsNavLabel), CloneNavLabel(SettingsNavLabel), CloneRenewLabel(RenewLabel), CloneInfoLabel(ComputerNameLabel), CloneInfoLabel(MotherboardLabel), CloneInfoLabel(ProcessorLabel), CloneInfoLabel(OsLabel), CloneInfoLabel(MemoryLabel));
        AttachNavHandlers(startupPanel);
        restorePanel = new SystemRestoreControl(CloneNavLabel(HomeNavLabel), CloneNavLabel(ScanNavLabel), CloneNavLabel(CleanNavLabel), CloneNavLabel(ToolsNavLabel), CloneNavLabel(SettingsNavLabel), CloneRenewLabel(RenewLabel), CloneInfoLabel(ComputerNameLabel), CloneInfoLabel(MotherboardLabel), CloneInfoLabel(ProcessorLabel), CloneInfoLabel(OsLabel), CloneInfoLabel(MemoryLabel));
        AttachNavHandlers(restorePanel);
        // The backup, defrag, cleanup and utility panels share the same four tab captions,
        // assigned in one chained statement per tab.
        backupPanel.FirstTabLabel.Text = defragPanel.FirstTabLabel.Text = cleanupPanel.FirstTabLabel.Text = utilityPanel.FirstTabLabel.Text = StringResources.RegistrySettingsTabText();
        backupPanel.SecondTabLabel.Text = defragPanel.SecondTabLabel.Text = cleanupPanel.SecondTabLabel.Text = utilityPanel.SecondTabLabel.Text = StringResources.FileSettingsTabText();
        backupPanel.ThirdTabLabel.Text = defragPanel.ThirdTabLabel.Text = cleanupPanel.ThirdTabLabel.Text = utilityPanel.ThirdTabLabel.Text = StringResources.IgnoreListTabText();
        backupPanel.FourthTabLabel.Text = defragPanel.FourthTabLabel.Text = cleanupPanel.FourthTabLabel.Text = utilityPanel.FourthTabLabel.Text = StringResources.GeneralSettingsTabText();
        // These Apply steps set backgrounds, banners, version text, link colours and phone labels
        // on every panel, so they must come after the panels are created.
        ApplyBackgrounds();
        LoadBanners();
        ApplyVersionLabels();
        ApplyHelpLinkColors();
        ApplyPhoneLabels();
        homePanel.SetMainWindow(this);
        cleanerPanel.BindProfile(this);
        startupPanel.SetHost(this);
        backupPanel.SetHost(this);
        defragPanel.SetHost(this);
        cleanupPanel.SetHost(this);
        utilityPanel.SetHost(this);
        duplicatesPanel.SetHost(this);
        deepCleanerPanel.SetHost(this);
        scanPanel.SetHost(this);
        afterPanel.SetHost(this);
        restorePanel.SetHost(this);
        homePanel.Dock = DockStyle.Fill;
        cleanerPanel.Dock = DockStyle.Fill;
        startupPanel.Dock = DockStyle.Fill;
        backupPanel.Dock = DockStyle.Fill;
        defragPanel.Dock = DockStyle.Fill;
        cleanupPanel.Dock = DockStyle.Fill;
        utilityPanel.Dock = DockStyle.Fill;
        duplicatesPanel.Dock = DockStyle.Fill;
        deepCleanerPanel.Dock = DockStyle.Fill;
        scanPanel.Dock = DockStyle.Fill;
        afterPanel.Dock = DockStyle.Fill;
        restorePanel.Dock = DockStyle.Fill;
        // Every panel fills the whole client area, so the order in Controls decides which page is
        // visible until NavigateToPage brings one forward.
        base.Controls.Add(scanPanel);
        base.Controls.Add(cleanupPanel);
        base.Controls.Add(afterPanel);
        base.Controls.Add(utilityPanel);
        base.Controls.Add(defragPanel);
        base.Controls.Add(backupPanel);
        base.Controls.Add(homePanel);
        base.Controls.Add(cleanerPanel);
        base.Controls.Add(duplicatesPanel);
        base.Controls.Add(deepCleanerPanel);
        base.Controls.Add(restorePanel);
        base.Controls.Add(startupPanel);
        // With a renewal pending, Buylink is overwritten by Buyrenew, so every purchase link this
        // form opens later uses the renewal address. The renew label's caption was already chosen
        // from NeedsRenewal in CreateSideLabels.
        if (Config.NeedsRenewal)
        {
            Config.Buylink = Config.Buyrenew;
        }
        logger = new Logger(Mutual.LogPath);
        // The first page is Home with a null version check, so the startup choice dialog is not
        // opened here.
        NavigateToPage(ActionKind.Home, null, null);
        BackgroundWorker2.Start();
        Thread.Sleep(500);
        // The renew labels stay visible for unregistered users. RefreshAllPanels hides them
        // without checking registration.
        if (LicenseState.IsRegistered())
        {
            HideRenewLabels();
        }
        Text = LabelSetup.LabelName;
        // ApplyMenuLabels reads Config.Support, so it has to come after the remote fetch.
        ApplyMenuLabels();
        ConfirmDialog confirmDialog = new ConfirmDialog(null, this, true, false);
        confirmDialog.Owner = this;
        confirmDialog.TopMost = true;
        confirmDialog.StartPosition = FormStartPosition.CenterParent;
        Splash = confirmDialog;
    }

    /// <summary>
    /// Returns the first table of the decrypted registry summary file, or null on any failure. A
    /// missing file, failed decryption or a DataSet with no tables all throw, and the catch turns
    /// each into null.
    /// </summary>
    public static DataTable ReadRegistryErrorsTable()
    {
        DataTable result;
        try
        {
            DataSet dataSet = Setup.Mutual.DecryptFile(Setup.Mutual.XmlRegistryErrorsPath);
            result = dataSet.Tables[0];
        }
        catch
        {
            result = null;
        }
        return result;
    }

    /// <summary>
    /// Columns that are absent are simply skipped. Every pass over the rows reads Rows[0], so only
    /// the first row's values matter and the loop repeats the same assignments once per row. An
    /// empty table leaves both counters as they were.
    /// </summary>
    private void LoadRegistryErrorCounts()
    {
        DataTable dataTable = ReadRegistryErrorsTable();
        if (dataTable != null)
        {
            foreach (DataRow item in dataTable.Rows)
            {
                if (item.Table.Columns.Contains(StringTable.Get(-1082045972)))
                {
                    SetRegistryRetained(Convert.ToInt32(dataTable.Rows[0][StringTable.Get(-1082045972)]));
                }
                if (item.Table.Columns.Contains(StringTable.Get(-1082046078)))
                {
                    SetRegistryLimit(Convert.ToInt32(dataTable.Rows[0][StringTable.Get(-1082046078)]));
                }
            }
        }
    }

    /// <summary>
    /// Same pattern as ReadRegistryErrorsTable, applied to the file summary: it returns the first
    /// table or null.
    /// </summary>
    public static DataTable ReadFileErrorsTable()
    {
        DataTable result;
        try
        {
            DataSet dataSet = Setup.Mutual.DecryptFile(Setup.Mutual.XmlFileErrorsPath);
            result = dataSet.Tables[0];
        }
        catch
        {
            result = null;
        }
        return result;
    }

    /// <summary>
    /// Copies up to twenty optional columns of the summary table, ten retained counts and ten
    /// limits, into the static counters. Each setter runs only when its column exists, and as in
    /// LoadRegistryErrorCounts the values always come from row 0.
    /// </summary>
    private void LoadFileErrorCounts()
    {
        DataTable dataTable = ReadFileErrorsTable();
        if (dataTable == null)
        {
            return;
        }
        foreach (DataRow item in dataTable.Rows)
        {
            if (item.Table.Columns.Contains(StringTable.Get(-1082046064)))
            {
                SetRecycleBinRetained(Convert.ToInt32(dataTable.Rows[0][StringTable.Get(-1082046064)]));
            }
            if (item.Table.Columns.Contains(StringTable.Get(-1082046042)))
            {
                SetIEWindowsTempRetained(Convert.ToInt32(dataTable.Rows[0][StringTable.Get(-1082046042)]));
            }
            if (item.Table.Columns.Contains(StringTable.Get(-1082046022)))
            {
                SetWindowsTempRetained(Convert.ToInt32(dataTable.Rows[0][StringTable.Get(-1082046022)]));
            }
            if (item.Table.Columns.Contains(StringTable.Get(-1082046131)))
            {
                SetWindowsLogFileRetained(Convert.ToInt32(dataTable.Rows[0][StringTable.Get(-1082046131)]));
            }
            if (item.Table.Columns.Contains(StringTable.Get(-1082046105)))
            {
                SetMemoryDumpFileRetained(Convert.ToInt32(dataTable.Rows[0][StringTable.Get(-1082046105)]));
            }
            if (item.Table.Columns.Contains(StringTable.Get(-1082046087)))
            {
                SetThumbCacheRetained(Convert.ToInt32(dataTable.Rows[0][StringTable.Get(-1082046087)]));
            }
            if (item.Table.Columns.Contains(StringTable.Get(-1082046195)))
            {
                SetWindowsSearchRetained(Convert.ToInt32(dataTable.Rows[0][StringTable.Get(-1082046195)]));
            }
            if (item.Table.Columns.Contains(StringTable.Get(-1082046175)))
            {
                SetChromeCookiesRetained(Convert.ToInt32(dataTable.Rows[0][StringTable.Get(-1082046175)]));
            }
            if (item.Table.Columns.Contains(StringTable.Get(-1082046151)))
            {
                SetFirefoxCookiesRetained(Convert.ToInt32(dataTable.Rows[0][StringTable.Get(-1082046151)]));
            }
            if (item.Table.Columns.Contains(StringTable.Get(-1082046250)))
            {
                SetEdgeCookiesRetained(Convert.ToInt32(dataTable.Rows[0][StringTable.Get(-1082046250)]));
            }
            if (item.Table.Columns.Contains(StringTable.Get(-1082046226)))
            {
                SetRecycleBinLimit(Convert.ToInt32(dataTable.Rows[0][StringTable.Get(-1082046226)]));
            }
            if (item.Table.Columns.Contains(StringTable.Get(-1082046212)))
            {
                SetIEWindowsTempLimit(Convert.ToInt32(dataTable.Rows[0][StringTable.Get(-1082046212)]));
            }
            if (item.Table.Columns.Contains(StringTable.Get(-1082046320)))
            {
                SetWindowsTempLimit(Convert.ToInt32(dataTable.Rows[0][StringTable.Get(-1082046320)]));
            }
            if (item.Table.Columns.Contains(StringTable.Get(-1082046293)))
            {
                SetWindowsLogFileLimit(Convert.ToInt32(dataTable.Rows[0][StringTable.Get(-1082046293)]));
            }
            if (item.Table.Columns.Contains(StringTable.Get(-1082046275)))
            {
                SetMemoryDumpFileLimit(Convert.ToInt32(dataTable.Rows[0][StringTable.Get(-1082046275)]));
            }
            if (item.Table.Columns.Contains(StringTable.Get(-1082046377)))
            {
                SetThumbCacheLimit(Convert.ToInt32(dataTable.Rows[0][StringTable.Get(-1082046377)]));
            }
            if (item.Table.Columns.Contains(StringTable.Get(-1082046357)))
            {
                SetWindowsSearchLimit(Convert.ToInt32(dataTable.Rows[0][StringTable.Get(-1082046357)]));
            }
            if (item.Table.Columns.Contains(StringTable.Get(-1082046337)))
            {
                SetChromeCookiesLimit(Convert.ToInt32(dataTable.Rows[0][StringTable.Get(-1082046337)]));
            }
            if (item.Table.Columns.Contains(StringTable.Get(-1082046441)))
            {
                SetFirefoxCookiesLimit(Convert.ToInt32(dataTable.Rows[0][StringTable.Get(-1082046441)]));
            }
            if (item.Table.Columns.Contains(StringTable.Get(-1082046420)))
            {
                SetEdgeCookiesLimit(Convert.ToInt32(dataTable.Rows[0][StringTable.Get(-1082046420)]));
            }
        }
    }

    /// <summary>
    /// Returns the first table of the decrypted per-file item list, or null when reading or
    /// decrypting fails.
    /// </summary>
    public static DataTable ReadFileErrorsDataTable()
    {
        DataTable result;
        try
        {
            DataSet dataSet = Setup.Mutual.DecryptFile(Setup.Mutual.XmlFileErrorsDataPath);
            result = dataSet.Tables[0];
        }
        catch
        {
            result = null;
        }
        return result;
    }

    /// <summary>
    /// Returns the first table of the decrypted cookie item list, or null when reading or
    /// decrypting fails.
    /// </summary>
    public static DataTable ReadCookieErrorsTable()
    {
        DataTable result;
        try
        {
            DataSet dataSet = Setup.Mutual.DecryptFile(Setup.Mutual.XmlCookiesErrorsDataPath);
            result = dataSet.Tables[0];
        }
        catch
        {
            result = null;
        }
        return result;
    }

    /// <summary>
    /// Turns each saved row into a FileItem and hands it to the scanner that its kind column names.
    /// Rows whose path no longer exists on disk are skipped. The recycle-bin test is a separate if,
    /// so a row is checked against it and then also against the else-if chain; a kind matching none
    /// of the values adds nothing. The scanners must already exist.
    /// </summary>
    public void LoadFileScanItems()
    {
        DataTable dataTable = ReadFileErrorsDataTable();
        if (dataTable == null)
        {
            return;
        }
        foreach (DataRow item in dataTable.Rows)
        {
            string path = item[StringTable.Get(-1082045500)].ToString();
            if (!File.Exists(path))
            {
                continue;
            }
            FileItem fileItem = new FileItem(path);
            if (item[StringTable.Get(-1082045481)].ToString() == StringTable.Get(-1082045471))
            {
                RecycleBinScanner.AddItem(fileItem);
            }
            if (item[StringTable.Get(-1082045481)].ToString() == StringTable.Get(-1082045453))
            {
                TempScanner.AddItem(fileItem);
            }
            else if (item[StringTable.Get(-1082045481)].ToString() == StringTable.Get(-1082045565))
            {
                InternetCacheScanner.AddItem(fileItem);
            }
            else if (item[StringTable.Get(-1082045481)].ToString() == StringTable.Get(-1082045546))
            {
                LogScanner.AddItem(fileItem);
            }
            else if (item[StringTable.Get(-1082045481)].ToString() == StringTable.Get(-1082045532))
            {
                MemoryDumpScanner.AddItem(fileItem);
            }
            else if (item[StringTable.Get(-1082045481)].ToString() == StringTable.Get(-1082045510))
            {
                ThumbCacheScanner.AddItem(fileItem);
            }
            else if (item[StringTable.Get(-1082045481)].ToString() == StringTable.Get(-1082045622))
            {
                SearchIndexScanner.AddItem(fileItem);
            }
        }
    }

    /// <summary>
    /// Rebuilds CookieItem objects from the saved rows and routes each by its kind column to one of
    /// the three cookie scanners; other kinds are ignored. The id, host, name and database-path
    /// columns are read through the DataRow indexer, which throws on a missing column, and nothing
    /// here catches that.
    /// </summary>
    public void LoadCookieScanItems()
    {
        DataTable dataTable = ReadCookieErrorsTable();
        if (dataTable == null)
        {
            return;
        }
        foreach (DataRow item in dataTable.Rows)
        {
            if (item[StringTable.Get(-1082045481)].ToString() == StringTable.Get(-1082045606))
            {
                string id = item[StringTable.Get(-1082045586)].ToString();
                string host = item[StringTable.Get(-1082045575)].ToString();
                string name = item[StringTable.Get(-1082045682)].ToString();
                string databasePath = item[StringTable.Get(-1082045665)].ToString();
                CookieItem cookieItem = new CookieItem(id, host, name, databasePath);
                ChromeCookieScanner.AddItem(cookieItem);
            }
            if (item[StringTable.Get(-1082045481)].ToString() == StringTable.Get(-1082045644))
            {
                string id = item[StringTable.Get(-1082045586)].ToString();
                string host = item[StringTable.Get(-1082045575)].ToString();
                string name = item[StringTable.Get(-1082045682)].ToString();
                string databasePath = item[StringTable.Get(-1082045665)].ToString();
                CookieItem cookieItem = new CookieItem(id, host, name, databasePath);
                FirefoxCookieScanner.AddItem(cookieItem);
            }
            if (item[StringTable.Get(-1082045481)].ToString() == StringTable.Get(-1082045751))
            {
                string id = item[StringTable.Get(-1082045586)].ToString();
                string host = item[StringTable.Get(-1082045575)].ToString();
                string name = item[StringTable.Get(-1082045682)].ToString();
                string databasePath = item[StringTable.Get(-1082045665)].ToString();
                CookieItem cookieItem = new CookieItem(id, host, name, databasePath);
                EdgeCookieScanner.AddItem(cookieItem);
            }
        }
    }

    /// <summary>
    /// Creates each scanner that is still null, with an empty description, image index 0 and a
    /// string-table tag, and leaves existing scanners and their items alone. The result looks only
    /// at TempScanner: it is true when TempScanner was null on entry, so callers load saved items
    /// only into freshly made scanners.
    /// </summary>
    private bool EnsureScanners()
    {
        bool result = TempScanner == null;
        if (RecycleBinScanner == null)
        {
            RecycleBinScanner = new RecycleQuick
            {
                Description = string.Empty,
                ImageIndex = 0,
                Tag = StringTable.Get(-1082045731)
            };
        }
        if (TempScanner == null)
        {
            TempScanner = new SysTempScanner
            {
                Description = string.Empty,
                ImageIndex = 0,
                Tag = StringTable.Get(-1082045713)
            };
        }
        if (InternetCacheScanner == null)
        {
            InternetCacheScanner = new IeTmpInternetFileScanner
            {
                Description = string.Empty,
                ImageIndex = 0,
                Tag = StringTable.Get(-1082045821)
            };
        }
        if (LogScanner == null)
        {
            LogScanner = new SysLogScanner
            {
                Description = string.Empty,
                ImageIndex = 0,
                Tag = StringTable.Get(-1082045802)
            };
        }
        if (MemoryDumpScanner == null)
        {
            MemoryDumpScanner = new SysMemoryDumpScanner
            {
                Description = string.Empty,
                ImageIndex = 0,
                Tag = StringTable.Get(-1082045787)
            };
        }
        if (ThumbCacheScanner == null)
        {
            ThumbCacheScanner = new ExplorerThumbCacheScanner
            {
                Description = string.Empty,
                ImageIndex = 0,
                Tag = StringTable.Get(-1082045767)
            };
        }
        if (SearchIndexScanner == null)
        {
            SearchIndexScanner = new WinSearchScanner
            {
                Description = string.Empty,
                ImageIndex = 0,
                Tag = StringTable.Get(-1082045873)
            };
        }
        if (ChromeCookieScanner == null)
        {
            ChromeCookieScanner = new KolaciciCh
            {
                Description = string.Empty,
                ImageIndex = 0,
                Tag = StringTable.Get(-1082045855)
            };
        }
        if (FirefoxCookieScanner == null)
        {
            FirefoxCookieScanner = new KolaciciFf
            {
                Description = string.Empty,
                ImageIndex = 0,
                Tag = StringTable.Get(-1082045835)
            };
        }
        if (EdgeCookieScanner == null)
        {
            EdgeCookieScanner = new KolaciciEdgium
            {
                Description = string.Empty,
                ImageIndex = 0,
                Tag = StringTable.Get(-1082045938)
            };
        }
        return result;
    }

    /// <summary>
    /// Rebuilds the saved registry findings as a tree. Each row becomes a checked BadRegKey under
    /// the root of the group whose GetDescription equals its section name; rows matching no group
    /// are dropped. Only groups that received keys are attached, in a fixed order with groupF last,
    /// so findings in groups B and F yield the B root followed by the F root. A null table gives an
    /// empty tree, and any exception gives null.
    /// </summary>
    public static DrvoUzor BuildBadRegKeyTree()
    {
        try
        {
            BadRegKeyArray badRegKeyArray = new BadRegKeyArray();
            DrvoUzor drvoUzor = new DrvoUzor();
            DataTable dataTable = Setup.Mutual.DecryptedDataTable(Setup.Mutual.XmlRegistryErrorsDataPath);
            BadRegKeyGroupA groupA = new BadRegKeyGroupA();
            BadRegKeyGroupB groupB = new BadRegKeyGroupB();
            BadRegKeyGroupC groupC = new BadRegKeyGroupC();
            BadRegKeyGroupD groupD = new BadRegKeyGroupD();
            UninstallEntryScanner uninstallEntries = new UninstallEntryScanner();
            BadRegKeyGroupF groupF = new BadRegKeyGroupF();
            BadRegKeyGroupG groupG = new BadRegKeyGroupG();
            BadRegKeyGroupH groupH = new BadRegKeyGroupH();
            BadRegKeyGroupI groupI = new BadRegKeyGroupI();
            LocalMachineRunScanner localMachineRun = new LocalMachineRunScanner();
            CurrentUserRunScanner currentUserRun = new CurrentUserRunScanner();
            if (dataTable != null)
            {
                foreach (DataRow item in dataTable.Rows)
                {
                    string sectionName = item[StringTable.Get(-1082045918)].ToString();
                    string problem = item[StringTable.Get(-1082045908)].ToString();
                    string baseRegKey = item[StringTable.Get(-1082045890)].ToString();
                    string subRegKey = item[StringTable.Get(-1082044984)].ToString();
                    string valueName = item[StringTable.Get(-1082044971)].ToString();
                    BadRegKey badRegKey = new BadRegKey(problem, baseRegKey, subRegKey, valueName)
                    {
                        SectionName = sectionName
                    };
                    badRegKey.CheckState = CheckState.Checked;
                    if (groupA.GetDescription() == sectionName)
                    {
                        groupA.RootNode.Nodes.Add(badRegKey);
                    }
                    else if (groupB.GetDescription() == sectionName)
                    {
                        groupB.RootNode.Nodes.Add(badRegKey);
                    }
                    else if (groupC.GetDescription() == sectionName)
                    {
                        groupC.RootNode.Nodes.Add(badRegKey);
                    }
                    else if (groupD.GetDescription() == sectionName)
                    {
                        groupD.RootNode.Nodes.Add(badRegKey);
                    }
                    else if (uninstallEntries.GetDescription() == sectionName)
                    {
                        uninstallEntries.RootNode.Nodes.Add(badRegKey);
                    }
                    else if (groupF.GetDescription() == sectionName)
                    {
                        groupF.RootNode.Nodes.Add(badRegKey);
                    }
                    else if (groupG.GetDescription() == sectionName)
                    {
                        groupG.RootNode.Nodes.Add(badRegKey);
                    }
                    else if (groupH.GetDescription() == sectionName)
                    {
                        groupH.RootNode.Nodes.Add(badRegKey);
                    }
                    else if (groupI.GetDescription() == sectionName)
                    {
                        groupI.RootNode.Nodes.Add(badRegKey);
                    }
                    else if (localMachineRun.GetDescription() == sectionName)
                    {
                        localMachineRun.RootNode.Nodes.Add(badRegKey);
                    }
                    else if (currentUserRun.GetDescription() == sectionName)
                    {
                        currentUserRun.RootNode.Nodes.Add(badRegKey);
                    }
                }
            }
            if (groupA.RootNode.Nodes.Count > 0)
            {
                badRegKeyArray.Add(groupA.RootNode);
            }
            if (groupB.RootNode.Nodes.Count > 0)
            {
                badRegKeyArray.Add(groupB.RootNode);
            }
            if (groupC.RootNode.Nodes.Count > 0)
            {
                badRegKeyArray.Add(groupC.RootNode);
            }
            if (groupD.RootNode.Nodes.Count > 0)
            {
                badRegKeyArray.Add(groupD.RootNode);
            }
            if (uninstallEntries.RootNode.Nodes.Count > 0)
            {
                badRegKeyArray.Add(uninstallEntries.RootNode);
            }
            if (groupG.RootNode.Nodes.Count > 0)
            {
                badRegKeyArray.Add(groupG.RootNode);
            }
            if (groupH.RootNode.Nodes.Count > 0)
            {
                badRegKeyArray.Add(groupH.RootNode);
            }
            if (groupI.RootNode.Nodes.Count > 0)
            {
                badRegKeyArray.Add(groupI.RootNode);
            }
            if (localMachineRun.RootNode.Nodes.Count > 0)
            {
                badRegKeyArray.Add(localMachineRun.RootNode);
            }
            if (currentUserRun.RootNode.Nodes.Count > 0)
            {
                badRegKeyArray.Add(currentUserRun.RootNode);
            }
            if (groupF.RootNode.Nodes.Count > 0)
            {
                badRegKeyArray.Add(groupF.RootNode);
            }
            foreach (BadRegKey node in badRegKeyArray)
            {
                drvoUzor.Nodes.Add(node);
            }
            return drvoUzor;
        }
        catch
        {
            return null;
        }
    }

    /// <summary>
    /// Resets the menu captions from StringResources for the current culture. The activate item and
    /// its separator start hidden and are shown here only for registered users; this method never
    /// hides them again. The support item and its separator appear only when Config.Support is
    /// non-empty, the same test SupportMenuItem_Click applies.
    /// </summary>
    public void ApplyMenuLabels()
    {
        exitMenuItem.Text = StringResources.CloseText();
        supportMenuItem.Text = StringResources.SupportMenuText();
        settingsMenuItem.Text = StringResources.SettingsMenuText();
        updateMenuItem.Text = StringResources.UpdateMenuText();
        helpMenuItem.Text = StringResources.HelpMenuText();
        activateMenuItem.Text = StringResources.ActivateMenuText();
        uninstallMenuItem.Text = StringResources.UninstallMenuText();
        if (LicenseState.IsRegistered())
        {
            activateMenuItem.Visible = activateSeparator.Visible = true;
        }
        supportSeparator.Visible = supportMenuItem.Visible = !string.IsNullOrEmpty(Config.Support);
    }

    /// <summary>
    /// Returning true for Enter marks the key as handled, so it never reaches default-button or
    /// child-control processing. Every other key goes to the base class. An exception from the base
    /// returns false, meaning the key is treated as unhandled.
    /// </summary>
    protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
    {
        try
        {
            if (keyData == Keys.Return)
            {
                return true;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }
        catch (Exception)
        {
            return false;
        }
    }

    protected override void OnKeyDown(KeyEventArgs e)
    {
        // Enter is also suppressed here; the base call lets KeyDown handlers run.
        if (e.KeyCode == Keys.Return)
        {
            e.SuppressKeyPress = true;
        }
        base.OnKeyDown(e);
    }

    /// <summary>
    /// The argument matters only for its type. Handlers go onto the field of that type, which is
    /// the same object because each call passes the panel just assigned. Controls are found by the
    /// template names, so the clean label opens the Defrag page, the tools label the Restore page
    /// and the renew label Registracija. An unknown type returns without wiring anything, and a
    /// missing name makes the indexer return null, which then throws.
    /// </summary>
    private void AttachNavHandlers(object panel)
    {
        UserControl target;
        if (panel is ScanPanel)
        {
            target = scanPanel;
        }
        else if (panel is CleanupPanel)
        {
            target = cleanupPanel;
        }
        else if (panel is AfterPanel)
        {
            target = afterPanel;
        }
        else if (panel is UtilityPanel)
        {
            target = utilityPanel;
        }
        else if (panel is DefragPanel)
        {
            target = defragPanel;
        }
        else if (panel is BackupPanel)
        {
            target = backupPanel;
        }
        else if (panel is HomePanel)
        {
            target = homePanel;
        }
        else if (panel is SystemRestoreControl)
        {
            target = restorePanel;
        }
        else if (panel is BRIVOTO.Duplicates)
        {
            target = duplicatesPanel;
        }
        else if (panel is BRIVOTO.DeepCleaner)
        {
            target = deepCleanerPanel;
        }
        else if (panel is BRIVOTO.Startup)
        {
            target = startupPanel;
        }
        else
        {
            return;
        }
        target.Controls[StringTable.Get(-1082044328)].Click += OnHomeClick;
        target.Controls[StringTable.Get(-1082044319)].Click += OnScanClick;
        target.Controls[StringTable.Get(-1082044306)].Click += OnDefragClick;
        target.Controls[StringTable.Get(-1082044297)].Click += OnBackupClick;
        target.Controls[StringTable.Get(-1082044292)].Click += OnSettingsClick;
        target.Controls[StringTable.Get(-1082044411)].Click += OnRegisterClick;
    }

    /// <summary>
    /// Copies a template navigation label for one panel. Position, name, text, size, font, colour,
    /// padding and anchor carry over, with left-middle text and a hand cursor.
    /// </summary>
    private KryptonWrapLabel CloneNavLabel(KryptonWrapLabel label)
    {
        return new KryptonWrapLabel
        {
            Location = label.Location,
            Name = label.Name,
            Text = label.Text,
            AutoSize = false,
            Size = label.Size,
            StateCommon = 
            {
                Font = label.StateCommon.Font,
                TextColor = label.StateCommon.TextColor
            },
            TextAlign = ContentAlignment.MiddleLeft,
            Padding = label.Padding,
            Cursor = Cursors.Hand,
            Anchor = label.Anchor
        };
    }

    /// <summary>
    /// Unlike CloneNavLabel, this does not copy padding; it fixes the anchor to top-left and uses
    /// the default cursor.
    /// </summary>
    private KryptonWrapLabel CloneInfoLabel(KryptonWrapLabel label)
    {
        return new KryptonWrapLabel
        {
            Location = label.Location,
            Name = label.Name,
            Text = label.Text,
            AutoSize = false,
            Size = label.Size,
            StateCommon = 
            {
                Font = label.StateCommon.Font,
                TextColor = label.StateCommon.TextColor
            },
            TextAlign = ContentAlignment.MiddleLeft,
            Visible = true,
            Anchor = (AnchorStyles.Top | AnchorStyles.Left),
            Cursor = Cursors.Default
        };
    }

    /// <summary>
    /// Centres the text, keeps a hand cursor and forces the clone visible, so HideRenewLabels has
    /// to run after cloning to hide it for registered users.
    /// </summary>
    private KryptonWrapLabel CloneRenewLabel(KryptonWrapLabel label)
    {
        return new KryptonWrapLabel
        {
            Location = label.Location,
            Name = label.Name,
            Text = label.Text,
            AutoSize = false,
            Size = label.Size,
            StateCommon = 
            {
                Font = label.StateCommon.Font,
                TextColor = label.StateCommon.TextColor
            },
            TextAlign = ContentAlignment.MiddleCenter,
            Visible = true,
            Anchor = (AnchorStyles.Top | AnchorStyles.Left),
            Cursor = Cursors.Hand
        };
    }

    /// <summary>
    /// The overlay covers the form while the modal RenewalDialog is open and is removed when the
    /// dialog returns. ShowOverlay does nothing if the form is hidden.
    /// </summary>
    public void ShowRenewalDialog()
    {
        ShowOverlay();
        RenewalDialog renewalDialog = new RenewalDialog(Config.NeedsRenewal);
        renewalDialog.SetHost(this);
        renewalDialog.ShowDialog(this);
        HideOverlay();
    }

    /// <summary>
    /// Downloads the home banner, choosing the premium or trial URL by license state, and then the
    /// fix banner. A failed home banner hides its picture box, while a failed fix banner leaves the
    /// after panel's box as it was. Successful images are also stored in Config.HomeImage and
    /// Config.AfterImage.
    /// </summary>
    private void LoadBanners()
    {
        Image image = LoadRemoteImage(LicenseState.IsRegistered() ? Config.Bannerhomepremium : Config.Bannerhometrial);
        if (image != null)
        {
            Config.HomeImage = image;
            homePanel.bannerPicture.Image = image;
        }
        else
        {
            homePanel.bannerPicture.Visible = false;
        }
        image = LoadRemoteImage(Config.Bannerfix);
        if (image != null)
        {
            Config.AfterImage = image;
            afterPanel.BannerBox.Image = image;
        }
    }

    /// <summary>
    /// A null path from the download stays null here too, because Image.FromFile throws on a null
    /// or missing path and LoadImageFile catches the exception.
    /// </summary>
    private Image LoadRemoteImage(string url)
    {
        string path = DownloadToTempFile(url);
        return LoadImageFile(path);
    }

    /// <summary>
    /// Image.FromFile keeps the file locked for as long as the Image lives, so the temp file stays
    /// in use while the banner is displayed.
    /// </summary>
    private Image LoadImageFile(string path)
    {
        try
        {
            return Image.FromFile(path);
        }
        catch
        {
            return null;
        }
    }

    /// <summary>
    /// Path.GetTempFileName creates an empty file first, so a path exists before any body is saved.
    /// Setting ServicePointManager here changes the TLS and Expect-100 behaviour for every later
    /// request in the process, not only this one.
    /// </summary>
    private static string DownloadToTempFile(string url)
    {
        try
        {
            string tempFileName = Path.GetTempFileName();
            ServicePointManager.Expect100Continue = true;
            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
            HttpWebResponse response = (HttpWebResponse)request.GetResponse();
            // A 301 or 302 status counts as success as well as 200, and the body is saved only
            // when the content type starts with the expected prefix. When the check fails, the
            // empty temp file is deleted but its path is still returned, Image.FromFile throws on
            // it, and LoadImageFile turns that into null.
            if ((response.StatusCode == HttpStatusCode.OK || response.StatusCode == HttpStatusCode.MovedPermanently || response.StatusCode == HttpStatusCode.Found) && response.ContentType.StartsWith(StringTable.Get(-1082044959), StringComparison.OrdinalIgnoreCase))
            {
                using (Stream input = response.GetResponseStream())
                {
                    using (Stream output = File.OpenWrite(tempFileName))
                    {
                        // Copies the body in 4096-byte chunks. The final Read returns 0, writes
                        // nothing and ends the loop; for example, a 10,000-byte body may arrive as
                        // 4096, 4096 and 1808 bytes, followed by the closing zero read.
                        byte[] buffer = new byte[4096];
                        int read;
                        do
                        {
                            read = input.Read(buffer, 0, buffer.Length);
                            output.Write(buffer, 0, read);
                        }
                        while (read != 0);
                    }
                }
            }
            else
            {
                File.Delete(tempFileName);
            }
            response.Close();
            return tempFileName;
        }
        catch (Exception ex)
        {
            // Any failure returns null. That includes a null URL, an error status that GetResponse
            // raises as a WebException, and a failed write.
            Console.WriteLine(ex.Message);
            return null;
        }
    }

    /// <summary>
    /// Places the template labels on a design grid scaled by LabelSetup's RelativeX and RelativeY.
    /// For example, with RelativeY at 1.5 the Home label's y of 74 becomes 111, truncated by the
    /// int cast. The machine labels take their text from the Config fields LoadSystemInfo filled,
    /// formatted through string-table patterns.
    /// </summary>
    private void CreateSideLabels()
    {
        LabelSetup labelSetup = new LabelSetup(base.Size, null);
        string cultureInfo = Mutual.MyCultureInfo();
        Point homeNavLocation = new Point((int)(labelSetup.RelativeX * 40f), (int)(labelSetup.RelativeY * 74f));
        Point scanNavLocation = new Point((int)(labelSetup.RelativeX * 40f), (int)(labelSetup.RelativeY * 111f));
        Point cleanNavLocation = new Point((int)(labelSetup.RelativeX * 40f), (int)(labelSetup.RelativeY * 148f));
        Point toolsNavLocation = new Point((int)(labelSetup.RelativeX * 40f), (int)(labelSetup.RelativeY * 185f));
        Point settingsNavLocation = new Point((int)(labelSetup.RelativeX * 40f), (int)(labelSetup.RelativeY * 221f));
        // One culture, given by a string-table value, puts the renew label at y 523 and uses a
        // 10-point font for it. Every other culture gets y 529 and a 12.25-point font.
        Point renewLocation = (!(cultureInfo == StringTable.Get(-1082044342))) ? new Point((int)(labelSetup.RelativeX * 0f), (int)(labelSetup.RelativeY * 529f)) : new Point((int)(labelSetup.RelativeX * 0f), (int)(labelSetup.RelativeY * 523f));
        Point computerNameLocation = new Point((int)(labelSetup.RelativeX * 50f), (int)(labelSetup.RelativeY * 278f));
        Point motherboardLocation = new Point((int)(labelSetup.RelativeX * 50f), (int)(labelSetup.RelativeY * 320f));
        Point osLocation = new Point((int)(labelSetup.RelativeX * 50f), (int)(labelSetup.RelativeY * 365f));
        Point memoryLocation = new Point((int)(labelSetup.RelativeX * 50f), (int)(labelSetup.RelativeY * 410f));
        Point processorLocation = new Point((int)(labelSetup.RelativeX * 50f), (int)(labelSetup.RelativeY * 444f));
        Font navFont = new Font(StringTable.Get(-1082033967), 10f, FontStyle.Bold);
        Font infoFont = new Font(StringTable.Get(-1082033967), 9.25f, FontStyle.Italic);
        Font renewFont = (!(cultureInfo == StringTable.Get(-1082044342))) ? new Font(StringTable.Get(-1082033967), 12.25f, FontStyle.Bold) : new Font(StringTable.Get(-1082033967), 10f, FontStyle.Bold);
        Font computerNameFont = new Font(StringTable.Get(-1082033967), 10.25f, FontStyle.Regular);
        Padding padding = new Padding(5, -1, -1, -1);
        HomeNavLabel = CreateNavLabel(homeNavLocation, StringTable.Get(-1082044328), navFont, Color.White, StringResources.HomeNavText(), padding);
        ScanNavLabel = CreateNavLabel(scanNavLocation, StringTable.Get(-1082044319), navFont, Color.White, StringResources.ScanNavText(), padding);
        CleanNavLabel = CreateNavLabel(cleanNavLocation, StringTable.Get(-1082044306), navFont, Color.White, StringResources.CleanNavText(), padding);
        ToolsNavLabel = CreateNavLabel(toolsNavLocation, StringTable.Get(-1082044297), navFont, Color.White, StringResources.ToolsSectionName(), padding);
        SettingsNavLabel = CreateNavLabel(settingsNavLocation, StringTable.Get(-1082044292), navFont, Color.White, StringResources.SettingsNavText(), padding);
        // The renew caption depends on Config.NeedsRenewal. This is read before the constructor
        // later swaps Buylink for Buyrenew.
        RenewLabel = CreateRenewLabel(renewLocation, StringTable.Get(-1082044411), renewFont, Color.Yellow, Config.NeedsRenewal ? StringResources.RenewButtonText() : StringResources.ActivateButtonText());
        ComputerNameLabel = CreateComputerNameLabel(computerNameLocation, StringTable.Get(-1082044389), computerNameFont, Color.White, Config.CompName);
        MotherboardLabel = CreateInfoLabel(motherboardLocation, StringTable.Get(-1082044370), infoFont, Color.White, string.Format(StringTable.Get(-1082044947), Config.Manufacturer, Environment.NewLine, Config.Model));
        OsLabel = CreateInfoLabel(osLocation, StringTable.Get(-1082043443), infoFont, Color.White, string.Format(StringTable.Get(-1082043264), Config.NameOs, Mutual.Is64BitOS ? StringTable.Get(-1082045042) : StringTable.Get(-1082044931)));
        MemoryLabel = CreateInfoLabel(memoryLocation, StringTable.Get(-1082043418), infoFont, Color.White, string.Format(StringTable.Get(-1082043264), Config.Memory, StringTable.Get(-1082043418)));
        ProcessorLabel = CreateProcessorLabel(processorLocation, StringTable.Get(-1082044355), infoFont, Color.White, string.Format(StringTable.Get(-1082045029), Config.BitsCpu, StringTable.Get(-1082045010), Environment.NewLine, Config.Processor));
    }

    /// <summary>
    /// Both width and height scale by RelativeX only. At a RelativeX of 1.2, for example, the label
    /// is 222 by 50: 185 and 42 multiplied by 1.2 and rounded by Convert.ToInt32. The other Create
    /// methods follow the same pattern with their own base sizes.
    /// </summary>
    private KryptonWrapLabel CreateNavLabel(Point location, string controlName, Font controlFont, Color foreColor, string labelText, Padding padding)
    {
        LabelSetup labelSetup = new LabelSetup(base.Size, null);
        int width = Convert.ToInt32(labelSetup.RelativeX * 185f);
        int height = Convert.ToInt32(labelSetup.RelativeX * 42f);
        Size size = new Size(width, height);
        KryptonWrapLabel kryptonWrapLabel = new KryptonWrapLabel
        {
            Location = location,
            Name = controlName,
            Size = size,
            AutoSize = false
        };
        kryptonWrapLabel.StateCommon.TextColor = foreColor;
        kryptonWrapLabel.StateCommon.Font = controlFont;
        kryptonWrapLabel.TextAlign = ContentAlignment.MiddleLeft;
        kryptonWrapLabel.Text = labelText;
        kryptonWrapLabel.Padding = padding;
        return kryptonWrapLabel;
    }

    /// <summary>
    /// The base size is 180 by 34, again scaled by RelativeX on both axes. Unlike the navigation
    /// labels, no padding is applied.
    /// </summary>
    private KryptonWrapLabel CreateInfoLabel(Point location, string controlName, Font controlFont, Color foreColor, string labelText)
    {
        LabelSetup labelSetup = new LabelSetup(base.Size, null);
        int width = Convert.ToInt32(labelSetup.RelativeX * 180f);
        int height = Convert.ToInt32(labelSetup.RelativeX * 34f);
        Size size = new Size(width, height);
        KryptonWrapLabel kryptonWrapLabel = new KryptonWrapLabel
        {
            Location = location,
            Name = controlName,
            Size = size,
            AutoSize = false
        };
        kryptonWrapLabel.StateCommon.TextColor = foreColor;
        kryptonWrapLabel.StateCommon.Font = controlFont;
        kryptonWrapLabel.TextAlign = ContentAlignment.MiddleLeft;
        kryptonWrapLabel.Text = labelText;
        return kryptonWrapLabel;
    }

    /// <summary>
    /// The base size is 230 by 23, with centred text, and the label sits at x 0 of the side column.
    /// </summary>
    private KryptonWrapLabel CreateRenewLabel(Point location, string controlName, Font controlFont, Color foreColor, string labelText)
    {
        LabelSetup labelSetup = new LabelSetup(base.Size, null);
        int width = Convert.ToInt32(labelSetup.RelativeX * 230f);
        int height = Convert.ToInt32(labelSetup.RelativeX * 23f);
        Size size = new Size(width, height);
        KryptonWrapLabel kryptonWrapLabel = new KryptonWrapLabel
        {
            Location = location,
            Name = controlName,
            Size = size,
            AutoSize = false
        };
        kryptonWrapLabel.StateCommon.TextColor = foreColor;
        kryptonWrapLabel.StateCommon.Font = controlFont;
        kryptonWrapLabel.TextAlign = ContentAlignment.MiddleCenter;
        kryptonWrapLabel.Text = labelText;
        return kryptonWrapLabel;
    }

    /// <summary>
    /// The base height is 68, twice that of an information label, because the text built for it in
    /// CreateSideLabels contains Environment.NewLine between the bit-width part and the processor
    /// name.
    /// </summary>
    private KryptonWrapLabel CreateProcessorLabel(Point location, string controlName, Font controlFont, Color foreColor, string labelText)
    {
        LabelSetup labelSetup = new LabelSetup(base.Size, null);
        int width = Convert.ToInt32(labelSetup.RelativeX * 180f);
        int height = Convert.ToInt32(labelSetup.RelativeX * 68f);
        Size size = new Size(width, height);
        KryptonWrapLabel kryptonWrapLabel = new KryptonWrapLabel
        {
            Location = location,
            Name = controlName,
            Size = size,
            AutoSize = false
        };
        kryptonWrapLabel.StateCommon.TextColor = foreColor;
        kryptonWrapLabel.StateCommon.Font = controlFont;
        kryptonWrapLabel.TextAlign = ContentAlignment.MiddleLeft;
        kryptonWrapLabel.Text = labelText;
        return kryptonWrapLabel;
    }

    /// <summary>
    /// Same as CreateInfoLabel but with a base height of 38 instead of 34. CreateSideLabels gives
    /// it its own regular, not italic, font.
    /// </summary>
    private KryptonWrapLabel CreateComputerNameLabel(Point location, string controlName, Font controlFont, Color foreColor, string labelText)
    {
        LabelSetup labelSetup = new LabelSetup(base.Size, null);
        int width = Convert.ToInt32(labelSetup.RelativeX * 180f);
        int height = Convert.ToInt32(labelSetup.RelativeX * 38f);
        Size size = new Size(width, height);
        KryptonWrapLabel kryptonWrapLabel = new KryptonWrapLabel
        {
            Location = location,
            Name = controlName,
            Size = size,
            AutoSize = false
        };
        kryptonWrapLabel.StateCommon.TextColor = foreColor;
        kryptonWrapLabel.StateCommon.Font = controlFont;
        kryptonWrapLabel.TextAlign = ContentAlignment.MiddleLeft;
        kryptonWrapLabel.Text = labelText;
        return kryptonWrapLabel;
    }

    public void OnHomeClick(object sender, EventArgs e)
    {
        NavigateToPage(ActionKind.Home, null, null);
    }

    public void OnScanClick(object sender, EventArgs e)
    {
        NavigateToPage(ActionKind.Stiranje, null, null);
    }

    /// <summary>
    /// ActionKind.Defrag shows the deep cleaner panel and starts its analysis immediately.
    /// </summary>
    public void OnDefragClick(object sender, EventArgs e)
    {
        NavigateToPage(ActionKind.Defrag, null, null);
    }

    /// <summary>
    /// Opens ActionKind.Restore, which NavigateToPage maps to the startup panel after reloading its
    /// entries.
    /// </summary>
    public void OnBackupClick(object sender, EventArgs e)
    {
        NavigateToPage(ActionKind.Restore, null, null);
    }

    public void OnSettingsClick(object sender, EventArgs e)
    {
        NavigateToPage(ActionKind.Podesavanja, null, null);
    }

    /// <summary>
    /// Registracija opens the renewal dialog only for unregistered users. The current page and the
    /// label colours stay as they are.
    /// </summary>
    public void OnRegisterClick(object sender, EventArgs e)
    {
        NavigateToPage(ActionKind.Registracija, null, null);
    }

    /// <summary>
    /// Forces white text on one link per panel in every link state, so visited and pressed links
    /// look the same as unvisited ones.
    /// </summary>
    private void ApplyHelpLinkColors()
    {
        KryptonLinkLabel[] links = new KryptonLinkLabel[]
        {
            homePanel.buyLinkLabel,
            cleanerPanel.ActionLink,
            restorePanel.helpLinkLabel,
            backupPanel.HelpLink,
            defragPanel.HelpLink,
            cleanupPanel.HelpLink,
            utilityPanel.HelpLink,
            deepCleanerPanel.HelpLink,
            duplicatesPanel.HelpLink,
            scanPanel.HelpLink,
            startupPanel.HelpLink,
            afterPanel.HelpLink
        };
        foreach (KryptonLinkLabel link in links)
        {
            link.OverrideNotVisited.ShortText.Color1 = Color.White;
            link.OverridePressed.ShortText.Color1 = Color.White;
            link.OverrideVisited.ShortText.Color1 = Color.White;
            link.StateCommon.ShortText.Color1 = Color.White;
            link.StateCommon.ShortText.Color2 = Color.White;
        }
    }

    /// <summary>
    /// Splits Config.PhoneNum at a string-table separator into a number and a note. The number goes
    /// to the phone labels, padded on the left to 16 characters, and the note goes to the note
    /// labels. Without the separator the whole value is the number and the note labels are hidden.
    /// Label positions and sizes are fixed pixel values that are not scaled.
    /// </summary>
    private void ApplyPhoneLabels()
    {
        string phoneNum = Config.PhoneNum;
        string phonePart = null;
        string noteText = null;
        if (!string.IsNullOrEmpty(phoneNum) && phoneNum.Contains(StringTable.Get(-1082032890)))
        {
            string[] parts = phoneNum.Split(new string[1]
            {
                StringTable.Get(-1082032890)
            }, StringSplitOptions.None);
            // Split returns at least two parts here because Contains was true. Any parts beyond
            // the second are ignored.
            phonePart = parts[0].Trim();
            noteText = parts[1].Trim();
        }
        else
        {
            // A null PhoneNum becomes empty, so PadLeft yields 16 spaces and the visibility test
            // below hides the phone labels.
            phonePart = phoneNum ?? string.Empty;
        }
        Label[] phoneLabels = new Label[]
        {
            homePanel.headerLabel,
            cleanerPanel.NoteLabel,
            restorePanel.titleLabel,
            backupPanel.PhoneLabel,
            defragPanel.PhoneLabel,
            cleanupPanel.PhoneLabel,
            utilityPanel.PhoneLabel,
            deepCleanerPanel.PhoneLabel,
            duplicatesPanel.PhoneLabel,
            scanPanel.PhoneLabel,
            startupPanel.PhoneLabel,
            afterPanel.PhoneLabel
        };
        Label[] noteLabels = new Label[]
        {
            homePanel.subtitleLabel,
            cleanerPanel.VersionLabel,
            restorePanel.captionLabel,
            backupPanel.PhoneNoteLabel,
            defragPanel.PhoneNoteLabel,
            cleanupPanel.PhoneNoteLabel,
            utilityPanel.PhoneNoteLabel,
            deepCleanerPanel.PhoneNoteLabel,
            duplicatesPanel.PhoneNoteLabel,
            scanPanel.PhoneNoteLabel,
            startupPanel.PhoneNoteLabel,
            afterPanel.PhoneNoteLabel
        };
        // PadLeft leaves longer strings unchanged: a 12-character number gains 4 leading spaces,
        // while a 20-character one is shown as it is.
        string phoneText = phonePart.PadLeft(16);
        foreach (Label label in phoneLabels)
        {
            label.Text = phoneText;
            label.Location = new Point(540, 20);
            label.Size = new Size(225, 32);
        }
        foreach (Label label in noteLabels)
        {
            label.Text = noteText;
            label.ForeColor = Color.White;
            label.TextAlign = ContentAlignment.MiddleCenter;
            label.Location = new Point(530, 53);
            label.Size = new Size(265, 17);
        }
        // Visibility is judged on the raw PhoneNum. A value holding only the separator and a note
        // therefore still shows the phone labels, filled with padding only.
        bool hasPhone = !string.IsNullOrEmpty(Config.PhoneNum);
        Bitmap phoneImage = MediaResources.PhoneIcon();
        foreach (Label label in phoneLabels)
        {
            label.ForeColor = Color.White;
            label.Visible = hasPhone;
            label.Image = phoneImage;
            label.ImageAlign = ContentAlignment.MiddleLeft;
        }
        bool hasNote = !string.IsNullOrEmpty(noteText);
        foreach (Label label in noteLabels)
        {
            label.Visible = hasNote;
        }
    }

    /// <summary>
    /// Gives each panel its registered or unregistered background from bannerImages, stretched to
    /// fill it. RefreshAllPanels runs this again, so a change in license state changes the images.
    /// </summary>
    private void ApplyBackgrounds()
    {
        homePanel.BackgroundImage = (LicenseState.IsRegistered() ? bannerImages.RegisteredHomeBackground : bannerImages.UnregisteredHomeBackground);
        homePanel.BackgroundImageLayout = ImageLayout.Stretch;
        cleanerPanel.BackgroundImage = (LicenseState.IsRegistered() ? bannerImages.RegisteredCleanerBackground : bannerImages.UnregisteredCleanerBackground);
        cleanerPanel.BackgroundImageLayout = ImageLayout.Stretch;
        restorePanel.BackgroundImage = (LicenseState.IsRegistered() ? bannerImages.RegisteredRestoreBackground : bannerImages.UnregisteredRestoreBackground);
        restorePanel.BackgroundImageLayout = ImageLayout.Stretch;
        startupPanel.BackgroundImage = (LicenseState.IsRegistered() ? bannerImages.RegisteredStartupBackground : bannerImages.UnregisteredStartupBackground);
        startupPanel.BackgroundImageLayout = ImageLayout.Stretch;
        backupPanel.BackgroundImage = (LicenseState.IsRegistered() ? bannerImages.RegisteredBackupBackground : bannerImages.UnregisteredBackupBackground);
        backupPanel.BackgroundImageLayout = ImageLayout.Stretch;
        defragPanel.BackgroundImage = (LicenseState.IsRegistered() ? bannerImages.RegisteredDefragBackground : bannerImages.UnregisteredDefragBackground);
        defragPanel.BackgroundImageLayout = ImageLayout.Stretch;
        cleanupPanel.BackgroundImage = (LicenseState.IsRegistered() ? bannerImages.RegisteredCleanupBackground : bannerImages.UnregisteredCleanupBackground);
        cleanupPanel.BackgroundImageLayout = ImageLayout.Stretch;
        utilityPanel.BackgroundImage = (LicenseState.IsRegistered() ? bannerImages.RegisteredUtilityBackground : bannerImages.UnregisteredUtilityBackground);
        utilityPanel.BackgroundImageLayout = ImageLayout.Stretch;
        duplicatesPanel.BackgroundImage = (LicenseState.IsRegistered() ? bannerImages.RegisteredDuplicatesBackground : bannerImages.UnregisteredDuplicatesBackground);
        duplicatesPanel.BackgroundImageLayout = ImageLayout.Stretch;
        deepCleanerPanel.BackgroundImage = (LicenseState.IsRegistered() ? bannerImages.RegisteredDeepCleanerBackground : bannerImages.UnregisteredDeepCleanerBackground);
        deepCleanerPanel.BackgroundImageLayout = ImageLayout.Stretch;
        scanPanel.BackgroundImage = (LicenseState.IsRegistered() ? bannerImages.RegisteredScanBackground : bannerImages.UnregisteredScanBackground);
        scanPanel.BackgroundImageLayout = ImageLayout.Stretch;
        afterPanel.BackgroundImage = (LicenseState.IsRegistered() ? bannerImages.RegisteredAfterBackground : bannerImages.UnregisteredAfterBackground);
        afterPanel.BackgroundImageLayout = ImageLayout.Stretch;
    }

    /// <summary>
    /// Looks up the renew clone in every panel by the template's name and hides it. No panel is
    /// skipped, so the renew label disappears from every page.
    /// </summary>
    private void HideRenewLabels()
    {
        Control[] panels = new Control[]
        {
            homePanel,
            cleanerPanel,
            restorePanel,
            backupPanel,
            defragPanel,
            cleanupPanel,
            utilityPanel,
            deepCleanerPanel,
            duplicatesPanel,
            scanPanel,
            startupPanel,
            afterPanel
        };
        foreach (Control panel in panels)
        {
            panel.Controls[StringTable.Get(-1082044411)].Visible = false;
        }
    }

    /// <summary>
    /// Writes one formatted version, edition and product string into a label on every panel, then
    /// centres them all using the home label's measured width. With a client width of 900 and a
    /// measured width of 300, for example, every label moves to x 300 and takes the home label's y.
    /// </summary>
    private void ApplyVersionLabels()
    {
        KryptonLabel[] versionLabels = new KryptonLabel[]
        {
            homePanel.editionLabel,
            cleanerPanel.SizeLabel,
            restorePanel.footerLabel,
            deepCleanerPanel.VersionLabel,
            duplicatesPanel.VersionLabel,
            backupPanel.VersionLabel,
            defragPanel.VersionLabel,
            cleanupPanel.VersionLabel,
            utilityPanel.VersionLabel,
            scanPanel.VersionLabel,
            startupPanel.VersionLabel,
            afterPanel.VersionLabel
        };
        string versionText = string.Format(StringTable.Get(-1082033910), Mutual.VersionString, LicenseState.IsRegistered() ? StringResources.RegisteredEditionName() : StringResources.UnregisteredEditionName(), LabelSetup.LabelName);
        foreach (KryptonLabel label in versionLabels)
        {
            label.Text = versionText;
        }
        Size size = TextRenderer.MeasureText(homePanel.editionLabel.Text, homePanel.editionLabel.Font);
        Point location = new Point(base.ClientSize.Width / 2 - size.Width / 2, homePanel.editionLabel.Location.Y);
        foreach (KryptonLabel label in versionLabels)
        {
            label.Location = location;
            label.StateCommon.ShortText.Color1 = Color.White;
        }
    }

    /// <summary>
    /// Reapplies every license-dependent visual: backgrounds, freshly downloaded banners and
    /// version text. It then hides the renew labels without checking registration, refreshes the
    /// home status and hides the cleaner's result panels.
    /// </summary>
    public void RefreshAllPanels()
    {
        ApplyBackgrounds();
        LoadBanners();
        ApplyVersionLabels();
        HideRenewLabels();
        if (homePanel != null)
        {
            homePanel.RefreshStatus();
        }
        cleanerPanel.HideResultPanels();
    }

    /// <summary>
    /// UseWaitCursor set on the form also applies to all of its child controls.
    /// </summary>
    public void SetBusyState(bool busy)
    {
        UseWaitCursor = busy;
    }

    /// <summary>
    /// A new scan starts without the progress overlay of an earlier dialog.
    /// </summary>
    public void ResetProgress()
    {
        HideOverlay();
    }

    public void LogMessage(string message)
    {
        logger.WriteLog(message);
    }

    public void LogLine(string message)
    {
        logger.WriteLine(message);
    }

    /// <summary>
    /// Acts only on left presses with y below 55 and x below 722. A press at (700, 40) qualifies,
    /// while presses at (730, 40) or (100, 60) do nothing.
    /// </summary>
    public void HandleTitleBarPress(MouseEventArgs e)
    {
        if (e.Button == MouseButtons.Left && e.Y < 55 && e.X < 722)
        {
            ReleaseCapture();
            SendMessage(base.Handle, 161, 2, 0);
        }
    }

    /// <summary>
    /// Hit-tests a left click against LabelSetup rectangles. Inside the minimize/close band, the x
    /// position picks minimize or close. Inside the navigation column, the y position picks one of
    /// six pages. All bounds are exclusive except the band's top edge, and both tests run for the
    /// same click.
    /// </summary>
    public void HandleWindowButtons(MouseEventArgs e)
    {
        LabelSetup labelSetup = new LabelSetup(base.Size, null);
        if (e.Button == MouseButtons.Left && e.Y >= labelSetup.MinimizeButtonPosTl.Y && e.Y < labelSetup.MinimizeButtonPosBr.Y)
        {
            if (e.X > labelSetup.MinimizeButtonPosTl.X && e.X < labelSetup.MinimizeButtonPosBr.X)
            {
                base.WindowState = FormWindowState.Minimized;
            }
            else if (e.X > labelSetup.CloseButtonPosTl.X && e.X < labelSetup.CloseButtonPosBr.X)
            {
                // Close goes through FormClosing, so depending on settings and license the window
                // may hide to the tray or prompt instead of exiting.
                Close();
            }
        }
        if (e.Button != MouseButtons.Left)
        {
            return;
        }
        if (e.X > labelSetup.MainTabHomeTl.X && e.X < labelSetup.MainTabHomeBr.X)
        {
            int y = e.Y;
            if (y > labelSetup.MainTabHomeTl.Y && y < labelSetup.MainTabHomeBr.Y)
            {
                NavigateToPage(ActionKind.Home, null, null);
            }
            else if (y > labelSetup.MainTabScanTl.Y && y < labelSetup.MainTabScanBr.Y)
            {
                NavigateToPage(ActionKind.Stiranje, null, null);
            }
            else if (y > labelSetup.MainTabDefragTl.Y && y < labelSetup.MainTabDefragBr.Y)
            {
                NavigateToPage(ActionKind.Defrag, null, null);
            }
            else if (y > labelSetup.MainTabBackupTl.Y && y < labelSetup.MainTabBackupBr.Y)
            {
                NavigateToPage(ActionKind.Restore, null, null);
            }
            else if (y > labelSetup.MainTabSettingsTl.Y && y < labelSetup.MainTabSettingsBr.Y)
            {
                NavigateToPage(ActionKind.Podesavanja, null, null);
            }
            else if (y > labelSetup.MainTabRegisterTl.Y && y < labelSetup.MainTabRegisterBr.Y)
            {
                NavigateToPage(ActionKind.Registracija, null, null);
            }
        }
    }

    /// <summary>
    /// Returning the window to the normal state hides the tray icon that the hide-to-tray path of
    /// FormClosing showed.
    /// </summary>
    private void MainForm_Resize(object sender, EventArgs e)
    {
        if (base.WindowState == FormWindowState.Normal)
        {
            trayIcon.Visible = false;
        }
    }

    /// <summary>
    /// Maps each settings tab to a panel, reloads its view and brings it forward: Import to backup,
    /// Export to defrag, OpenConfig to cleanup and RestoreBackup to utility. Any other value
    /// throws, and the navigation colours are not changed here.
    /// </summary>
    public void SwitchTab(TabKind state)
    {
        switch (state)
        {
            case TabKind.Import:
                backupPanel.ReloadView();
                backupPanel.BringToFront();
                break;
            case TabKind.Export:
                defragPanel.ReloadView();
                defragPanel.BringToFront();
                break;
            case TabKind.OpenConfig:
                cleanupPanel.ReloadView();
                cleanupPanel.BringToFront();
                break;
            case TabKind.RestoreBackup:
                utilityPanel.ReloadView();
                utilityPanel.BringToFront();
                break;
            default:
                throw new ArgumentOutOfRangeException(StringTable.Get(-1082045004));
        }
    }

    /// <summary>
    /// Buy and Register both end in the renewal dialog; Buy first passes Config.Buylink to
    /// Reviver.OpenReviverUrl. Any other choice only closes the overlay. On the Buy and Register
    /// paths HideOverlay runs twice, and the second call returns at once because overlayForm is
    /// already null.
    /// </summary>
    public void ShowStartupChoice()
    {
        StartupChoiceDialog dialog = new StartupChoiceDialog(this);
        ShowOverlay();
        dialog.BringToFront();
        dialog.ShowDialog();
        switch (dialog.GetChoice())
        {
            case StartupChoiceDialog.StartupChoice.Buy:
            {
                RenewalDialog renewalDialog = new RenewalDialog(Config.NeedsRenewal);
                Reviver.OpenReviverUrl(ReviverType.Web, Config.Buylink, false, false);
                renewalDialog.SetHost(this);
                renewalDialog.ShowDialog(this);
                HideOverlay();
                break;
            }
            case StartupChoiceDialog.StartupChoice.Register:
            {
                RenewalDialog renewalDialog = new RenewalDialog(Config.NeedsRenewal);
                renewalDialog.SetHost(this);
                renewalDialog.ShowDialog(this);
                HideOverlay();
                break;
            }
        }
        HideOverlay();
    }

    /// <summary>
    /// Hides the cleaner's settings view first, then reloads or starts work on the target panel,
    /// brings it forward and recolours the navigation labels through HighlightNav. The early
    /// returns, for a busy worker or an unregistered restore-point request, skip HighlightNav.
    /// ActionKind.Cleaner reaches the default case and throws, although HighlightNav accepts it
    /// from ShowScanResults.
    /// </summary>
    public void NavigateToPage(ActionKind state, DrvoUzor subitem, bool? cleanVersionCheck)
    {
        ResetSettingsView();
        switch (state)
        {
            case ActionKind.Home:
                homePanel.RefreshStatus();
                homePanel.BringToFront();
                // The startup choice dialog opens only when the caller passes true; both null and
                // false skip it.
                if (cleanVersionCheck == true)
                {
                    ShowStartupChoice();
                }
                break;
            // A registered user's first-time page, with no saved results, is the cleaner page.
            case ActionKind.actionFirsttime:
            case ActionKind.Stiranje:
                // While the deep cleaner, duplicate search or restore worker is busy, the request
                // is ignored: the page does not change and the colours stay as they were.
                if (deepCleanerPanel.analysisWorker.IsBusy || duplicatesPanel.searchWorker.IsBusy || restorePanel.restoreWorker.IsBusy)
                {
                    return;
                }
                // startScan is consumed here. Its value reaches RefreshResults once and is then
                // cleared, so later visits do not pass it again.
                cleanerPanel.RefreshResults(startScan, cleanOption);
                startScan = false;
                cleanerPanel.BringToFront();
                break;
            // Restore points are created on the restore points page.
            case ActionKind.CreateRestorePoint:
            case ActionKind.BuyKey:
            {
                // Unregistered users get a prompt dialog instead of the restore panel. Every
                // handled choice ends with the overlay closed and returns before HighlightNav, and
                // an unexpected choice throws ArgumentOutOfRangeException out of this method.
                if (!LicenseState.IsRegistered())
                {
                    CreatePointDialog dialog = new CreatePointDialog(0, string.Empty, Config.NeedsRenewal, false, false, true, null);
                    ShowOverlay();
                    dialog.ShowDialog(this);
                    switch (dialog.GetChoice())
                    {
                        case CreatePointDialog.CreatePointChoice.Register:
                        case CreatePointDialog.CreatePointChoice.Activate:
                        {
                            RenewalDialog renewalDialog = new RenewalDialog(Config.NeedsRenewal);
                            renewalDialog.SetHost(this);
                            renewalDialog.ShowDialog(this);
                            HideOverlay();
                            break;
                        }
                        case CreatePointDialog.CreatePointChoice.BuyPremium:
                        {
                            Reviver.OpenReviverUrl(ReviverType.Web, Config.Buylink, false, false);
                            RenewalDialog renewalDialog = new RenewalDialog(Config.NeedsRenewal);
                            renewalDialog.SetHost(this);
                            renewalDialog.ShowDialog(this);
                            HideOverlay();
                            break;
                        }
                        case CreatePointDialog.CreatePointChoice.Cancel:
                        {
                            HideOverlay();
                            break;
                        }
                        default:
                            throw new ArgumentOutOfRangeException();
                    }
                    HideOverlay();
                    return;
                }
                restorePanel.ReloadPoints();
                restorePanel.BringToFront();
                break;
            }
            case ActionKind.Restore:
                startupPanel.ReloadEntries();
                startupPanel.BringToFront();
                break;
            case ActionKind.Podesavanja:
                // Podesavanja reloads the utility panel, and HighlightNav then recolours all four
                // settings panels.
                utilityPanel.ReloadView();
                utilityPanel.BringToFront();
                break;
            case ActionKind.Defrag:
                deepCleanerPanel.BringToFront();
                deepCleanerPanel.StartAnalysis();
                break;
            case ActionKind.Duplikati:
                // Duplikati only brings the duplicates panel forward. Unlike Defrag, no work is
                // started here.
                duplicatesPanel.BringToFront();
                break;
            case ActionKind.Registracija:
                if (!LicenseState.IsRegistered())
                {
                    ShowRenewalDialog();
                }
                break;
            // OneClick passes the version-check value and cleanOption to the after panel before
            // showing it.
            case ActionKind.OneClick:
                afterPanel.ShowResults(cleanVersionCheck, cleanOption);
                afterPanel.BringToFront();
                break;
            default:
                throw new Exception(StringTable.Get(-1082045117));
        }
        HighlightNav(state);
    }

    /// <summary>
    /// Every case resets the five navigation labels to white on the listed panels and paints the
    /// renew label yellow for unregistered users, white for registered ones. Panels not listed keep
    /// their old colours until one of their own pages is shown. Registracija changes nothing, and
    /// an unlisted value throws.
    /// </summary>
    private void HighlightNav(ActionKind state)
    {
        Color color = (!LicenseState.IsRegistered()) ? Color.Yellow : Color.White;
        switch (state)
        {
            case ActionKind.Home:
                SetNavColors(homePanel, color);
                break;
            case ActionKind.actionFirsttime:
            case ActionKind.Stiranje:
            case ActionKind.Cleaner:
                SetNavColors(cleanerPanel, color);
                SetNavColors(scanPanel, color);
                break;
            case ActionKind.CreateRestorePoint:
            case ActionKind.BuyKey:
                SetNavColors(restorePanel, color);
                break;
            case ActionKind.Restore:
                SetNavColors(startupPanel, color);
                break;
            case ActionKind.Podesavanja:
                SetNavColors(utilityPanel, color);
                SetNavColors(backupPanel, color);
                SetNavColors(defragPanel, color);
                SetNavColors(cleanupPanel, color);
                break;
            case ActionKind.Defrag:
                SetNavColors(deepCleanerPanel, color);
                break;
            case ActionKind.Duplikati:
                SetNavColors(duplicatesPanel, color);
                break;
            case ActionKind.OneClick:
                SetNavColors(afterPanel, color);
                break;
            case ActionKind.Registracija:
                break;
            default:
                throw new Exception(StringTable.Get(-1082045117));
        }
    }

    /// <summary>
    /// Each panel must hold a KryptonWrapLabel under all six template names. A missing name gives
    /// null and a NullReferenceException, and a control of another type gives an
    /// InvalidCastException.
    /// </summary>
    private static void SetNavColors(Control panel, Color renewColor)
    {
        ((KryptonWrapLabel)panel.Controls[StringTable.Get(-1082044328)]).StateCommon.TextColor = Color.White;
        ((KryptonWrapLabel)panel.Controls[StringTable.Get(-1082044319)]).StateCommon.TextColor = Color.White;
        ((KryptonWrapLabel)panel.Controls[StringTable.Get(-1082044306)]).StateCommon.TextColor = Color.White;
        ((KryptonWrapLabel)panel.Controls[StringTable.Get(-1082044297)]).StateCommon.TextColor = Color.White;
        ((KryptonWrapLabel)panel.Controls[StringTable.Get(-1082044292)]).StateCommon.TextColor = Color.White;
        ((KryptonWrapLabel)panel.Controls[StringTable.Get(-1082044411)]).StateCommon.TextColor = renewColor;
    }

    /// <summary>
    /// Passes every scan result and cleanOption to the scan panel and highlights under
    /// ActionKind.Cleaner, which recolours both the cleaner and the scan panels.
    /// </summary>
    public void ShowScanResults(DrvoUzor registryTree, RecycleQuick recycleBin, SysTempScanner tempFiles, IeTmpInternetFileScanner internetCache, SysLogScanner logFiles, SysMemoryDumpScanner memoryDumps, ExplorerThumbCacheScanner thumbCache, WinSearchScanner searchIndex, KolaciciCh chromeCookies, KolaciciFf firefoxCookies, KolaciciEdgium edgeCookies, bool? cleanVersionCheck)
    {
        scanPanel.ShowResults(registryTree, recycleBin, tempFiles, internetCache, logFiles, memoryDumps, thumbCache, searchIndex, chromeCookies, firefoxCookies, edgeCookies, cleanVersionCheck, cleanOption);
        scanPanel.BringToFront();
        HighlightNav(ActionKind.Cleaner);
    }

    /// <summary>
    /// The cleaner panel's modes are set before navigating, so they remain set even when
    /// NavigateToPage returns early because a worker is busy.
    /// </summary>
    public void ShowMainPage(bool launchClean)
    {
        cleanerPanel.SetDetailedMode(launchClean);
        cleanerPanel.SetSilentMode(true);
        NavigateToPage(ActionKind.Stiranje, null, null);
    }

    private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
    {
        // A close that is not forced and not a Windows shutdown either hides to the tray or shows
        // the purchase prompt. Forced, shutdown and registered exits, and unregistered ones that go
        // ahead, reach the tray icon disposal below.
        if (!forceClose && e.CloseReason != CloseReason.WindowsShutDown)
        {
            if (!LicenseState.ExitOnClose() && !exitRequested)
            {
                e.Cancel = true;
                Hide();
                SetTrayIconVisible(true);
                try
                {
                    trayIcon.ShowBalloonTip(500);
                }
                catch (Exception)
                {
                }
                return;
            }
            if (!LicenseState.IsRegistered())
            {
                // When saved results exist, the dialog gets the error count from Mutual.LoadErrors
                // and the total saved file size; otherwise both are zero.
                int num = 0;
                long num2 = 0L;
                if (File.Exists(Mutual.XmlRegistryErrorsPath) || File.Exists(Mutual.XmlFileErrorsPath))
                {
                    num = Mutual.LoadErrors;
                    num2 = GetFileErrorsSize();
                }
                ShowOverlay();
                // The tray exit item is hidden while the dialog is up, so the tray offers no
                // second exit in the meantime.
                exitMenuItem.Visible = false;
                PurchaseDialog purchaseDialog = new PurchaseDialog(num, true, Config.Buylink, Config.NeedsRenewal, num2);
                purchaseDialog.SetSelectedItem(this);
                purchaseDialog.ShowDialog(this);
                HideOverlay();
                exitMenuItem.Visible = true;
                // The close goes ahead only when the dialog reports that it was dismissed;
                // otherwise the close is cancelled and the window stays open.
                if (!purchaseDialog.IsDismissed())
                {
                    e.Cancel = true;
                }
                // A purchase opens the renewal dialog whether or not the close was cancelled.
                if (purchaseDialog.IsPurchased())
                {
                    ShowRenewalDialog();
                }
                // A cancelled close keeps the tray icon; one that goes ahead disposes it below.
                if (e.Cancel)
                {
                    return;
                }
            }
        }
        if (trayIcon != null)
        {
            trayIcon.Dispose();
        }
    }

    /// <summary>
    /// Returns 0 when the per-file item list is missing or decrypts to no tables; otherwise
    /// LicenseState.GetTotalSize totals the first table. Unlike the Read methods, this method does
    /// not catch decryption errors.
    /// </summary>
    private long GetFileErrorsSize()
    {
        if (!File.Exists(Mutual.XmlFileErrorsDataPath))
        {
            return 0L;
        }
        DataSet dataSet = Setup.Mutual.DecryptFile(Mutual.XmlFileErrorsDataPath);
        if (dataSet.Tables.Count != 0)
        {
            return LicenseState.GetTotalSize(dataSet.Tables[0]);
        }
        return 0L;
    }

    /// <summary>
    /// Removing the handler before adding it keeps exactly one DisplaySettingsChanged subscription
    /// however often the window is restored. SystemEvents is static and would otherwise call
    /// OnDisplaySettingsChanged once for each subscription.
    /// </summary>
    private void TrayIcon_MouseDoubleClick(object sender, MouseEventArgs e)
    {
        SystemEvents.DisplaySettingsChanged -= OnDisplaySettingsChanged;
        SystemEvents.DisplaySettingsChanged += OnDisplaySettingsChanged;
        Show();
        base.WindowState = FormWindowState.Normal;
    }

    /// <summary>
    /// The same remove-then-add pattern keeps the exit handler attached once, however many times
    /// the menu opens.
    /// </summary>
    private void TrayMenu_Opening(object sender, CancelEventArgs e)
    {
        exitMenuItem.Click -= ExitMenuItem_Click;
        exitMenuItem.Click += ExitMenuItem_Click;
    }

    /// <summary>
    /// For unregistered users the window is shown and restored first. FormClosing's ShowOverlay
    /// does nothing while the form is hidden, and the purchase dialog is owned by this form.
    /// exitRequested then makes FormClosing skip the hide-to-tray path.
    /// </summary>
    private void ExitMenuItem_Click(object sender, EventArgs e)
    {
        if (!LicenseState.IsRegistered())
        {
            try
            {
                Show();
                base.WindowState = FormWindowState.Normal;
            }
            catch (Exception)
            {
            }
        }
        exitRequested = true;
        Close();
    }

    /// <summary>
    /// forceClose makes FormClosing skip the tray and purchase paths. A marker file named from the
    /// string table is created in the local app data folder, a new process of this executable
    /// starts, and this instance closes.
    /// </summary>
    public void RestartApplication()
    {
        forceClose = true;
        File.Create(Path.Combine(Mutual.LocalAppDataFolder, StringTable.Get(-1082045107)));
        Process.Start(Application.ExecutablePath);
        Close();
    }

    /// <summary>
    /// Opens the support address only when Config.Support is set, the same test that decides
    /// whether the item is visible.
    /// </summary>
    private void SupportMenuItem_Click(object sender, EventArgs e)
    {
        if (!string.IsNullOrEmpty(Config.Support))
        {
            Reviver.OpenReviverUrl(ReviverType.Local, Config.Support, false, false);
        }
    }

    /// <summary>
    /// Podesavanja already shows the utility panel; SwitchTab then reloads the same panel for the
    /// RestoreBackup tab.
    /// </summary>
    private void SettingsMenuItem_Click(object sender, EventArgs e)
    {
        NavigateToPage(ActionKind.Podesavanja, null, null);
        SwitchTab(TabKind.RestoreBackup);
    }

    /// <summary>
    /// Checks for an update on demand, and NotifyUpdateAvailable reports either outcome.
    /// </summary>
    private void UpdateMenuItem_Click(object sender, EventArgs e)
    {
        NotifyUpdateAvailable(Mutual.UpdateAvailable());
    }

    /// <summary>
    /// The help dialog is modal and runs between ShowOverlay and HideOverlay, as does the
    /// activation dialog below.
    /// </summary>
    private void HelpMenuItem_Click(object sender, EventArgs e)
    {
        ShowOverlay();
        HelpDialog helpDialog = new HelpDialog();
        helpDialog.ShowDialog();
        HideOverlay();
    }

    private void ActivateMenuItem_Click(object sender, EventArgs e)
    {
        ShowOverlay();
        ActivationDialog activationDialog = new ActivationDialog(this);
        activationDialog.ShowDialog();
        HideOverlay();
    }

    private void UninstallMenuItem_Click(object sender, EventArgs e)
    {
        Reviver.OpenReviverUrl(ReviverType.Uninstall, LabelSetup.UninstallInstructions, false, false);
    }

    /// <summary>
    /// Does nothing when the form is hidden or an overlay is already open, so nested dialogs share
    /// one overlay, which this form owns.
    /// </summary>
    public void ShowOverlay()
    {
        if (!base.Visible || overlayForm != null)
        {
            return;
        }
        overlayForm = new ProgressOverlay(this);
        overlayForm.Show(this);
    }

    /// <summary>
    /// Clearing the field after Close lets the next ShowOverlay create a fresh overlay and makes
    /// repeated calls return early.
    /// </summary>
    public void HideOverlay()
    {
        if (overlayForm == null)
        {
            return;
        }
        overlayForm.Close();
        overlayForm = null;
    }

    /// <summary>
    /// The non-short-circuit &amp; means Mutual.UpdateAvailable is queried even when the remote
    /// flag is false.
    /// </summary>
    private void CheckForcedUpdate(bool forceUpdate)
    {
        if (Mutual.UpdateAvailable() & forceUpdate)
        {
            forcedUpdatePending = true;
        }
    }

    /// <summary>
    /// The push prompt needs three things: an available update, the remote flag, and more than
    /// seven whole days since the last prompt. A prompt 10 days ago passes, while 7.9 days
    /// truncates to 7 and fails.
    /// </summary>
    private void CheckPushUpdate(bool pushUpdate)
    {
        int days = (int)(DateTime.Now - LicenseState.GetUpdatePromptDate()).TotalDays;
        if (Mutual.UpdateAvailable() & pushUpdate && days > 7)
        {
            pushUpdatePending = true;
        }
    }

    /// <summary>
    /// Both answers end the process: No just closes, and Yes starts Mutual.Update first. forceClose
    /// is set before Close so FormClosing neither hides to the tray nor shows the purchase dialog.
    /// </summary>
    private void PromptForcedUpdate()
    {
        string message = string.Format(StringResources.ForcedUpdateMessage(), LabelSetup.LabelName);
        MessageDialog messageDialog = new MessageDialog(this, message, StringResources.UpdateQuestion(), true, true);
        if (messageDialog.ShowDialog() != DialogResult.Yes)
        {
            forceClose = true;
            Close();
        }
        else
        {
            forceClose = true;
            Mutual.Update(StringTable.Get(-1082045096), true);
            Close();
        }
    }

    /// <summary>
    /// The prompt date is recorded before asking, so declining still restarts the seven-day wait
    /// checked by CheckPushUpdate. Only Yes updates and closes.
    /// </summary>
    private void PromptPushUpdate()
    {
        LicenseState.SetUpdatePromptDate(DateTime.Now);
        string message = string.Format(StringResources.UpdateAvailableMessage(), LabelSetup.LabelName);
        MessageDialog messageDialog = new MessageDialog(this, message, StringResources.UpdateQuestion(), true, false);
        if (messageDialog.ShowDialog() == DialogResult.Yes)
        {
            forceClose = true;
            Mutual.Update(StringTable.Get(-1082045096), true);
            Close();
        }
    }

    /// <summary>
    /// With no update available, an information dialog owned by this form is shown. Otherwise the
    /// user is asked, and Yes updates and closes with forceClose set.
    /// </summary>
    public void NotifyUpdateAvailable(bool available)
    {
        if (!available)
        {
            string message = string.Format(StringResources.NoUpdateAvailableMessage(), LabelSetup.LabelName);
            MessageDialog messageDialog = new MessageDialog(this, message, StringResources.UpdateQuestion(), false, false);
            messageDialog.ShowDialog(this);
            return;
        }
        string updateMessage = string.Format(StringResources.UpdateAvailableMessage(), LabelSetup.LabelName);
        MessageDialog updateDialog = new MessageDialog(this, updateMessage, StringResources.UpdateQuestion(), true, false);
        if (updateDialog.ShowDialog() == DialogResult.Yes)
        {
            forceClose = true;
            Mutual.Update(StringTable.Get(-1082045096), true);
            Close();
        }
    }

    /// <summary>
    /// A forced update is handled on its own and returns, leaving the tray icon hidden and skipping
    /// the other start-up actions. Otherwise the window becomes topmost for 100 ms and is then
    /// released, which raises it above other windows without keeping it there. The flags set in
    /// MainForm_Load decide whether the cleaner page or the renewal dialog opens.
    /// </summary>
    private void MainForm_Shown(object sender, EventArgs e)
    {
        if (forcedUpdatePending)
        {
            PromptForcedUpdate();
            return;
        }
        if (pushUpdatePending)
        {
            PromptPushUpdate();
        }
        SetTrayIconVisible(true);
        base.TopLevel = true;
        base.TopMost = true;
        base.WindowState = FormWindowState.Normal;
        Thread.Sleep(100);
        base.TopMost = false;
        if (showMainOnShown)
        {
            ShowMainPage(false);
        }
        if (openRegistration)
        {
            ShowRenewalDialog();
        }
    }

    /// <summary>
    /// Changes nothing once the form is disposed. The null check covers calls made before
    /// InitializeComponent has created the icon.
    /// </summary>
    private void SetTrayIconVisible(bool visible)
    {
        if (trayIcon != null && !base.IsDisposed)
        {
            trayIcon.Visible = visible;
        }
    }

    /// <summary>
    /// Opens the home banner link that matches the license state, the same choice LoadBanners makes
    /// for the banner image.
    /// </summary>
    internal void OpenHomeBanner()
    {
        Reviver.OpenReviverUrl(ReviverType.Terms, LicenseState.IsRegistered() ? Config.Bannerhomelinkpremium : Config.Bannerhomelinktrial, false, false);
    }

    internal void OpenFixBanner()
    {
        Reviver.OpenReviverUrl(ReviverType.Terms, Config.Bannerlinkfix, false, false);
    }

    /// <summary>
    /// Runs at the start of every NavigateToPage call, before the target panel is chosen.
    /// </summary>
    public void ResetSettingsView()
    {
        cleanerPanel.HidePanel();
    }

    /// <summary>
    /// Fills Config's machine fields from WMI queries, or from registry values on XP. Each query
    /// has its own catch that empties its fields, so one failure does not stop the rest. The loops
    /// overwrite the fields for every returned object, so the last object wins, except in the OS
    /// loop, which stops after the first.
    /// </summary>
    private void LoadSystemInfo()
    {
        ManagementObjectSearcher searcher = new ManagementObjectSearcher(StringTable.Get(-1082045080));
        try
        {
            foreach (ManagementBaseObject item in searcher.Get())
            {
                Config.Model = item[StringTable.Get(-1082045167)].ToString();
                Config.Manufacturer = item[StringTable.Get(-1082044370)].ToString();
                Config.Memory = Mutual.StrFormatByteSize(Convert.ToInt64(item[StringTable.Get(-1082045155)]));
            }
        }
        catch (Exception)
        {
            Config.Model = string.Empty;
            Config.Manufacturer = string.Empty;
            Config.Memory = string.Empty;
        }
        // The else-if repeats the Mutual.IsXp test, so exactly one branch runs. In the XP branch,
        // a missing key or value leaves Config.Processor unchanged rather than empty.
        if (!Mutual.IsXp)
        {
            searcher = new ManagementObjectSearcher(StringTable.Get(-1082045125));
            try
            {
                foreach (ManagementBaseObject item in searcher.Get())
                {
                    Config.Processor = item[StringTable.Get(-1082045217)].ToString();
                }
            }
            catch (Exception)
            {
                Config.Processor = string.Empty;
            }
        }
        else if (Mutual.IsXp)
        {
            try
            {
                using (RegistryKey registryKey = Registry.LocalMachine.OpenSubKey(StringTable.Get(-1082045206), RegistryKeyPermissionCheck.ReadSubTree))
                {
                    if (registryKey != null && registryKey.GetValue(StringTable.Get(-1082045281)) != null)
                    {
                        Config.Processor = registryKey.GetValue(StringTable.Get(-1082045281)).ToString();
                    }
                }
            }
            catch (Exception)
            {
                Config.Processor = string.Empty;
            }
        }
        // The architecture value is unboxed to ushort, and a value of any other type throws an
        // InvalidCastException that the catch turns into an empty string. Values other than the
        // two listed leave BitsCpu as it was.
        ManagementObject processorObject = new ManagementObject(StringTable.Get(-1082045259));
        try
        {
            switch ((ushort)processorObject[StringTable.Get(-1082045345)])
            {
                case 0:
                    Config.BitsCpu = StringTable.Get(-1082045326);
                    break;
                case 9:
                    Config.BitsCpu = StringTable.Get(-1082045313);
                    break;
            }
        }
        catch
        {
            Config.BitsCpu = string.Empty;
        }
        ManagementObjectSearcher osSearcher = new ManagementObjectSearcher(StringTable.Get(-1082045432));
        try
        {
            foreach (ManagementObject osItem in osSearcher.Get())
            {
                Config.NameOs = osItem[StringTable.Get(-1082045384)].ToString();
                break;
            }
        }
        catch (Exception)
        {
            Config.NameOs = string.Empty;
        }
        // The computer name uses the same WMI-or-registry split as the processor, with the same
        // rule that a missing registry value leaves the field unchanged.
        if (!Mutual.IsXp)
        {
            ManagementObjectSearcher computerSearcher = new ManagementObjectSearcher(StringTable.Get(-1082044470), StringTable.Get(-1082044453));
            try
            {
                foreach (ManagementBaseObject item in computerSearcher.Get())
                {
                    Config.CompName = item[StringTable.Get(-1082045217)].ToString();
                }
            }
            catch (Exception)
            {
                Config.CompName = string.Empty;
            }
        }
        else if (Mutual.IsXp)
        {
            try
            {
                using (RegistryKey registryKey = Registry.LocalMachine.OpenSubKey(StringTable.Get(-1082044537)))
                {
                    if (registryKey != null && registryKey.GetValue(StringTable.Get(-1082044389)) != null)
                    {
                        Config.CompName = registryKey.GetValue(StringTable.Get(-1082044389)).ToString();
                    }
                }
            }
            catch (Exception)
            {
                Config.CompName = string.Empty;
            }
        }
    }

    /// <summary>
    /// True only for the six file scanners listed. The recycle-bin scanner, the cookie scanners and
    /// null all give false.
    /// </summary>
    public bool IsQuickScanner(Scanner scanner)
    {
        return scanner is SysTempScanner || scanner is IeTmpInternetFileScanner || scanner is SysLogScanner || scanner is SysMemoryDumpScanner || scanner is WinSearchScanner || scanner is ExplorerThumbCacheScanner;
    }

    /// <summary>
    /// Called once, from the constructor, so OnDisplaySettingsChanged always compares against the
    /// size at start-up.
    /// </summary>
    private void StoreScreenSize()
    {
        initialScreenSize = Screen.PrimaryScreen.WorkingArea.Size;
    }

    /// <summary>
    /// Subscribes to display changes using the remove-then-add pattern, then walks the process
    /// command line; element 0 is normally the executable path and matches no switch. The first
    /// switch depends on registration and is tested outside the chain that follows. An exception
    /// while handling any argument clears autoLaunchClean.
    /// </summary>
    private void MainForm_Load(object sender, EventArgs e)
    {
        SystemEvents.DisplaySettingsChanged -= OnDisplaySettingsChanged;
        SystemEvents.DisplaySettingsChanged += OnDisplaySettingsChanged;
        string[] commandLineArgs = Environment.GetCommandLineArgs();
        if (commandLineArgs.Length != 0)
        {
            foreach (string arg in commandLineArgs)
            {
                try
                {
                    if (arg == StringTable.Get(-1082044604))
                    {
                        if (!LicenseState.IsRegistered())
                        {
                            showMainOnShown = true;
                        }
                        else
                        {
                            autoLaunchClean = true;
                        }
                    }
                    if (arg == StringTable.Get(-1082044580) || arg == StringTable.Get(-1082044564))
                    {
                        autoLaunchClean = true;
                    }
                    else if (arg == StringTable.Get(-1082044549))
                    {
                        startScan = true;
                    }
                    else if (arg == StringTable.Get(-1082044664))
                    {
                        // Both purchase switches open a link straight away and also set
                        // openRegistration, so MainForm_Shown follows up with the renewal dialog.
                        Reviver.OpenReviverUrl(ReviverType.Post, Config.Buyrenew, false, false);
                        openRegistration = true;
                    }
                    else if (arg == StringTable.Get(-1082044652))
                    {
                        Reviver.OpenReviverUrl(ReviverType.Web, Config.Buylink, false, false);
                        openRegistration = true;
                    }
                }
                catch
                {
                    autoLaunchClean = false;
                }
            }
        }
        // autoLaunchClean opens the cleaner page with launchClean false. Otherwise startScan
        // navigates there, and RefreshResults receives true.
        if (autoLaunchClean)
        {
            ShowMainPage(launchClean: false);
        }
        else if (startScan)
        {
            NavigateToPage(ActionKind.Stiranje, null, null);
        }
    }

    /// <summary>
    /// A change in the primary screen's working-area size, such as a new resolution, restarts the
    /// application. A change that keeps the same size does nothing.
    /// </summary>
    private void OnDisplaySettingsChanged(object sender, EventArgs e)
    {
        currentScreenSize = Screen.PrimaryScreen.WorkingArea.Size;
        if (currentScreenSize != initialScreenSize)
        {
            RestartApplication();
        }
    }

    /// <summary>
    /// Returns the vertical DPI divided by 96: 144 DPI gives 1.5 and 120 DPI gives 1.25.
    /// </summary>
    public float GetDpiScaleY()
    {
        Graphics graphics = CreateGraphics();
        float dpiX = graphics.DpiX;
        float dpiY = graphics.DpiY;
        graphics.Dispose();
        float scaleX = dpiX / 96f;
        float scaleY = dpiY / 96f;
        return scaleY;
    }

    /// <summary>
    /// Horizontal counterpart of GetDpiScaleY. The Graphics object is disposed before the ratio is
    /// returned.
    /// </summary>
    public float GetDpiScaleX()
    {
        Graphics graphics = CreateGraphics();
        float dpiX = graphics.DpiX;
        graphics.Dispose();
        return dpiX / 96f;
    }

    /// <summary>
    /// Evaluates renewal, expired, premium, primary and trial in that order and stops at the first
    /// true check, so the later LicenseState calls are skipped.
    /// </summary>
    public bool HasAnyLicenseFlag()
    {
        return HasRenewalFlag() || HasExpiredFlag() || HasPremiumFlag() || HasPrimaryLicenseFlag() || HasTrialFlag();
    }

    /// <summary>
    /// True when any of the eight primary checks holds; evaluation stops at the first true one.
    /// </summary>
    public bool HasPrimaryLicenseFlag()
    {
        return LicenseState.IsPrimaryFlag1() || LicenseState.IsPrimaryFlag2() || LicenseState.IsPrimaryFlag3() || LicenseState.IsPrimaryFlag4() || LicenseState.IsPrimaryFlag5() || LicenseState.IsPrimaryFlag6() || LicenseState.IsPrimaryFlag7() || LicenseState.IsPrimaryFlag8();
    }

    public bool HasTrialFlag()
    {
        return LicenseState.IsTrialFlag1() || LicenseState.IsTrialFlag2();
    }

    public bool HasPremiumFlag()
    {
        return LicenseState.IsPremiumFlag1() || LicenseState.IsPremiumFlag2() || LicenseState.IsPremiumFlag3() || LicenseState.IsPremiumFlag4();
    }

    public bool HasExpiredFlag()
    {
        return LicenseState.IsExpired();
    }

    public bool HasRenewalFlag()
    {
        return LicenseState.IsRenewalFlag1() || LicenseState.IsRenewalFlag2() || LicenseState.IsRenewalFlag3();
    }

    /// <summary>
    /// Static accessors for the retained counters. They read and write shared state, so a value set
    /// through one form is seen by every other.
    /// </summary>
    public static int GetRecycleBinRetained()
    {
        return recycleBinRetained;
    }

    public static void SetRecycleBinRetained(int value)
    {
        recycleBinRetained = value;
    }

    public static int GetIEWindowsTempRetained()
    {
        return ieWindowsTempRetained;
    }

    public static void SetIEWindowsTempRetained(int value)
    {
        ieWindowsTempRetained = value;
    }

    public static int GetWindowsTempRetained()
    {
        return windowsTempRetained;
    }

    public static void SetWindowsTempRetained(int value)
    {
        windowsTempRetained = value;
    }

    public static int GetWindowsLogFileRetained()
    {
        return windowsLogFileRetained;
    }

    public static void SetWindowsLogFileRetained(int value)
    {
        windowsLogFileRetained = value;
    }

    public static int GetMemoryDumpFileRetained()
    {
        return memoryDumpFileRetained;
    }

    public static void SetMemoryDumpFileRetained(int value)
    {
        memoryDumpFileRetained = value;
    }

    public static int GetThumbCacheRetained()
    {
        return thumbCacheRetained;
    }

    public static void SetThumbCacheRetained(int value)
    {
        thumbCacheRetained = value;
    }

    public static int GetWindowsSearchRetained()
    {
        return windowsSearchRetained;
    }

    public static void SetWindowsSearchRetained(int value)
    {
        windowsSearchRetained = value;
    }

    public static int GetChromeCookiesRetained()
    {
        return chromeCookiesRetained;
    }

    public static void SetChromeCookiesRetained(int value)
    {
        chromeCookiesRetained = value;
    }

    public static int GetFirefoxCookiesRetained()
    {
        return firefoxCookiesRetained;
    }

    public static void SetFirefoxCookiesRetained(int value)
    {
        firefoxCookiesRetained = value;
    }

    public static int GetEdgeCookiesRetained()
    {
        return edgeCookiesRetained;
    }

    public static void SetEdgeCookiesRetained(int value)
    {
        edgeCookiesRetained = value;
    }

    /// <summary>
    /// Static accessors for the limit counters, filled by LoadFileErrorCounts from the limit
    /// columns of the summary table.
    /// </summary>
    public static int GetRecycleBinLimit()
    {
        return recycleBinLimit;
    }

    public static void SetRecycleBinLimit(int value)
    {
        recycleBinLimit = value;
    }

    public static int GetIEWindowsTempLimit()
    {
        return ieWindowsTempLimit;
    }

    public static void SetIEWindowsTempLimit(int value)
    {
        ieWindowsTempLimit = value;
    }

    public static int GetWindowsTempLimit()
    {
        return windowsTempLimit;
    }

    public static void SetWindowsTempLimit(int value)
    {
        windowsTempLimit = value;
    }

    public static int GetWindowsLogFileLimit()
    {
        return windowsLogFileLimit;
    }

    public static void SetWindowsLogFileLimit(int value)
    {
        windowsLogFileLimit = value;
    }

    public static int GetMemoryDumpFileLimit()
    {
        return memoryDumpFileLimit;
    }

    public static void SetMemoryDumpFileLimit(int value)
    {
        memoryDumpFileLimit = value;
    }

    public static int GetThumbCacheLimit()
    {
        return thumbCacheLimit;
    }

    public static void SetThumbCacheLimit(int value)
    {
        thumbCacheLimit = value;
    }

    public static int GetWindowsSearchLimit()
    {
        return windowsSearchLimit;
    }

    public static void SetWindowsSearchLimit(int value)
    {
        windowsSearchLimit = value;
    }

    /// <summary>
    /// Registry counters set by LoadRegistryErrorCounts from the first row of the registry summary
    /// table.
    /// </summary>
    public static int GetRegistryRetained()
    {
        return registryRetained;
    }

    public static void SetRegistryRetained(int value)
    {
        registryRetained = value;
    }

    public static int GetRegistryLimit()
    {
        return registryLimit;
    }

    public static void SetRegistryLimit(int value)
    {
        registryLimit = value;
    }

    public static int GetChromeCookiesLimit()
    {
        return chromeCookiesLimit;
    }

    public static void SetChromeCookiesLimit(int value)
    {
        chromeCookiesLimit = value;
    }

    public static int GetFirefoxCookiesLimit()
    {
        return firefoxCookiesLimit;
    }

    public static void SetFirefoxCookiesLimit(int value)
    {
        firefoxCookiesLimit = value;
    }

    public static int GetEdgeCookiesLimit()
    {
        return edgeCookiesLimit;
    }

    public static void SetEdgeCookiesLimit(int value)
    {
        edgeCookiesLimit = value;
    }

    /// <summary>
    /// Runs ExitWatcher_DoWork on a thread-pool thread. The worker is started from the UI thread,
    /// so its completion handler runs there through the captured synchronization context and can
    /// close the form directly.
    /// </summary>
    private void StartExitWatcher()
    {
        BackgroundWorker backgroundWorker = new BackgroundWorker();
        backgroundWorker.RunWorkerCompleted += ExitWatcher_RunWorkerCompleted;
        backgroundWorker.DoWork += ExitWatcher_DoWork;
        backgroundWorker.RunWorkerAsync();
    }

    /// <summary>
    /// Blocks the worker on a manual-reset event whose name joins a string-table prefix with this
    /// process id, so another process that knows the id can open the same event and set it. The
    /// wait has no timeout, so if the event is never set the worker stays blocked.
    /// </summary>
    private void ExitWatcher_DoWork(object sender, DoWorkEventArgs e)
    {
        string name = StringTable.Get(-1082044630) + Process.GetCurrentProcess().Id;
        EventWaitHandle eventWaitHandle = new EventWaitHandle(false, EventResetMode.ManualReset, name);
        eventWaitHandle.WaitOne();
    }

    /// <summary>
    /// Reached only after the event has been set and WaitOne has returned.
    /// </summary>
    private void ExitWatcher_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
    {
        CloseApplication();
    }

    /// <summary>
    /// Sets forceClose so FormClosing exits directly, without the tray or purchase prompts.
    /// </summary>
    public void CloseApplication()
    {
        forceClose = true;
        Close();
    }

    /// <summary>
    /// Disposes components, which owns the tray icon and tray menu, before disposing the base form.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// Builds the tray icon with its one-item menu and the Krypton context menu, and makes the form
    /// borderless at 900 by 567, so moving, minimizing and closing rely on HandleTitleBarPress and
    /// HandleWindowButtons. The activate item and its separator start hidden until ApplyMenuLabels
    /// shows them. The Load, Shown, Resize and FormClosing handlers are wired here.
    /// </summary>
    private void InitializeComponent()
    {
        components = new Container();
        trayIcon = new NotifyIcon(components);
        trayMenu = new ContextMenuStrip(components);
        exitMenuItem = new ToolStripMenuItem();
        trayMenuItems = new KryptonContextMenuItems();
        ContextMenu = new KryptonContextMenu();
        menuItems = new KryptonContextMenuItems();
        supportMenuItem = new KryptonContextMenuItem();
        supportSeparator = new KryptonContextMenuSeparator();
        settingsMenuItem = new KryptonContextMenuItem();
        settingsSeparator = new KryptonContextMenuSeparator();
        updateMenuItem = new KryptonContextMenuItem();
        updateSeparator = new KryptonContextMenuSeparator();
        helpMenuItem = new KryptonContextMenuItem();
        uninstallSeparator = new KryptonContextMenuSeparator();
        uninstallMenuItem = new KryptonContextMenuItem();
        activateSeparator = new KryptonContextMenuSeparator();
        activateMenuItem = new KryptonContextMenuItem();
        extraMenuItems = new KryptonContextMenuItems();
        trayMenu.SuspendLayout();
        SuspendLayout();
        trayIcon.ContextMenuStrip = trayMenu;
        trayIcon.Visible = true;
        trayIcon.MouseDoubleClick += TrayIcon_MouseDoubleClick;
        trayMenu.Font = new Font(StringTable.Get(-1082033967), 9f);
        trayMenu.Items.AddRange(new ToolStripItem[1]
        {
            exitMenuItem
        });
        trayMenu.Name = StringTable.Get(-1082044616);
        trayMenu.Size = new Size(104, 26);
        trayMenu.Opening += TrayMenu_Opening;
        exitMenuItem.Name = StringTable.Get(-1082044720);
        exitMenuItem.Size = new Size(103, 22);
        exitMenuItem.Text = StringResources.CloseText();
        ContextMenu.Items.AddRange(new KryptonContextMenuItemBase[1]
        {
            menuItems
        });
        ContextMenu.PaletteMode = PaletteMode.Global;
        menuItems.Items.AddRange(new KryptonContextMenuItemBase[11]
        {
            supportMenuItem,
            supportSeparator,
            settingsMenuItem,
            settingsSeparator,
            updateMenuItem,
            updateSeparator,
            helpMenuItem,
            uninstallSeparator,
            uninstallMenuItem,
            activateSeparator,
            activateMenuItem
        });
        supportMenuItem.Text = StringTable.Get(-1082044700);
        supportMenuItem.Click += SupportMenuItem_Click;
        settingsMenuItem.Text = StringResources.SettingsMenuText();
        settingsMenuItem.Click += SettingsMenuItem_Click;
        updateMenuItem.Text = StringResources.UpdateMenuText();
        updateMenuItem.Click += UpdateMenuItem_Click;
        helpMenuItem.Text = StringResources.HelpMenuText();
        helpMenuItem.Click += HelpMenuItem_Click;
        uninstallMenuItem.Text = StringTable.Get(-1082044682);
        uninstallMenuItem.Click += UninstallMenuItem_Click;
        activateSeparator.Visible = false;
        activateMenuItem.Text = StringTable.Get(-1082044781);
        activateMenuItem.Visible = false;
        activateMenuItem.Click += ActivateMenuItem_Click;
        base.AutoScaleDimensions = new SizeF(6f, 13f);
        base.AutoScaleMode = AutoScaleMode.Font;
        base.ClientSize = new Size(900, 567);
        base.ControlBox = false;
        base.DoubleBuffered = true;
        base.FormBorderStyle = FormBorderStyle.None;
        base.Name = StringTable.Get(-1082044759);
        base.StartPosition = FormStartPosition.CenterScreen;
        base.FormClosing += MainForm_FormClosing;
        base.Load += MainForm_Load;
        base.Shown += MainForm_Shown;
        base.Resize += MainForm_Resize;
        trayMenu.ResumeLayout(false);
        ResumeLayout(false);
    }
}
