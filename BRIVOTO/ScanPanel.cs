using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;
using Microsoft.Win32;
using Papirkurv;
using RALNEZO;
using Setup;
using Size = System.Drawing.Size;

/// <summary>
/// What every page that MainForm hosts holds (the page contract): the help link that opens the main
/// menu, the phone and note labels, the version label, the host, and the 11 side labels cloned for
/// this page.
/// </summary>
public class PagePanel : UserControl
{
    public KryptonLinkLabel HelpLink;
    public Label PhoneLabel;
    public Label PhoneNoteLabel;
    public KryptonLabel VersionLabel;
    private readonly KryptonWrapLabel[] sideLabels;

    protected PagePanel(KryptonWrapLabel[] sideLabels)
    {
        this.sideLabels = sideLabels;
        HelpLink = new KryptonLinkLabel { Location = new Point(830, 536), Name = StringTable.Get(-1082043800), Size = new Size(36, 20) };
        HelpLink.Values.Text = StringResources.HelpLinkText();
        HelpLink.LinkClicked += (sender, e) => FormRef.ContextMenu.Show(HelpLink);
        PhoneLabel = new Label { BackColor = Color.Transparent, Font = new Font("Verdana", 15F, FontStyle.Bold), Location = new Point(645, 25), Name = StringTable.Get(-1082042911), Size = new Size(185, 32), TextAlign = ContentAlignment.MiddleCenter };
        PhoneNoteLabel = new Label { BackColor = Color.Transparent, Font = new Font("Arial", 9F), ForeColor = Color.White, Location = new Point(540, 60), Name = StringTable.Get(-1082043007), Size = new Size(360, 17), TextAlign = ContentAlignment.MiddleCenter };
        VersionLabel = new KryptonLabel { Location = new Point(278, 536), Name = StringTable.Get(-1082043857), Size = new Size(67, 21) };
        VersionLabel.StateCommon.ShortText.Font = new Font("Verdana", 9.75F);
        VersionLabel.Values.Text = StringResources.ResourceText355();
        Controls.AddRange(new Control[] { HelpLink, PhoneLabel, PhoneNoteLabel, VersionLabel });
        Controls.AddRange(sideLabels);
        AutoScaleMode = AutoScaleMode.None;
        DoubleBuffered = true;
        Size = new Size(900, 567);
        Load += OnPageLoad;
        MouseClick += (sender, e) => FormRef.HandleWindowButtons(e);
        MouseDown += (sender, e) => FormRef.HandleTitleBarPress(e);
    }

    protected MainForm FormRef { get; private set; }

    /// <summary>
    /// Must be called before the page is shown, since every handler goes through FormRef.
    /// </summary>
    public void SetHost(MainForm host)
    {
        FormRef = host;
    }

    /// <summary>
    /// Scales the page's own controls once by the LabelSetup ratios, as HomePanel does; the side
    /// labels come already placed for the window's size.
    /// </summary>
    private void OnPageLoad(object sender, EventArgs e)
    {
        LabelSetup setup = new LabelSetup(Size, null);
        foreach (Control control in Controls)
        {
            if (Array.IndexOf(sideLabels, control) >= 0) continue;
            control.Location = new Point((int)(setup.RelativeX * control.Location.X), (int)(setup.RelativeY * control.Location.Y));
            control.Size = new Size((int)(setup.RelativeX * control.Size.Width), (int)(setup.RelativeY * control.Size.Height));
        }
    }
}

/// <summary>
/// The results page: lists what the scan found and fixes it. The file categories follow the order
/// of ShowResults' scanner arguments.
/// </summary>
public sealed class ScanPanel : PagePanel
{
    internal static readonly string[] ScannerNames = { "Recycle Bin", "Windows temporary files", "Temporary Internet files", "Log files", "Memory dumps", "Thumbnail cache", "Windows Search files", "Chrome cookies", "Firefox cookies", "Edge cookies" };

    // What the last fix removed, for the after page.
    internal static int FixedCount;
    internal static long FreedSize;

    private ListView resultsList;
    private AccentButton fixButton;
    private DrvoUzor registryTree;
    private Scanner[] scanners;
    private bool? cleanVersionCheck;

    public ScanPanel(params KryptonWrapLabel[] sideLabels)
        : base(sideLabels)
    {
        resultsList = new ListView { Font = new Font("Arial", 8.75F), FullRowSelect = true, Location = new Point(239, 100), Size = new Size(650, 370), View = View.Details };
        resultsList.Columns.Add("Problem", 250);
        resultsList.Columns.Add("Location", 395);
        fixButton = new AccentButton { Font = new Font("Verdana", 10F, FontStyle.Bold), Location = new Point(751, 480), Size = new Size(124, 30), Text = StringResources.FixButtonText(), TextColor = Color.White };
        fixButton.Click += OnFixButtonClick;
        Controls.Add(resultsList);
        Controls.Add(fixButton);
    }

    public void ShowResults(DrvoUzor registryTree, RecycleQuick recycleBin, SysTempScanner tempFiles, IeTmpInternetFileScanner internetCache, SysLogScanner logFiles, SysMemoryDumpScanner memoryDumps, ExplorerThumbCacheScanner thumbCache, WinSearchScanner searchIndex, KolaciciCh chromeCookies, KolaciciFf firefoxCookies, KolaciciEdgium edgeCookies, bool? cleanVersionCheck, bool cleanOption)
    {
        this.registryTree = registryTree;
        this.cleanVersionCheck = cleanVersionCheck;
        scanners = new Scanner[] { recycleBin, tempFiles, internetCache, logFiles, memoryDumps, thumbCache, searchIndex, chromeCookies, firefoxCookies, edgeCookies };
        resultsList.Items.Clear();
        // BuildBadRegKeyTree gives null when the saved registry results cannot be read.
        if (registryTree != null)
        {
            foreach (BadRegKey entry in registryTree.Nodes.SelectMany(section => section.Nodes))
            {
                resultsList.Items.Add(new ListViewItem(new[] { entry.Problem, entry.baseRegKey + "\\" + entry.subRegKey + " " + entry.ValueName }));
            }
        }
        for (int i = 0; i < scanners.Length; i++)
        {
            if (scanners[i].Count > 0)
            {
                resultsList.Items.Add(new ListViewItem(new[] { ScannerNames[i], scanners[i].Count + " items, " + Mutual.StrFormatByteSize(scanners[i].Size) }));
            }
        }
    }

    /// <summary>
    /// Unregistered, the fix deletes nothing and opens the buy/register choice that the home page
    /// shows for true; registered, it cleans and shows the after page.
    /// </summary>
    private void OnFixButtonClick(object sender, EventArgs e)
    {
        if (!LicenseState.IsRegistered())
        {
            FormRef.NavigateToPage(ActionKind.Home, null, true);
            return;
        }
        Cursor = Cursors.WaitCursor;
        Clean();
        Cursor = Cursors.Default;
        FormRef.NavigateToPage(ActionKind.OneClick, null, cleanVersionCheck);
    }

    /// <summary>
    /// Deletes every item of the scanners, then the checked registry entries of the tree, each
    /// recorded so that later scans skip it, and clears the saved results they came from.
    /// </summary>
    internal void Clean()
    {
        var worker = new BackgroundWorker();
        // DeleteTargets raises Delete without a null check; without a handler no item is recorded.
        Scanner.DeleteEventHandler onDelete = (sender, percentCompleted) => { };
        FixedCount = 0;
        FreedSize = 0;
        foreach (Scanner scanner in scanners)
        {
            scanner.Delete += onDelete;
            // howMany is the last index tried, so Count covers every item; it is also the count
            // RecycleQuick reports for emptying the bin.
            FixedCount += scanner.DeleteTargets(scanner.Count, false, worker, null, false);
            scanner.Delete -= onDelete;
            FreedSize += scanner.SizeFreed;
            // Emptied with the saved results below, so a later results page or clean does not take them again.
            scanner.Reset();
        }
        if (registryTree != null)
        {
            RegistryKey[] hives = { global::Microsoft.Win32.Registry.ClassesRoot, global::Microsoft.Win32.Registry.CurrentUser, global::Microsoft.Win32.Registry.LocalMachine, global::Microsoft.Win32.Registry.Users, global::Microsoft.Win32.Registry.CurrentConfig };
            foreach (BadRegKey entry in registryTree.Nodes.SelectMany(section => section.Nodes))
            {
                if (entry.CheckState != CheckState.Checked) continue;
                try
                {
                    RegistryKey hive = hives.First(key => key.Name == entry.baseRegKey);
                    // An entry without a value name stands for the key itself.
                    if (string.IsNullOrEmpty(entry.ValueName))
                    {
                        hive.DeleteSubKeyTree(entry.subRegKey, false);
                    }
                    else
                    {
                        using (RegistryKey key = hive.OpenSubKey(entry.subRegKey, true))
                        {
                            key.DeleteValue(entry.ValueName, false);
                        }
                    }
                    // Recorded as CleanerPanel.TryAddRegistryItem looks it up: the Testiranje records.
                    Mutual.OnoStoJePocisceno(Mutual.TipOcisceneStavke.Testiranje, entry.baseRegKey + "\\" + entry.subRegKey, entry.ValueName, null);
                    FixedCount++;
                }
                catch (Exception ex)
                {
                    Logger.WriteErrorLog(ex.StackTrace);
                }
            }
        }
        Mutual.ClearAndSaveAsNoRegistryErrors();
        Mutual.ClearAndSaveAsNoFileErrors();
    }
}
