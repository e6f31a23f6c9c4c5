/*
 * Builds a cleaner panel whose constructor fills its captions from StringResources and themes them
 * with the accent color. It then adjusts fonts for the current culture and shows three panels only
 * when the license is activated. A scan is driven through a list of FileScanner objects held in
 * pendingScanners, which BuildScannerList fills according to the license state. ResetCounters
 * zeroes every per-category count and resets and empties that list, so BuildScannerList must run
 * again before the next scan uses it. Work on scan and section threads reaches the UI only through
 * InvokeOnUiThread, which queues RefreshState with BeginInvoke.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using System.Drawing;
using System.Threading;
using Microsoft.Win32;
using System.Security.Principal;
using System.Collections.Generic;
using ComponentFactory.Krypton.Toolkit;
using Papirkurv;
using Setup;
using RALNEZO;

public sealed partial class CleanerPanel : UserControl
{
    #region Declarations

    private int RegistryErrorCount;
    private int recycleBinTotal;
    private int tempTotal;
    private int systemTotal;
    private int cookieTotal;
    private Thread scanThread;
    private Thread sectionThread;
    private List<ZapisOciscenihStavki> cleanedItems;
    private bool isCanceled;
    private bool isCancelRequested;
    private bool isSilentMode;
    private bool isDetailedMode;
    /// <summary>
    /// Static, so this and itemsScanned are shared by every CleanerPanel instance rather than held
    /// per panel.
    /// </summary>
    private static AppState currentSection;
    private static int itemsScanned;

    #region Scanners

    private RecycleQuick recycleBinScanner;
    private IeTmpInternetFileScanner ieTempFileScanner;
    private ExplorerThumbCacheScanner thumbCacheScanner;
    private SysTempScanner sysTempScanner;
    private SysMemoryDumpScanner memoryDumpScanner;
    private SysLogScanner sysLogScanner;
    private WinSearchScanner searchIndexScanner;
    private KolaciciCh chromeCookieScanner;
    private KolaciciFf firefoxCookieScanner;
    private KolaciciEdgium edgeCookieScanner;

    #endregion

    private MainForm currentProfile;
    private BackgroundWorker scanWorker;
    private int ieTempCount;
    private int sysTempCount;
    private int logCount;
    private int memoryDumpCount;
    private int thumbCacheCount;
    private int searchIndexCount;
    private int recycleBinCount;
    /// <summary>
    /// A long rather than an int like the other counts, since it holds a byte total for the recycle
    /// bin; ResetCounters sets it back to zero with the counts.
    /// </summary>
    private long recycleBinBytes;
    /// <summary>
    /// The *Shown fields are zeroed in ResetCounters together with the matching counts, so each
    /// scan starts its displayed values from zero.
    /// </summary>
    private int ieTempShown;
    private int sysTempShown;
    private int tempShown;
    private int thumbCacheShown;
    private int logShown;
    private int memoryDumpShown;
    private int searchIndexShown;
    private int systemShown;
    private int recycleBinShown;
    private int recycleCount;
    /// <summary>
    /// ResetCounters clears previousTempTotal and previousSystemTotal along with the current
    /// values, so nothing carries over from the last scan.
    /// </summary>
    private int previousTempTotal;
    private int previousSystemTotal;
    private int chromeCookieCount;
    private int firefoxCookieCount;
    private int edgeCookieCount;
    private int registryErrors;
    private int cookieErrors;
    private int cacheErrors;
    /// <summary>
    /// The three browser selection flags start each scan as false, because ResetCounters sets them
    /// back.
    /// </summary>
    private bool chromeSelected;
    private bool firefoxSelected;
    private bool edgeSelected;
    private bool tempRowCleared;
    private bool systemRowCleared;
    private bool cookieRowCleared;

    #endregion

    #region Controls
    private KryptonWrapLabel captionLabel;
    private KryptonWrapLabel headerLabel;
    private KryptonWrapLabel summaryLabel;
    private KryptonWrapLabel detailLabel;
    private KryptonWrapLabel footerLabel;
    private ProgressBar progressBar;
    private KryptonLabel statusLabel;
    public KryptonLinkLabel ActionLink;
    public KryptonLabel SizeLabel;
    private KryptonWrapLabel recycleBinSizeLabel;
    private KryptonWrapLabel recycleBinCountLabel;
    private BackgroundWorker countdownWorker;
    private KryptonWrapLabel lineLabelOne;
    private KryptonWrapLabel lineLabelTwo;
    private KryptonWrapLabel lineLabelThree;
    private KryptonWrapLabel lineLabelFour;
    private KryptonWrapLabel lineLabelFive;
    private PictureBox iconBox;
    private KryptonWrapLabel noticeLabel;
    private CleanButton actionButton;
    private KryptonWrapLabel amountLabelOne;
    private KryptonWrapLabel amountLabelTwo;
    private KryptonWrapLabel amountLabelThree;
    private ResultsView resultsView;
    private KryptonWrapLabel totalLabel;
    public Label NoteLabel;
    private KryptonWrapLabel hintLabel;
    private KryptonWrapLabel subHintLabel;
    public Label VersionLabel;
    private PictureBox checkIconOne;
    private PictureBox checkIconTwo;
    private PictureBox checkIconThree;
    private PictureBox checkIconFour;
    private Label detailTextOne;
    private Label detailTextTwo;
    private Label detailTextThree;
    private Label detailTextFour;
    private KryptonWrapLabel groupLabel;
    private SectionPanel panelOne;
    private SectionPanel panelTwo;
    private SectionPanel bottomSeparator;
    private SectionPanel panelFour;
    private SectionPanel middleSeparator;
    private SectionPanel panelSix;
    private SectionPanel panelSeven;
    private KryptonWrapLabel normalLabel;
    private ContentPanel summaryPanel;
    private SectionPanel panelEight;
    private KryptonWrapLabel nameLabel;
    private KryptonWrapLabel countLabel;
    private ContentPanel contentPanel;
    private Label footerNoteLabel;
    private Label footnoteLabel;
    private PictureBox warningIcon;
    private KryptonWrapLabel infoLabelOne;
    private KryptonWrapLabel infoLabelTwo;
    private SectionPanel panelNine;
    private KryptonWrapLabel cookieCountLabel;
    private KryptonWrapLabel sizeLabelTwo;
    private SectionPanel cookieSection;
    private KryptonWrapLabel descLabelOne;
    private KryptonWrapLabel descLabelTwo;
    private SectionPanel helpGroup;
    private KryptonWrapLabel clearPanel;
    private Label clearLink;
    private KryptonWrapLabel detailsLabel;
    private PictureBox mainIcon;
    private ContentPanel itemRowThree;
    private KryptonWrapLabel pathLabelOne;
    private ContentPanel detailsPanel;
    private KryptonWrapLabel pathLabelTwo;
    private SectionPanel panelTwelve;
    private KryptonWrapLabel pathLabelThree;
    private KryptonWrapLabel pathLabelFour;
    private PictureBox statusIcon;
    private ContentPanel footerPanel;
    private KryptonWrapLabel pathLabelFive;
    private SectionPanel panelThirteen;
    private KryptonWrapLabel pathLabelSix;
    private KryptonWrapLabel pathLabelSeven;
    private PictureBox statusIconTwo;
    private ContentPanel buttonPanel;
    private KryptonWrapLabel pathLabelEight;
    private SectionPanel panelFourteen;
    private KryptonWrapLabel pathLabelNine;
    private KryptonWrapLabel pathLabelTen;
    private PictureBox statusIconThree;
    #endregion

    #region All vars from Here

    private DataTable scanTable = new DataTable();
    private DataTable cleanTable = new DataTable();
    private DataTable historyTable = new DataTable();
    private DataTable reportTable = new DataTable();

    /// <summary>
    /// ResetCounters replaces this tree with a new instance whenever InvalidRegKeys is not empty,
    /// so the two are renewed together.
    /// </summary>
    private DrvoUzor registryTree = new DrvoUzor();
    /// <summary>
    /// Readonly only fixes the reference: BuildScannerList appends to this one list and
    /// ResetCounters empties it, but it is never swapped for another.
    /// </summary>
    private readonly List<FileScanner> pendingScanners = new List<FileScanner>();
    /// <summary>
    /// Starts as false, not null, so code that tests HasValue sees a value until something assigns
    /// null.
    /// </summary>
    private Nullable<bool> acceptedFlag = false;
    private IContainer components = null;

    #endregion

    #region Constructors
    public CleanerPanel()
    {
        // Must run first, because every label and panel used below is created here; touching them
        // earlier would throw NullReferenceException.
        InitializeComponent();

        //Toolkit jezik
        nameLabel.Text = StringResources.ResourceText255();
        // The same StringTable entry is appended to several captions here and below, so changing
        // that entry changes all of them at once.
        detailsLabel.Text = StringResources.UnlicensedResultCaption() + StringTable.Get(-1082040453);
        headerLabel.Text = StringResources.FileExtensionsCategoryDetail();
        lineLabelTwo.Text = StringResources.RegistryKeysCategory();
        lineLabelThree.Text = StringResources.FileExtensionsCategory();
        lineLabelFour.Text = StringResources.ProgramEntriesCategory();
        captionLabel.Text = StringResources.RegistryKeysCategoryDetail();
        summaryLabel.Text = StringResources.ProgramEntriesCategoryDetail();
        lineLabelFive.Text = StringResources.SharedDllsCategory();
        lineLabelOne.Text = StringResources.SharedDllsCategoryDetail();
        amountLabelTwo.Text = StringResources.ResourceText257() + StringTable.Get(-1082040453);
        footerNoteLabel.Text = StringResources.ItemsFoundFootnote();
        infoLabelOne.Text = StringResources.CleanerWarningNote();
        infoLabelTwo.Text = StringResources.CleanerWarningDetail();
        descLabelOne.Text = pathLabelSix.Text = pathLabelThree.Text = pathLabelNine.Text = clearPanel.Text = StringResources.RepairLinkCaption() + StringTable.Get(-1082040453);
        descLabelTwo.Text = pathLabelFour.Text = pathLabelSeven.Text = pathLabelTen.Text = StringResources.RepairLinkText();
        amountLabelOne.Text = amountLabelThree.Text = totalLabel.Text = StringResources.ResourceText252() + StringTable.Get(-1082040453);
        sizeLabelTwo.Text = StringResources.ResourceText257() + StringTable.Get(-1082040453);

        #region Krypton Bojanje
        // Both StateNormal and StateCommon are set on the same labels, so the accent color is
        // applied through either state.
        noticeLabel.StateNormal.TextColor = countLabel.StateNormal.TextColor = normalLabel.StateNormal.TextColor = pathLabelTen.StateNormal.TextColor = pathLabelSeven.StateNormal.TextColor = pathLabelFour.StateNormal.TextColor = descLabelTwo.StateNormal.TextColor = ThemeData.ThemeColors.Accent;

        noticeLabel.StateCommon.TextColor = countLabel.StateCommon.TextColor = normalLabel.StateCommon.TextColor = pathLabelTen.StateCommon.TextColor = pathLabelSeven.StateCommon.TextColor = pathLabelFour.StateCommon.TextColor = descLabelTwo.StateCommon.TextColor = ThemeData.ThemeColors.Accent;

        cookieCountLabel.StateNormal.TextColor = recycleBinCountLabel.StateNormal.TextColor = footerLabel.StateNormal.TextColor = detailLabel.StateNormal.TextColor = groupLabel.StateNormal.TextColor = ThemeData.ThemeColors.Accent;

        cookieCountLabel.StateCommon.TextColor = recycleBinCountLabel.StateCommon.TextColor = footerLabel.StateCommon.TextColor = detailLabel.StateCommon.TextColor = groupLabel.StateCommon.TextColor = ThemeData.ThemeColors.Accent;

        // These three labels use a fixed gray, while the amount labels below use fixed black, so
        // neither follows the theme's accent color.
        hintLabel.StateCommon.TextColor = subHintLabel.StateCommon.TextColor = recycleBinSizeLabel.StateCommon.TextColor = Color.FromArgb(150, 150, 150);

        sizeLabelTwo.StateCommon.TextColor = totalLabel.StateCommon.TextColor = amountLabelThree.StateCommon.TextColor = amountLabelTwo.StateCommon.TextColor = amountLabelOne.StateCommon.TextColor = Color.Black;
        #endregion

        // The culture string is compared against a chain of StringTable entries, and only the
        // first matching branch applies; a culture with no match keeps the designer fonts for
        // detailsLabel and actionButton.
        string culture = Mutual.MyCultureInfo();
        if (culture == StringTable.Get(-1082053826))
        {
            detailsLabel.StateCommon.Font = new Font(StringTable.Get(-1082033967), 11, FontStyle.Bold, GraphicsUnit.Point, 0);
            detailsLabel.Padding = new Padding(0, 0, 0, 0);
        }
        else if (culture == StringTable.Get(-1082043046))
        {
            detailsLabel.StateCommon.Font = new Font(StringTable.Get(-1082033967), 11, FontStyle.Bold, GraphicsUnit.Point, 0);
            detailsLabel.Padding = new Padding(0, 0, 0, 0);
        }
        else if (culture == StringTable.Get(-1082043059))
        {
            detailsLabel.StateCommon.Font = new Font(StringTable.Get(-1082033967), 11, FontStyle.Bold, GraphicsUnit.Point, 0);
            detailsLabel.Padding = new Padding(0, 0, 0, 0);
        }
        else if (culture == StringTable.Get(-1082044342))
        {
            detailsLabel.StateCommon.Font = new Font(StringTable.Get(-1082033967), 11, FontStyle.Bold, GraphicsUnit.Point, 0);
            detailsLabel.Padding = new Padding(0, 0, 0, 0);
        }
        else if (culture == StringTable.Get(-1082044227))
        {
            // The last Font argument is the GDI character set; branches pass 0, 204 or 238, and
            // the numbers are kept exactly as they stand.
            actionButton.Font = new Font(StringTable.Get(-1082033967), 9, FontStyle.Bold, GraphicsUnit.Point, 204);
        }
        else if (culture == StringTable.Get(-1082044236))
        {
            // This branch is the only one that changes three controls, including the underlined
            // footerNoteLabel font.
            detailsLabel.StateCommon.Font = new Font(StringTable.Get(-1082033967), 11, FontStyle.Bold, GraphicsUnit.Point, 0);
            detailsLabel.Padding = new Padding(0, 0, 0, 0);
            actionButton.Font = new Font(StringTable.Get(-1082033967), 9, FontStyle.Bold, GraphicsUnit.Point, 204);
            footerNoteLabel.Font = new Font(StringTable.Get(-1082033967), 7, FontStyle.Bold | FontStyle.Underline, GraphicsUnit.Point, 238);
        }
        else if (culture == StringTable.Get(-1082043068))
        {
            actionButton.Font = new Font(StringTable.Get(-1082033967), 8, FontStyle.Bold, GraphicsUnit.Point, 204);
        }
        else if (culture == StringTable.Get(-1082047111))
        {
            actionButton.Font = new Font(StringTable.Get(-1082033967), 8, FontStyle.Bold, GraphicsUnit.Point, 204);
        }
        else if (culture == StringTable.Get(-1082044333))
        {
            detailsLabel.StateCommon.Font = new Font(StringTable.Get(-1082033967), 11, FontStyle.Bold, GraphicsUnit.Point, 0);
            detailsLabel.Padding = new Padding(0, 0, 0, 0);
        }
        else if (culture == StringTable.Get(-1082053945))
        {
            detailsLabel.StateCommon.Font = new Font(StringTable.Get(-1082033967), 11, FontStyle.Bold, GraphicsUnit.Point, 0);
            detailsLabel.Padding = new Padding(0, 0, 0, 0);
        }

        if (culture == StringTable.Get(-1082053940))
        {
            noticeLabel.StateCommon.Font = normalLabel.StateCommon.Font = new Font(StringTable.Get(-1082033967), 13, FontStyle.Bold, GraphicsUnit.Point, 238);
        }
        else if (culture == StringTable.Get(-1082044333))
        {
            noticeLabel.StateCommon.Font = normalLabel.StateCommon.Font = new Font(StringTable.Get(-1082033967), 9, FontStyle.Bold, GraphicsUnit.Point, 238);
        }
        else
        {
            // Any culture not matched in this chain gets a size-10 bold font for normalLabel and
            // noticeLabel.
            normalLabel.StateCommon.Font = noticeLabel.StateCommon.Font = new Font(StringTable.Get(-1082033967), 10, FontStyle.Bold, GraphicsUnit.Point, 238);
        }

        // The chained assignment gives all three panels the same IsActivated result, and it is
        // read only once, during construction, so a later activation does not change their
        // visibility here.
        middleSeparator.Visible = bottomSeparator.Visible = panelOne.Visible = LicenseState.IsActivated();
    }

    /// <summary>
    /// Chains to the parameterless constructor, so all captions, colors and fonts are set before
    /// the eleven labels are added; the order of Add calls sets their order in Controls, with
    /// labelSix last.
    /// </summary>
    public CleanerPanel(KryptonWrapLabel labelOne, KryptonWrapLabel labelTwo, KryptonWrapLabel labelThree, KryptonWrapLabel labelFour, KryptonWrapLabel labelFive, KryptonWrapLabel labelSix, KryptonWrapLabel labelSeven, KryptonWrapLabel labelEight, KryptonWrapLabel labelNine, KryptonWrapLabel labelTen, KryptonWrapLabel labelEleven)
        : this()
    {
        this.Controls.Add(labelOne);    this.Controls.Add(labelTwo);
        this.Controls.Add(labelThree);  this.Controls.Add(labelFour);
        this.Controls.Add(labelFive);   this.Controls.Add(labelSeven);
        this.Controls.Add(labelEight);  this.Controls.Add(labelNine);
        this.Controls.Add(labelTen);    this.Controls.Add(labelEleven);
        this.Controls.Add(labelSix);
    }

    #endregion

    /// <summary>
    /// Public and static, so every panel shares one array; ResetCounters assigns a new array rather
    /// than emptying it, so anything still holding the old reference keeps the old keys.
    /// </summary>
    public static BadRegKeyArray InvalidRegKeys = new BadRegKeyArray();

    #region Functions
    /// <summary>
    /// Appends without clearing first; only ResetCounters empties the list, so calling this twice
    /// with no reset between lists each scanner twice.
    /// </summary>
    void BuildScannerList()
    {
        // Without activation, only the three cookie scanners are queued; with activation, ten are
        // queued: temp, thumbnail, system temp, memory dump, log, search index, recycle bin, then
        // the same three cookie scanners last.
        if (!LicenseState.IsActivated())
        {
            pendingScanners.Add(chromeCookieScanner);
            pendingScanners.Add(firefoxCookieScanner);
            pendingScanners.Add(edgeCookieScanner);
        }

        else
        {
            pendingScanners.Add(ieTempFileScanner);
            pendingScanners.Add(thumbCacheScanner);
            pendingScanners.Add(sysTempScanner);
            pendingScanners.Add(memoryDumpScanner);
            pendingScanners.Add(sysLogScanner);
            pendingScanners.Add(searchIndexScanner);
            pendingScanners.Add(recycleBinScanner);         //Recycle Bin
            pendingScanners.Add(chromeCookieScanner);
            pendingScanners.Add(firefoxCookieScanner);
            pendingScanners.Add(edgeCookieScanner);
        }
    }

    public bool GetSilentMode()
    {
        return isSilentMode;
    }
    public void SetSilentMode(bool value)
    {
        isSilentMode = value;
    }

    public bool GetDetailedMode()
    {
        return isDetailedMode;
    }
    public void SetDetailedMode(bool value)
    {
        isDetailedMode = value;
    }

    /// <summary>
    /// Counters are always reset, but the title is set back only when isCanceled is false; this
    /// method does not change isCanceled itself.
    /// </summary>
    void RestartScan()
    {
        ResetCounters();

        if (!isCanceled)
        {
            SetTitle(false);
        }
    }

    /// <summary>
    /// Safe to call before any scan: with an empty key array and no queued scanners it only writes
    /// zeros and flags.
    /// </summary>
    void ResetCounters()
    {
        // The registry containers are replaced only when keys were found; when the array is empty,
        // the existing array and tree stay in place.
        if (InvalidRegKeys.Count > 0)
        {
            InvalidRegKeys = new BadRegKeyArray();
            registryTree = new DrvoUzor();
        }
        ieTempCount = 0;
        sysTempCount = 0;
        logCount = 0;
        memoryDumpCount = 0;
        thumbCacheCount = 0;
        searchIndexCount = 0;
        recycleBinCount = 0;
        recycleBinBytes = 0;
        ieTempShown = 0;
        sysTempShown = 0;
        tempShown = 0;
        previousTempTotal = 0;
        thumbCacheShown = 0;
        logShown = 0;
        memoryDumpShown = 0;
        searchIndexShown = 0;
        systemShown = 0;
        previousSystemTotal = 0;
        recycleBinShown = 0;
        recycleCount = 0;
        chromeCookieCount = 0;
        firefoxCookieCount = 0;
        edgeCookieCount = 0;
        registryErrors = 0;
        cookieErrors = 0;
        cacheErrors = 0;
        chromeSelected = false;
        firefoxSelected = false;
        edgeSelected = false;
        // These three flags are cleared together so each row's status can be cleared again in the
        // next scan.
        tempRowCleared = systemRowCleared = cookieRowCleared = false;

        // Each scanner is reset before Clear, because once the list is cleared these references
        // are no longer reachable from here.
        foreach (FileScanner scanner in pendingScanners)
        {
            scanner.Reset();
        }
        pendingScanners.Clear();
    }

    /// <summary>
    /// BeginInvoke queues RefreshState on the UI thread without waiting, so scan and section threads
    /// can call this. It is skipped until the window handle exists, since BeginInvoke throws
    /// without one, and that update is then dropped, not deferred.
    /// </summary>
    void InvokeOnUiThread()
    {
        if (IsHandleCreated) BeginInvoke(new MethodInvoker(RefreshState));
    }
    #endregion
}
