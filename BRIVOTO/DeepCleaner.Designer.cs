namespace BRIVOTO
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using BrightIdeasSoftware;
    using ComponentFactory.Krypton.Toolkit;

    /// <summary>
    /// The designer half of the deep cleaner page: its controls, its scanners and their wiring.
    /// </summary>
    public sealed partial class DeepCleaner : UserControl
    {
        public KryptonLinkLabel HelpLink;
        public Label PhoneLabel;
        public Label PhoneNoteLabel;
        public KryptonLabel VersionLabel;
        public BackgroundWorker analysisWorker;
        private IContainer components = null;
        private MainForm host;
        private ConfirmDialog confirmDialog;
        private InfoDialog infoDialog;
        private string warningText;
        private bool anyChecked;
        private bool contextBlocked;
        private Color DefaultColor;
        private TimeSpan _Elapsed;
        private readonly List<RALNEZO.Scanner> _ScanList = new List<RALNEZO.Scanner>();
        private readonly List<RALNEZO.Scanner> _PendingList = new List<RALNEZO.Scanner>();
        private KryptonPanel optionsPanel, kpl_Main, selectedPanel, groupOnePanel, kpl_Windows, groupTwoPanel, kpl_Group2,
            groupThreePanel, kpl_Group3, groupFourPanel, kpl_Group4, groupFivePanel, kpl_Group5, groupSixPanel, kpl_Group6,
            groupSevenPanel, kpl_Group7, groupEightPanel, kpl_Group8;
        private KryptonWrapLabel sectionLabel1, sectionLabel2, sectionLabel3, sectionLabel4, sectionLabel5, sectionLabel6,
            sectionLabel7, sectionLabel8, headerLabel1, headerLabel2, headerLabel3, headerLabel4, headerLabel5,
            pageLabel1, pageLabel2, pageLabel3, pageLabel4, pageLabel5, countLabel, infoLabel;
        private KryptonLinkLabel infoLink1, infoLink2, infoLink3, infoLink4, infoLink5, infoLink6, infoLink7;
        private KryptonCheckBox groupOneOption1, groupOneOption2, groupOneOption3, groupOneOption4,
            groupOneOption5, groupOneOption6, groupOneOption7, groupOneOption8, groupTwoOption1,
            groupTwoOption2, groupTwoOption3, groupTwoOption4, groupTwoOption5, groupThreeOption1,
            groupThreeOption2, groupThreeOption3, groupThreeOption4, groupThreeOption5, groupThreeOption6,
            groupThreeOption7, groupThreeOption8, groupThreeOption9, groupThreeOption10,
            groupThreeOption11, groupFourOption1, groupFourOption2, groupFourOption3, groupFourOption4,
            groupFiveOption1, groupFiveOption2, groupFiveOption3, groupFiveOption4, groupFiveOption5,
            groupFiveOption6, groupFiveOption7, groupFiveOption8, groupFiveOption9, groupSixOption1,
            groupSixOption2, groupSixOption3, groupSixOption4, groupSixOption5, groupSixOption6,
            groupSixOption7, groupSixOption8, groupSixOption9, groupSevenOption1, groupSevenOption2,
            groupSevenOption3, groupSevenOption4, groupEightOption1, groupEightOption2, groupEightOption3,
            chk_Windows, chk_WinSystemTemp, chk_WinPrefetch, chk_RecycleBin, chk_WinLogs, chk_MSOffice,
            chk_WinUserLogs, chk_WinInstaller, chk_Feature09, chk_Feature10, chk_Feature11, chk_Feature12,
            chk_Feature13, chk_Feature14, chk_Feature15, chk_Feature16, chk_Feature17, chk_Feature18,
            chk_Feature19, chk_Feature20, chk_Feature21, chk_Feature22, chk_Feature23, chk_Feature24,
            chk_Feature25, chk_Feature26, chk_Feature27, chk_Feature28, chk_Feature29, chk_Feature30,
            chk_Feature31, chk_Feature32, chk_Feature33, chk_Feature34, chk_Feature35, chk_Feature36,
            chk_Feature37, chk_Feature38, chk_Feature39, chk_Feature40, chk_Feature41, chk_Feature42,
            chk_Feature43, chk_Feature44, chk_Feature45, chk_Feature46, chk_Feature47, chk_Feature48,
            chk_Feature49, chk_Feature50, chk_Feature51, chk_Feature52, chk_Feature53,
            riskyOptionCheckBox1, riskyOptionCheckBox2, riskyOptionCheckBox3, riskyOptionCheckBox4,
            riskyOptionCheckBox5, riskyOptionCheckBox6, riskyOptionCheckBox7, riskyOptionCheckBox8,
            riskyOptionCheckBox9, riskyOptionCheckBox10, riskyOptionCheckBox11, riskyOptionCheckBox12,
            riskyOptionCheckBox13, riskyOptionCheckBox14, riskyOptionCheckBox15, riskyOptionCheckBox16,
            riskyOptionCheckBox17, riskyOptionCheckBox18, riskyOptionCheckBox19, selectAllCheckBox,
            CurrentBox;
        private ObjectListView foundListView, cleanedListView;
        private OLVColumn foundDescriptionColumn, foundSizeColumn, foundPathColumn, cleanedDescriptionColumn, cleanedSizeColumn;
        private AccentButton btn_Analyse, btn_Clean, btn_CleanRegister;
        private PictureBox menuButton;
        private KryptonContextMenu panelContextMenu, ProgramContextMenu;

        // Only fields whose name or category names a RALNEZO scanner have one. The others stay
        // null and are dropped from the run list (see StartAnalysis).
        private RALNEZO.Scanner WinTempScanner = new RALNEZO.SysTempScanner(), WinSysTempScanner,
            PrefetchScanner, RecycleScanner = new RALNEZO.SysRecycleScanner(),
            WinLogsScanner = new RALNEZO.SysLogScanner(), MsOfficeScanner, WinUserLogsScanner, WinInstallerScanner,
            Feature09Scanner, Feature10Scanner, Feature11Scanner, Feature12Scanner, Feature13Scanner,
            Feature14Scanner, Feature15Scanner, Feature16Scanner, Feature17Scanner, Feature18Scanner,
            Feature19Scanner, Feature20Scanner, Feature21Scanner, Feature22Scanner, Feature23Scanner,
            Feature24Scanner, Feature25Scanner, Feature26Scanner, Feature27Scanner, Feature28Scanner,
            Feature29Scanner, Feature30Scanner, Feature31Scanner, Feature32Scanner, Feature33Scanner,
            Feature34Scanner, Feature35Scanner, Feature36Scanner, Feature37Scanner, Feature38Scanner,
            Feature39Scanner, Feature40Scanner, Feature41Scanner, Feature42Scanner, Feature43Scanner,
            Feature44Scanner, Feature45Scanner, Feature46Scanner, Feature47Scanner, Feature48Scanner,
            Feature49Scanner, Feature50Scanner, Feature51Scanner, Feature52Scanner, Feature53Scanner,
            Feature47ExtraScanner;

        /// <summary>
        /// The passed labels are added to this control's Controls after the designer controls,
        /// as in SystemRestoreControl. The option boxes start at their group defaults.
        /// </summary>
        public DeepCleaner(params KryptonWrapLabel[] sideLabels)
        {
            InitializeComponent();
            ApplyLabelTexts();
            ResetAllOnMouseDown(this, null);
            Controls.AddRange(sideLabels);
        }

        private void InitializeComponent()
        {
            var boxes = new KryptonCheckBox[53];
            for (int i = 0; i < boxes.Length; i++)
            {
                boxes[i] = new KryptonCheckBox();
                boxes[i].Size = new Size(200, 20);
                boxes[i].StateCommon.ShortText.Font = new Font("Verdana", 8.25F);
                boxes[i].CheckedChanged += UpdateCheckBoxAppearance;
                boxes[i].MouseDown += OnCheckBoxMouseDown;
                boxes[i].MouseUp += OnCheckBoxMouseUp;
                boxes[i].MouseEnter += ShowToolTipIfTruncated;
            }

            // Each option box has two names: groupXOptionN (page code) and its chk_* name (scanner
            // selection, flags 01 to 53 in this order).
            chk_Windows = groupOneOption1 = boxes[0];
            chk_WinSystemTemp = groupOneOption2 = boxes[1];
            chk_WinPrefetch = groupOneOption3 = boxes[2];
            chk_RecycleBin = groupOneOption4 = boxes[3];
            chk_WinLogs = groupOneOption5 = boxes[4];
            chk_MSOffice = groupOneOption6 = boxes[5];
            chk_WinUserLogs = groupOneOption7 = boxes[6];
            chk_WinInstaller = groupOneOption8 = boxes[7];
            chk_Feature09 = groupTwoOption1 = boxes[8];
            chk_Feature10 = groupTwoOption2 = boxes[9];
            chk_Feature11 = groupTwoOption3 = boxes[10];
            chk_Feature12 = groupTwoOption4 = boxes[11];
            chk_Feature13 = groupTwoOption5 = boxes[12];
            chk_Feature14 = groupThreeOption1 = boxes[13];
            chk_Feature15 = groupThreeOption2 = boxes[14];
            chk_Feature16 = groupThreeOption3 = boxes[15];
            chk_Feature17 = groupThreeOption4 = boxes[16];
            chk_Feature18 = groupThreeOption5 = boxes[17];
            chk_Feature19 = groupThreeOption6 = boxes[18];
            chk_Feature20 = groupThreeOption7 = boxes[19];
            chk_Feature21 = groupThreeOption8 = boxes[20];
            chk_Feature22 = groupThreeOption9 = boxes[21];
            chk_Feature23 = groupThreeOption10 = boxes[22];
            chk_Feature24 = groupThreeOption11 = boxes[23];
            chk_Feature25 = groupFourOption1 = boxes[24];
            chk_Feature26 = groupFourOption2 = boxes[25];
            chk_Feature27 = groupFourOption3 = boxes[26];
            chk_Feature28 = groupFourOption4 = boxes[27];
            chk_Feature29 = groupFiveOption1 = boxes[28];
            chk_Feature30 = groupFiveOption2 = boxes[29];
            chk_Feature31 = groupFiveOption3 = boxes[30];
            chk_Feature32 = groupFiveOption4 = boxes[31];
            chk_Feature33 = groupFiveOption5 = boxes[32];
            chk_Feature34 = groupFiveOption6 = boxes[33];
            chk_Feature35 = groupFiveOption7 = boxes[34];
            chk_Feature36 = groupFiveOption8 = boxes[35];
            chk_Feature37 = groupFiveOption9 = boxes[36];
            chk_Feature38 = groupSixOption1 = boxes[37];
            chk_Feature39 = groupSixOption2 = boxes[38];
            chk_Feature40 = groupSixOption3 = boxes[39];
            chk_Feature41 = groupSixOption4 = boxes[40];
            chk_Feature42 = groupSixOption5 = boxes[41];
            chk_Feature43 = groupSixOption6 = boxes[42];
            chk_Feature44 = groupSixOption7 = boxes[43];
            chk_Feature45 = groupSixOption8 = boxes[44];
            chk_Feature46 = groupSixOption9 = boxes[45];
            chk_Feature47 = groupSevenOption1 = boxes[46];
            chk_Feature48 = groupSevenOption2 = boxes[47];
            chk_Feature49 = groupSevenOption3 = boxes[48];
            chk_Feature50 = groupSevenOption4 = boxes[49];
            chk_Feature51 = groupEightOption1 = boxes[50];
            chk_Feature52 = groupEightOption2 = boxes[51];
            chk_Feature53 = groupEightOption3 = boxes[52];

            // The options that default to off ask for confirmation when ticked. Their order follows
            // the warnings: boxes 1-4, 7-9 and 18-19 share one, as groups five and six share texts.
            riskyOptionCheckBox1 = groupOneOption8;
            riskyOptionCheckBox1.CheckedChanged += OnOptionCheckedChanged;
            riskyOptionCheckBox2 = groupFiveOption8;
            riskyOptionCheckBox2.CheckedChanged += OnOptionCheckedChanged;
            riskyOptionCheckBox3 = groupSixOption8;
            riskyOptionCheckBox3.CheckedChanged += OnOptionCheckedChanged;
            riskyOptionCheckBox4 = groupTwoOption5;
            riskyOptionCheckBox4.CheckedChanged += OnOptionCheckedChanged;
            riskyOptionCheckBox5 = groupFourOption1;
            riskyOptionCheckBox5.CheckedChanged += OnOptionCheckedChanged;
            riskyOptionCheckBox6 = groupFourOption3;
            riskyOptionCheckBox6.CheckedChanged += OnOptionCheckedChanged;
            riskyOptionCheckBox7 = groupOneOption7;
            riskyOptionCheckBox7.CheckedChanged += OnOptionCheckedChanged;
            riskyOptionCheckBox8 = groupFiveOption7;
            riskyOptionCheckBox8.CheckedChanged += OnOptionCheckedChanged;
            riskyOptionCheckBox9 = groupSixOption7;
            riskyOptionCheckBox9.CheckedChanged += OnOptionCheckedChanged;
            riskyOptionCheckBox10 = groupThreeOption7;
            riskyOptionCheckBox10.CheckedChanged += OnOptionCheckedChanged;
            riskyOptionCheckBox11 = groupThreeOption8;
            riskyOptionCheckBox11.CheckedChanged += OnOptionCheckedChanged;
            riskyOptionCheckBox12 = groupThreeOption9;
            riskyOptionCheckBox12.CheckedChanged += OnOptionCheckedChanged;
            riskyOptionCheckBox13 = groupThreeOption10;
            riskyOptionCheckBox13.CheckedChanged += OnOptionCheckedChanged;
            riskyOptionCheckBox14 = groupThreeOption11;
            riskyOptionCheckBox14.CheckedChanged += OnOptionCheckedChanged;
            riskyOptionCheckBox15 = groupFourOption2;
            riskyOptionCheckBox15.CheckedChanged += OnOptionCheckedChanged;
            riskyOptionCheckBox16 = groupFourOption4;
            riskyOptionCheckBox16.CheckedChanged += OnOptionCheckedChanged;
            riskyOptionCheckBox17 = groupFiveOption6;
            riskyOptionCheckBox17.CheckedChanged += OnOptionCheckedChanged;
            riskyOptionCheckBox18 = groupFiveOption9;
            riskyOptionCheckBox18.CheckedChanged += OnOptionCheckedChanged;
            riskyOptionCheckBox19 = groupSixOption9;
            riskyOptionCheckBox19.CheckedChanged += OnOptionCheckedChanged;

            optionsPanel = kpl_Main = Add(this, new KryptonPanel { AutoScroll = true, BackColor = Color.Transparent }, 240, 207, 240, 263);
            groupOnePanel = kpl_Windows = AddGroup(sectionLabel1 = new KryptonWrapLabel(), -1082047188, boxes, 0, 8);
            groupTwoPanel = kpl_Group2 = AddGroup(sectionLabel2 = new KryptonWrapLabel(), -1082047291, boxes, 8, 5);
            groupThreePanel = kpl_Group3 = AddGroup(sectionLabel3 = new KryptonWrapLabel(), -1082047267, boxes, 13, 11);
            groupFourPanel = kpl_Group4 = AddGroup(sectionLabel4 = new KryptonWrapLabel(), -1082047252, boxes, 24, 4);
            groupFivePanel = kpl_Group5 = AddGroup(sectionLabel5 = new KryptonWrapLabel(), -1082047235, boxes, 28, 9);
            groupSixPanel = kpl_Group6 = AddGroup(sectionLabel6 = new KryptonWrapLabel(), -1082047347, boxes, 37, 9);
            groupSevenPanel = kpl_Group7 = AddGroup(sectionLabel7 = new KryptonWrapLabel(), -1082047322, boxes, 46, 4);
            groupEightPanel = kpl_Group8 = AddGroup(sectionLabel8 = new KryptonWrapLabel(), -1082047301, boxes, 50, 3);
            selectAllCheckBox = Add(this, new KryptonCheckBox { Text = "Select all" }, 244, 185, 236, 20);
            selectAllCheckBox.CheckedChanged += OnSelectAllChanged;

            panelContextMenu = new KryptonContextMenu();
            panelContextMenu.Items.Add(MenuItem("Select all", CheckPanelFromMenu));
            panelContextMenu.Items.Add(MenuItem("Clear all", UncheckPanelFromMenu));
            panelContextMenu.Items.Add(MenuItem("Defaults", ApplyPanelDefaultsFromMenu));
            ProgramContextMenu = new KryptonContextMenu();
            ProgramContextMenu.Opening += OnMenuOpening;
            ProgramContextMenu.Closed += OnMenuClosed;

            headerLabel1 = Add(this, new KryptonWrapLabel { Font = new Font("Verdana", 15F, FontStyle.Bold) }, 244, 87, 400, 32);
            headerLabel2 = Add(this, new KryptonWrapLabel(), 244, 123, 640, 17);
            headerLabel5 = Add(this, new KryptonWrapLabel(), 244, 165, 236, 17);
            headerLabel3 = Add(this, new KryptonWrapLabel(), 490, 165, 395, 17);
            headerLabel4 = Add(this, new KryptonWrapLabel(), 490, 340, 395, 17);
            pageLabel1 = Add(this, new KryptonWrapLabel(), 244, 143, 126, 17);
            pageLabel2 = Add(this, new KryptonWrapLabel(), 372, 143, 126, 17);
            pageLabel3 = Add(this, new KryptonWrapLabel(), 500, 143, 126, 17);
            pageLabel4 = Add(this, new KryptonWrapLabel(), 628, 143, 126, 17);
            pageLabel5 = Add(this, new KryptonWrapLabel(), 756, 143, 126, 17);
            countLabel = Add(this, new KryptonWrapLabel(), 244, 478, 100, 20);
            infoLabel = Add(this, new KryptonWrapLabel(), 344, 478, 320, 20);
            infoLink1 = Add(this, new KryptonLinkLabel(), 244, 510, 73, 20);
            infoLink2 = Add(this, new KryptonLinkLabel(), 319, 510, 73, 20);
            infoLink3 = Add(this, new KryptonLinkLabel(), 394, 510, 73, 20);
            infoLink4 = Add(this, new KryptonLinkLabel(), 469, 510, 73, 20);
            infoLink5 = Add(this, new KryptonLinkLabel(), 544, 510, 73, 20);
            infoLink6 = Add(this, new KryptonLinkLabel(), 619, 510, 73, 20);
            infoLink7 = Add(this, new KryptonLinkLabel(), 694, 510, 73, 20);
            foreach (KryptonLinkLabel link in new[] { infoLink1, infoLink2, infoLink5, infoLink6 })
            {
                link.LinkClicked += (sender, e) => ShowInfoDialog(sender, null);
            }
            infoLink7.MouseDown += ResetAllOnMouseDown;

            foundDescriptionColumn = new OLVColumn { AspectName = "Description", Width = 200 };
            foundSizeColumn = new OLVColumn { AspectName = "Size", Width = 70 };
            foundPathColumn = new OLVColumn { AspectName = "FullName", Width = 120 };
            foundListView = Add(this, new ObjectListView { FullRowSelect = true, View = View.Details }, 490, 185, 395, 150);
            foundListView.Columns.AddRange(new ColumnHeader[] { foundDescriptionColumn, foundSizeColumn, foundPathColumn });
            cleanedDescriptionColumn = new OLVColumn { AspectName = "Description", Width = 320 };
            cleanedSizeColumn = new OLVColumn { AspectName = "Size", Width = 70 };
            cleanedListView = Add(this, new ObjectListView { FullRowSelect = true, View = View.Details }, 490, 360, 395, 110);
            cleanedListView.Columns.AddRange(new ColumnHeader[] { cleanedDescriptionColumn, cleanedSizeColumn });

            btn_Analyse = Add(this, new AccentButton { Text = "Analyse" }, 670, 474, 105, 28);
            btn_Analyse.Click += (sender, e) => StartAnalysis();
            btn_Clean = Add(this, new AccentButton { Text = "Clean" }, 780, 474, 105, 28);
            btn_Clean.Click += CleanFoundItems;
            btn_CleanRegister = Add(this, new AccentButton { Text = "Register" }, 780, 504, 105, 28);
            btn_CleanRegister.Click += (sender, e) => ShowCleanDialog();

            analysisWorker = new BackgroundWorker();
            analysisWorker.DoWork += OnAnalysisDoWork;
            analysisWorker.RunWorkerCompleted += OnAnalysisCompleted;

            // The page contract that MainForm reads, placed as on SystemRestoreControl.
            PhoneLabel = Add(this, new Label { BackColor = Color.Transparent, Font = new Font("Verdana", 15F, FontStyle.Bold), TextAlign = ContentAlignment.MiddleCenter }, 645, 25, 185, 32);
            PhoneNoteLabel = Add(this, new Label { BackColor = Color.Transparent, Font = new Font("Arial", 9F), ForeColor = Color.White, TextAlign = ContentAlignment.MiddleCenter }, 540, 60, 360, 17);
            VersionLabel = Add(this, new KryptonLabel(), 278, 536, 67, 21);
            VersionLabel.Values.Text = StringResources.ResourceText355();
            menuButton = Add(this, new PictureBox { BackColor = Color.Transparent, Image = MediaResources.HelpMenuIcon() }, 813, 538, 15, 15);
            menuButton.Click += ShowMenuForLabel;
            HelpLink = Add(this, new KryptonLinkLabel(), 830, 536, 36, 20);
            HelpLink.Values.Text = StringResources.HelpLinkText();
            HelpLink.LinkClicked += ShowMenuForLabel;

            AutoScaleMode = AutoScaleMode.None;
            DoubleBuffered = true;
            Size = new Size(900, 567);
            Load += ScaleLayout;
            MouseDown += OnHostMouseDown;
            MouseUp += OnHostMouseUp;
        }

        private static T Add<T>(Control parent, T control, int x, int y, int width, int height) where T : Control
        {
            control.SetBounds(x, y, width, height);
            parent.Controls.Add(control);
            return control;
        }

        private static KryptonContextMenuItem MenuItem(string text, EventHandler click)
        {
            var item = new KryptonContextMenuItem { Text = text };
            item.Click += click;
            return item;
        }

        /// <summary>
        /// Stacks one option group below the previous one in optionsPanel: its section label (named
        /// as GetPanelForLabel looks it up) on top, then its option boxes.
        /// </summary>
        private KryptonPanel AddGroup(KryptonWrapLabel label, int nameId, KryptonCheckBox[] boxes, int first, int count)
        {
            int top = optionsPanel.Controls.Count == 0 ? 0 : optionsPanel.Controls[optionsPanel.Controls.Count - 1].Bottom;
            var panel = Add(optionsPanel, new KryptonPanel { BackColor = Color.Transparent }, 0, top, 220, 22 + 20 * count);
            label.Name = StringTable.Get(nameId);
            label.Font = new Font("Verdana", 9F, FontStyle.Bold);
            label.Image = MediaResources.SectionIcon();
            label.ImageAlign = ContentAlignment.MiddleRight;
            label.MouseEnter += ApplyHoverIcons;
            label.MouseLeave += ApplyPlainIcons;
            label.MouseDown += ShowMenuOnRightClick;
            Add(panel, label, 0, 0, 220, 20);
            for (int i = 0; i < count; i++)
            {
                Add(panel, boxes[first + i], 12, 22 + 20 * i, 200, 20);
            }
            return panel;
        }
    }
}
