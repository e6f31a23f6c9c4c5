partial class RenewalDialog
{
    private System.ComponentModel.IContainer components = null;

    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    #region Windows Form Designer generated code

    private void InitializeComponent()
    {
        components = new System.ComponentModel.Container();
        lbl_LeftTitle = new ComponentFactory.Krypton.Toolkit.KryptonWrapLabel();
        lbl_LeftContent = new ComponentFactory.Krypton.Toolkit.KryptonWrapLabel();
        lbl_EnterKey = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
        lbl_RightTitle = new ComponentFactory.Krypton.Toolkit.KryptonWrapLabel();
        keyCheckWorker = new System.ComponentModel.BackgroundWorker();
        lbl_Header = new ComponentFactory.Krypton.Toolkit.KryptonWrapLabel();
        lbl_RightContent = new ComponentFactory.Krypton.Toolkit.KryptonWrapLabel();
        activationCloseTimer = new System.Windows.Forms.Timer(components);
        txt_Key4 = new ComponentFactory.Krypton.Toolkit.KryptonTextBox();
        txt_Key3 = new ComponentFactory.Krypton.Toolkit.KryptonTextBox();
        txt_Key2 = new ComponentFactory.Krypton.Toolkit.KryptonTextBox();
        txt_Key1 = new ComponentFactory.Krypton.Toolkit.KryptonTextBox();
        clipboardTimer = new System.Windows.Forms.Timer(components);
        btn_Buy = new AccentButton();
        btn_Activate = new StyledButton();
        SuspendLayout();
        // 
        // lbl_LeftTitle
        // 
        lbl_LeftTitle.AutoSize = false;
        lbl_LeftTitle.Font = new System.Drawing.Font(StringTable.Get(-1082033967), 10F, System.Drawing.FontStyle.Bold);
        lbl_LeftTitle.ForeColor = System.Drawing.Color.FromArgb(86, 176, 226);
        lbl_LeftTitle.Location = new System.Drawing.Point(0, 58);
        lbl_LeftTitle.Name = StringTable.Get(-1082062982);
        lbl_LeftTitle.Size = new System.Drawing.Size(234, 39);
        lbl_LeftTitle.StateCommon.Font = new System.Drawing.Font(StringTable.Get(-1082033967), 10F, System.Drawing.FontStyle.Bold);
        lbl_LeftTitle.StateCommon.TextColor = System.Drawing.Color.FromArgb(86, 176, 226);
        lbl_LeftTitle.Text = StringTable.Get(-1082063090);
        lbl_LeftTitle.TextAlign = System.Drawing.ContentAlignment.TopCenter;
        // 
        // lbl_LeftContent
        // 
        lbl_LeftContent.AutoSize = false;
        lbl_LeftContent.Font = new System.Drawing.Font(StringTable.Get(-1082033967), 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
        lbl_LeftContent.ForeColor = System.Drawing.Color.Black;
        lbl_LeftContent.Location = new System.Drawing.Point(8, 100);
        lbl_LeftContent.Name = StringTable.Get(-1082053787);
        lbl_LeftContent.Size = new System.Drawing.Size(220, 80);
        lbl_LeftContent.StateCommon.Font = new System.Drawing.Font(StringTable.Get(-1082033967), 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
        lbl_LeftContent.StateCommon.TextColor = System.Drawing.Color.Black;
        lbl_LeftContent.Text = StringTable.Get(-1082063060);
        lbl_LeftContent.TextAlign = System.Drawing.ContentAlignment.TopCenter;
        // 
        // lbl_EnterKey
        // 
        lbl_EnterKey.AutoSize = false;
        lbl_EnterKey.Location = new System.Drawing.Point(0, 185);
        lbl_EnterKey.Name = StringTable.Get(-1082063213);
        lbl_EnterKey.Size = new System.Drawing.Size(235, 22);
        lbl_EnterKey.StateCommon.ShortText.Color1 = System.Drawing.Color.Black;
        lbl_EnterKey.StateCommon.ShortText.Font = new System.Drawing.Font(StringTable.Get(-1082033967), 10F, System.Drawing.FontStyle.Bold);
        lbl_EnterKey.StateCommon.ShortText.TextH = ComponentFactory.Krypton.Toolkit.PaletteRelativeAlign.Center;
        lbl_EnterKey.TabIndex = 6;
        lbl_EnterKey.Values.Text = StringResources.EnterKeyCaption();
        // 
        // lbl_RightTitle
        // 
        lbl_RightTitle.AutoSize = false;
        lbl_RightTitle.Font = new System.Drawing.Font(StringTable.Get(-1082033967), 10F, System.Drawing.FontStyle.Bold);
        lbl_RightTitle.ForeColor = System.Drawing.Color.FromArgb(251, 173, 43);
        lbl_RightTitle.Location = new System.Drawing.Point(238, 58);
        lbl_RightTitle.Name = StringTable.Get(-1082063194);
        lbl_RightTitle.Size = new System.Drawing.Size(234, 39);
        lbl_RightTitle.StateCommon.Font = new System.Drawing.Font(StringTable.Get(-1082033967), 10F, System.Drawing.FontStyle.Bold);
        lbl_RightTitle.StateCommon.TextColor = System.Drawing.Color.FromArgb(251, 173, 43);
        lbl_RightTitle.Text = StringTable.Get(-1082063173);
        lbl_RightTitle.TextAlign = System.Drawing.ContentAlignment.TopCenter;
        // 
        // keyCheckWorker
        // 
        keyCheckWorker.DoWork += OnKeyCheckDoWork;
        keyCheckWorker.RunWorkerCompleted += OnKeyCheckCompleted;
        // 
        // lbl_Header
        // 
        lbl_Header.AutoSize = false;
        lbl_Header.Font = new System.Drawing.Font(StringTable.Get(-1082033967), 12F, System.Drawing.FontStyle.Bold);
        lbl_Header.ForeColor = System.Drawing.Color.Black;
        lbl_Header.Location = new System.Drawing.Point(16, 9);
        lbl_Header.Margin = new System.Windows.Forms.Padding(0);
        lbl_Header.Name = StringTable.Get(-1082042429);
        lbl_Header.Size = new System.Drawing.Size(433, 46);
        lbl_Header.StateCommon.Font = new System.Drawing.Font(StringTable.Get(-1082033967), 12F, System.Drawing.FontStyle.Bold);
        lbl_Header.StateCommon.TextColor = System.Drawing.Color.Black;
        lbl_Header.Text = StringTable.Get(-1082063279);
        lbl_Header.TextAlign = System.Drawing.ContentAlignment.TopCenter;
        // 
        // lbl_RightContent
        // 
        lbl_RightContent.AutoSize = false;
        lbl_RightContent.Font = new System.Drawing.Font(StringTable.Get(-1082033967), 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
        lbl_RightContent.ForeColor = System.Drawing.Color.Black;
        lbl_RightContent.Location = new System.Drawing.Point(244, 100);
        lbl_RightContent.Name = StringTable.Get(-1082063248);
        lbl_RightContent.Size = new System.Drawing.Size(220, 120);
        lbl_RightContent.StateCommon.Font = new System.Drawing.Font(StringTable.Get(-1082033967), 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
        lbl_RightContent.StateCommon.TextColor = System.Drawing.Color.Black;
        lbl_RightContent.Text = StringTable.Get(-1082063360);
        lbl_RightContent.TextAlign = System.Drawing.ContentAlignment.TopCenter;
        // 
        // activationCloseTimer
        // 
        activationCloseTimer.Interval = 5000;
        activationCloseTimer.Tick += OnActivationCloseTimerTick;
        // 
        // txt_Key4
        // 
        txt_Key4.Location = new System.Drawing.Point(174, 209);
        txt_Key4.MaxLength = 5;
        txt_Key4.Multiline = true;
        txt_Key4.Name = StringTable.Get(-1082000973);
        txt_Key4.Size = new System.Drawing.Size(50, 22);
        txt_Key4.StateCommon.Border.Color1 = System.Drawing.Color.FromArgb(64, 64, 64);
        txt_Key4.StateCommon.Border.Draw = ComponentFactory.Krypton.Toolkit.InheritBool.True;
        txt_Key4.StateCommon.Border.DrawBorders = ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.All;
        txt_Key4.StateCommon.Content.Color1 = System.Drawing.Color.FromArgb(64, 64, 64);
        txt_Key4.StateCommon.Content.Font = new System.Drawing.Font(StringTable.Get(-1082034130), 10F);
        txt_Key4.StateCommon.Content.Padding = new System.Windows.Forms.Padding(0);
        txt_Key4.TabIndex = 29;
        txt_Key4.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
        txt_Key4.WordWrap = false;
        txt_Key4.TextChanged += OnKeyPart4Changed;
        // 
        // txt_Key3
        // 
        txt_Key3.Location = new System.Drawing.Point(120, 209);
        txt_Key3.MaxLength = 5;
        txt_Key3.Multiline = true;
        txt_Key3.Name = StringTable.Get(-1082001081);
        txt_Key3.Size = new System.Drawing.Size(50, 22);
        txt_Key3.StateCommon.Border.Color1 = System.Drawing.Color.FromArgb(64, 64, 64);
        txt_Key3.StateCommon.Border.Draw = ComponentFactory.Krypton.Toolkit.InheritBool.True;
        txt_Key3.StateCommon.Border.DrawBorders = ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.All;
        txt_Key3.StateCommon.Content.Color1 = System.Drawing.Color.FromArgb(64, 64, 64);
        txt_Key3.StateCommon.Content.Font = new System.Drawing.Font(StringTable.Get(-1082034130), 10F);
        txt_Key3.StateCommon.Content.Padding = new System.Windows.Forms.Padding(0);
        txt_Key3.TabIndex = 28;
        txt_Key3.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
        txt_Key3.WordWrap = false;
        txt_Key3.TextChanged += OnKeyPart3Changed;
        // 
        // txt_Key2
        // 
        txt_Key2.Location = new System.Drawing.Point(66, 209);
        txt_Key2.MaxLength = 5;
        txt_Key2.Multiline = true;
        txt_Key2.Name = StringTable.Get(-1082001061);
        txt_Key2.Size = new System.Drawing.Size(50, 22);
        txt_Key2.StateCommon.Border.Color1 = System.Drawing.Color.FromArgb(64, 64, 64);
        txt_Key2.StateCommon.Border.Draw = ComponentFactory.Krypton.Toolkit.InheritBool.True;
        txt_Key2.StateCommon.Border.DrawBorders = ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.All;
        txt_Key2.StateCommon.Content.Color1 = System.Drawing.Color.FromArgb(64, 64, 64);
        txt_Key2.StateCommon.Content.Font = new System.Drawing.Font(StringTable.Get(-1082034130), 10F);
        txt_Key2.StateCommon.Content.Padding = new System.Windows.Forms.Padding(0);
        txt_Key2.TabIndex = 27;
        txt_Key2.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
        txt_Key2.WordWrap = false;
        txt_Key2.TextChanged += OnKeyPart2Changed;
        // 
        // txt_Key1
        // 
        txt_Key1.Location = new System.Drawing.Point(12, 209);
        txt_Key1.MaxLength = 5;
        txt_Key1.Multiline = true;
        txt_Key1.Name = StringTable.Get(-1082001041);
        txt_Key1.Size = new System.Drawing.Size(50, 22);
        txt_Key1.StateCommon.Border.Color1 = System.Drawing.Color.FromArgb(64, 64, 64);
        txt_Key1.StateCommon.Border.Draw = ComponentFactory.Krypton.Toolkit.InheritBool.True;
        txt_Key1.StateCommon.Border.DrawBorders = ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.All;
        txt_Key1.StateCommon.Content.Color1 = System.Drawing.Color.FromArgb(64, 64, 64);
        txt_Key1.StateCommon.Content.Font = new System.Drawing.Font(StringTable.Get(-1082034130), 10F);
        txt_Key1.StateCommon.Content.Padding = new System.Windows.Forms.Padding(0);
        txt_Key1.TabIndex = 26;
        txt_Key1.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
        txt_Key1.WordWrap = false;
        txt_Key1.TextChanged += OnKeyPart1Changed;
        // 
        // clipboardTimer
        // 
        clipboardTimer.Enabled = true;
        clipboardTimer.Interval = 500;
        clipboardTimer.Tick += OnClipboardTimerTick;
        // 
        // btn_Buy
        // 
        btn_Buy.BackColor = System.Drawing.Color.Transparent;
        btn_Buy.Font = new System.Drawing.Font(StringTable.Get(-1082033967), 13F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
        btn_Buy.BoldText = false;
        btn_Buy.Location = new System.Drawing.Point(258, 249);
        btn_Buy.Name = StringTable.Get(-1082001150);
        btn_Buy.RoundedFont = false;
        btn_Buy.Size = new System.Drawing.Size(191, 40);
        btn_Buy.TabIndex = 16;
        btn_Buy.TextColor = System.Drawing.Color.White;
        btn_Buy.Click += new System.EventHandler(OnBuyClick);
        // 
        // btn_Activate
        // 
        btn_Activate.BackColor = System.Drawing.Color.Transparent;
        btn_Activate.Font = new System.Drawing.Font(StringTable.Get(-1082033967), 13F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
        btn_Activate.BoldText = false;
        btn_Activate.Location = new System.Drawing.Point(21, 249);
        btn_Activate.Name = StringTable.Get(-1082001134);
        btn_Activate.RoundedFont = false;
        btn_Activate.Size = new System.Drawing.Size(191, 40);
        btn_Activate.TabIndex = 15;
        btn_Activate.TextColor = System.Drawing.Color.White;
        btn_Activate.Click += new System.EventHandler(OnActivateClick);
        // 
        // RenewalDialog
        // 
        AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        BackgroundImage = MediaResources.RenewalDialogBackground();
        BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
        ClientSize = new System.Drawing.Size(473, 391);
        Controls.Add(txt_Key4);
        Controls.Add(txt_Key3);
        Controls.Add(txt_Key2);
        Controls.Add(txt_Key1);
        Controls.Add(btn_Buy);
        Controls.Add(btn_Activate);
        Controls.Add(lbl_RightContent);
        Controls.Add(lbl_Header);
        Controls.Add(lbl_RightTitle);
        Controls.Add(lbl_EnterKey);
        Controls.Add(lbl_LeftContent);
        Controls.Add(lbl_LeftTitle);
        DoubleBuffered = true;
        FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
        Name = StringTable.Get(-1082001117);
        ShowInTaskbar = false;
        StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
        Text = StringTable.Get(-1082001097);
        MouseClick += OnFormMouseClick;
        ResumeLayout(false);
        PerformLayout();
    }

    #endregion

    private ComponentFactory.Krypton.Toolkit.KryptonWrapLabel lbl_LeftContent;
    private ComponentFactory.Krypton.Toolkit.KryptonLabel lbl_EnterKey;
    private System.ComponentModel.BackgroundWorker keyCheckWorker;
    private ComponentFactory.Krypton.Toolkit.KryptonWrapLabel lbl_Header;
    private ComponentFactory.Krypton.Toolkit.KryptonWrapLabel lbl_RightContent;
    private StyledButton btn_Activate;
    private AccentButton btn_Buy;
    private ComponentFactory.Krypton.Toolkit.KryptonWrapLabel lbl_RightTitle;
    private ComponentFactory.Krypton.Toolkit.KryptonWrapLabel lbl_LeftTitle;
    private System.Windows.Forms.Timer activationCloseTimer;
    private ComponentFactory.Krypton.Toolkit.KryptonTextBox txt_Key4;
    private ComponentFactory.Krypton.Toolkit.KryptonTextBox txt_Key3;
    private ComponentFactory.Krypton.Toolkit.KryptonTextBox txt_Key2;
    private ComponentFactory.Krypton.Toolkit.KryptonTextBox txt_Key1;
    private System.Windows.Forms.Timer clipboardTimer;
}
