using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

/// <summary>
///     Класс диалогового окна "О пограмме"
/// </summary>
public sealed class ActivationDialog : Form
{
    private readonly IContainer _components = null;
    private Label _activationDateMsg;
    private Label _copyrightLabel;
    private Label _durationMsg;
    private Label _trialVersion;
    private Label _userMac;
    private Label _versionMsg;
    private Label _macCaption;
    private Label _durationCaption;
    private Label _activationCaption;
    private Label _keyCaption;
    private Button _xButton;
    private TextBox _key;

    /// <summary>
    /// Initializes a new instance of the <see cref="ActivationDialog"/> class.
    /// </summary>
    public ActivationDialog(MainForm parent)
    {
        InitializeComponent();
        if (parent != null)
        {
            StartPosition = FormStartPosition.CenterParent;
            // Runs after InitializeComponent so these colors replace the designer's white and
            // blue: value labels become black and captions orange.
            SetLabelForeColor();
            // Each caption takes its localized text from StringResources with
            // DialogStrings.DOUBLE_DOT appended, replacing the designer placeholder text.
            _macCaption.Text = StringResources.MacCaption() + DialogStrings.DOUBLE_DOT;
            _durationCaption.Text = StringResources.DurationCaption() + DialogStrings.DOUBLE_DOT;
            _activationCaption.Text = StringResources.ActivationCaption() + DialogStrings.DOUBLE_DOT;
            _keyCaption.Text = StringResources.KeyCaption() + DialogStrings.DOUBLE_DOT;
            _versionMsg.Text = InitVersionText();
            var copyRightText = Setup.LabelSetup.LegalCopyright;
            _copyrightLabel.Text = string.Format(DialogStrings.TWO_STRING_FORMAT, copyRightText, StringResources.CopyrightSuffix());

            // If the stored MAC is null or empty, the MAC label keeps its designer text.
            if (!string.IsNullOrEmpty(Setup.Reviver.GetMacFromRegistry))
            {
                _userMac.Text = Setup.Reviver.GetMacFromRegistry;
            }

            // Duration holds either a month count as text or the undefined marker, and
            // InitStringDuration turns it into readable text.
            if (!string.IsNullOrEmpty(Setup.Written.Duration))
            {
                _durationMsg.Text = InitStringDuration(Setup.Written.Duration);
            }

            if (!string.IsNullOrEmpty(Setup.Written.ActivationDate))
            {
                var unixTimestamp = Convert.ToDouble(Setup.Written.ActivationDate);
                var activationDate = Setup.Mutual.UnixTimeStampToDateTime(unixTimestamp);
                _activationDateMsg.Text = InitStringTime(activationDate);
            }

            // Unlike the checks above, this one uses IsNullOrWhiteSpace, so a key made only of
            // spaces is skipped as well.
            if (!string.IsNullOrWhiteSpace(Setup.Reviver.GetKeyFromRegister))
            {
                // The same key goes to the visible label and to the hidden text box, so the box
                // can offer the identical text for selecting and copying.
                _key.Text = _trialVersion.Text = Setup.Reviver.GetKeyFromRegister;
            }
        }
    }

    /// <summary>
    /// Set labels and buttons forecolor
    /// </summary>
    private void SetLabelForeColor()
    {
        var labelResult = Color.Black;
        _versionMsg.ForeColor = _copyrightLabel.ForeColor = _trialVersion.ForeColor = _activationDateMsg.ForeColor = _durationMsg.ForeColor = _userMac.ForeColor = labelResult;
        labelResult = Color.FromArgb(248, 153, 57);
        _keyCaption.ForeColor = _activationCaption.ForeColor = _durationCaption.ForeColor = _macCaption.ForeColor = labelResult;
        _xButton.BackColor = Color.Transparent;
    }

    /// <summary>
    /// Returns the undefined-duration text when the value equals
    /// ActivationTexts.DESC_UNDEFINED_VALUE, ignoring case. Otherwise it parses the value as whole
    /// months: an exact multiple of 12 is shown as a year count, and anything else as the full
    /// month count. For example, 24 gives yearCount 2 and monthCount 0, so it shows 2 with the
    /// plural year word; 18 gives monthCount 6, so it shows 18 with the plural month word. Text
    /// that is neither the marker nor a number makes Convert.ToInt32 throw.
    /// </summary>
    private string InitStringDuration(string durationInMonths)
    {
        string result;
        var resultLicenseDuration = string.Empty;
        string monthValue;
        string yearValue;
        int yearCount;
        int monthCount;
        if (string.Equals(durationInMonths, ActivationTexts.DESC_UNDEFINED_VALUE, StringComparison.InvariantCultureIgnoreCase))
        {
            result = StringResources.UndefinedDurationText();
        }
        else
        {
            var totalMonths = Convert.ToInt32(durationInMonths);
            yearCount = totalMonths / 12;
            monthCount = totalMonths % 12;
            yearValue = yearCount == 1 ? StringResources.YearSingular() : StringResources.YearPlural();
            monthValue = monthCount == 1 ? StringResources.MonthSingular() : StringResources.MonthPlural();

            if (monthCount == 0)
            {
                resultLicenseDuration = string.Format(DialogStrings.TWO_STRING_INT_FORMAT, yearCount, yearValue);
            }
            else
            {
                resultLicenseDuration = string.Format(DialogStrings.TWO_STRING_INT_FORMAT, totalMonths, monthValue);
            }

            result = resultLicenseDuration;
        }

        return result;
    }

    private string InitStringTime(DateTime activationDate)
    {
        // The date is formatted with the culture named by CultureNames.INVARIANT_CULTURE rather than the
        // thread's current culture.
        var invar = new CultureInfo(CultureNames.INVARIANT_CULTURE, true);
        return activationDate.ToString(DateFormats.DATE_STRING_FORMAT, invar);
    }

    /// <summary>
    /// Init version text
    /// </summary>
    private string InitVersionText()
    {
        // Fills DialogStrings.VERSION_INFO_FORMAT with the version string, the edition name chosen
        // by LicenseState.IsActivated(), and Setup.LabelSetup.LabelName.
        var result = string.Format(DialogStrings.VERSION_INFO_FORMAT, Setup.Mutual.VersionString, LicenseState.IsActivated() ? StringResources.RegisteredEditionName() : StringResources.UnregisteredEditionName(), Setup.LabelSetup.LabelName);

        return result;
    }

    /// <summary>
    /// OK button click event handler
    /// </summary>
    private void OnButtonXButtonClick(object sender, EventArgs e)
    {
        Close();
    }

    /// <summary>
    /// Info form mouse move event handler
    /// </summary>
    private void OnFormInfoMouseMove(object sender, MouseEventArgs e)
    {
        NativeWindowing.DragForm(Handle, e.X, e.Y);
    }

    /// <summary>
    /// Trial version label unclick
    /// </summary>
    private void OnLabelTrialVersionDeactivate(object sender, EventArgs e)
    {
        // Wired to both the text box's Leave event and the form's Click, so moving focus away or
        // clicking the background hides the box and uncovers the label again.
        _key.Visible = false;
    }

    /// <summary>
    /// Trial version label click
    /// </summary>
    private void OnLabelTrialVersionMouseDown(object sender, MouseEventArgs e)
    {
        // BringToFront is needed because the box overlaps the label on the same row. SelectAll
        // then highlights the whole read-only key for copying.
        _key.Visible = true;
        _key.BringToFront();
        _key.SelectAll();
    }

    /// <summary>
    /// Select all TextBox data short cut
    /// </summary>
    private void OnTextBoxKeyTrialVersionDoubleClick(object sender, EventArgs e)
    {
        _key.SelectAll();
    }

    /// <summary>
    /// Clean up any resources being used
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (disposing && _components != null)
        {
            _components.Dispose();
        }

        // base.Dispose also disposes the child controls added to Controls in InitializeComponent.
        base.Dispose(disposing);
    }

    /// <summary>
    /// Required method for Designer support
    /// </summary>
    private void InitializeComponent()
    {
        _versionMsg = new Label();
        _userMac = new Label();
        _durationMsg = new Label();
        _activationDateMsg = new Label();
        _trialVersion = new Label();
        _copyrightLabel = new Label();
        _macCaption = new Label();
        _durationCaption = new Label();
        _activationCaption = new Label();
        _keyCaption = new Label();
        _xButton = new Button();
        _key = new TextBox();
        SuspendLayout();

        _versionMsg.BackColor = Color.Transparent;
        _versionMsg.Font = new Font(DialogStrings.ARIAL_FAMILY, 10F);
        _versionMsg.ForeColor = Color.White;
        _versionMsg.Location = new Point(0, 288);
        _versionMsg.Name = ControlNames.LABEL_CONTACT;
        _versionMsg.Size = new Size(550, 23);
        _versionMsg.TabIndex = 6;
        _versionMsg.TextAlign = ContentAlignment.MiddleCenter;
        _userMac.BackColor = Color.Transparent;
        _userMac.Font = new Font(DialogStrings.ARIAL_FAMILY, 12F, FontStyle.Regular, GraphicsUnit.Point, 0);
        _userMac.ForeColor = Color.White;
        _userMac.Location = new Point(49, 183);
        _userMac.Name = ControlNames.LABEL_EXPIRATION;
        _userMac.Size = new Size(140, 22);
        _userMac.TabIndex = 7;
        _userMac.TextAlign = ContentAlignment.MiddleCenter;
        _durationMsg.BackColor = Color.Transparent;
        _durationMsg.Font = new Font(DialogStrings.ARIAL_FAMILY, 12F, FontStyle.Regular, GraphicsUnit.Point, 0);
        _durationMsg.ForeColor = Color.White;
        _durationMsg.Location = new Point(202, 183);
        _durationMsg.Name = ControlNames.LABEL_MAC_ADDRESS;
        _durationMsg.Size = new Size(140, 22);
        _durationMsg.TabIndex = 8;
        _durationMsg.TextAlign = ContentAlignment.MiddleCenter;
        _activationDateMsg.BackColor = Color.Transparent;
        _activationDateMsg.Font = new Font(DialogStrings.ARIAL_FAMILY, 12F, FontStyle.Regular, GraphicsUnit.Point, 0);
        _activationDateMsg.ForeColor = Color.White;
        _activationDateMsg.Location = new Point(354, 183);
        _activationDateMsg.Name = ControlNames.LABEL_USER;
        _activationDateMsg.Size = new Size(140, 22);
        _activationDateMsg.TabIndex = 9;
        _activationDateMsg.TextAlign = ContentAlignment.MiddleCenter;
        _trialVersion.BackColor = Color.Transparent;
        _trialVersion.Font = new Font(DialogStrings.ARIAL_FAMILY, 12F, FontStyle.Regular, GraphicsUnit.Point, 0);
        _trialVersion.ForeColor = Color.White;
        _trialVersion.Location = new Point(125, 249);
        _trialVersion.Name = ControlNames.LABEL_TRIAL_VERSION;
        _trialVersion.Size = new Size(290, 22);
        _trialVersion.TabIndex = 10;
        _trialVersion.TextAlign = ContentAlignment.MiddleCenter;
        _trialVersion.MouseDown += OnLabelTrialVersionMouseDown;
        _copyrightLabel.BackColor = Color.Transparent;
        _copyrightLabel.Font = new Font(DialogStrings.ARIAL_FAMILY, 10f, FontStyle.Regular, GraphicsUnit.Point, 0);
        _copyrightLabel.ForeColor = Color.White;
        _copyrightLabel.Location = new Point(0, 311);
        _copyrightLabel.Name = ControlNames.LABEL_SUPPORT_SITE;
        _copyrightLabel.Size = new Size(550, 22);
        _copyrightLabel.TabIndex = 11;
        _copyrightLabel.Text = ControlTexts.SITE_LINK;
        _copyrightLabel.TextAlign = ContentAlignment.MiddleCenter;
        _macCaption.AutoEllipsis = true;
        _macCaption.BackColor = Color.Transparent;
        _macCaption.Font = new Font(DialogStrings.ARIAL_FAMILY, 10, FontStyle.Bold, GraphicsUnit.Point, 0);
        _macCaption.ForeColor = Color.FromArgb(92, 171, 255);
        _macCaption.Location = new Point(44, 139);
        _macCaption.Name = ControlNames.LABEL_HISTORY;
        _macCaption.Size = new Size(150, 36);
        _macCaption.TabIndex = 12;
        _macCaption.Text = ActivationTexts.REVIEWS_COUNT;
        _macCaption.TextAlign = ContentAlignment.BottomCenter;
        _durationCaption.AutoEllipsis = true;
        _durationCaption.BackColor = Color.Transparent;
        _durationCaption.Font = new Font(DialogStrings.ARIAL_FAMILY, 10f, FontStyle.Bold, GraphicsUnit.Point, 0);
        _durationCaption.ForeColor = Color.FromArgb(92, 171, 255);
        _durationCaption.Location = new Point(197, 139);
        _durationCaption.Name = ControlNames.LABEL_DURATION_INFO;
        _durationCaption.Size = new Size(150, 36);
        _durationCaption.TabIndex = 13;
        _durationCaption.Text = ActivationTexts.SUBSCRIPTION_INFO;
        _durationCaption.TextAlign = ContentAlignment.BottomCenter;
        _activationCaption.AutoEllipsis = true;
        _activationCaption.BackColor = Color.Transparent;
        _activationCaption.Font = new Font(DialogStrings.ARIAL_FAMILY, 10f, FontStyle.Bold, GraphicsUnit.Point, 0);
        _activationCaption.ForeColor = Color.FromArgb(92, 171, 255);
        _activationCaption.Location = new Point(354, 139);
        _activationCaption.Name = ControlNames.LABEL_DURATION;
        _activationCaption.Size = new Size(150, 36);
        _activationCaption.TabIndex = 14;
        _activationCaption.Text = ActivationTexts.SET_LIFETIME;
        _activationCaption.TextAlign = ContentAlignment.BottomCenter;
        _keyCaption.AutoEllipsis = true;
        _keyCaption.BackColor = Color.Transparent;
        _keyCaption.Font = new Font(DialogStrings.ARIAL_FAMILY, 10f, FontStyle.Bold, GraphicsUnit.Point, 0);
        _keyCaption.ForeColor = Color.FromArgb(92, 171, 255);
        _keyCaption.Location = new Point(125, 224);
        _keyCaption.Name = ControlNames.LABEL_BUY_UPDATE;
        _keyCaption.Size = new Size(290, 18);
        _keyCaption.TabIndex = 15;
        _keyCaption.Text = ActivationTexts.SELL_URL;
        _keyCaption.TextAlign = ContentAlignment.MiddleCenter;
        _xButton.AutoSizeMode = AutoSizeMode.GrowAndShrink;
        _xButton.BackColor = Color.Transparent;
        _xButton.FlatAppearance.BorderSize = 0;
        _xButton.FlatAppearance.MouseDownBackColor = Color.Transparent;
        _xButton.FlatAppearance.MouseOverBackColor = Color.Transparent;
        _xButton.FlatStyle = FlatStyle.Flat;
        _xButton.Font = new Font(DialogStrings.ARIAL_FAMILY, 16f, FontStyle.Bold, GraphicsUnit.Point, 0);
        _xButton.ForeColor = Color.FromArgb(134, 198, 88);
        _xButton.Location = new Point(520, -2);
        _xButton.Name = ControlNames.BUTTON_X_BUTTON;
        _xButton.Size = new Size(30, 30);
        _xButton.TabIndex = 18;
        _xButton.TabStop = false;
        _xButton.Text = ControlTexts.X_BUTTON;
        _xButton.TextImageRelation = TextImageRelation.TextBeforeImage;
        _xButton.UseVisualStyleBackColor = false;
        _xButton.Click += OnButtonXButtonClick;
        _key.BackColor = Color.FromArgb(114, 178, 226);
        _key.BorderStyle = BorderStyle.None;
        _key.Font = new Font(DialogStrings.ARIAL_FAMILY, 12F, FontStyle.Regular, GraphicsUnit.Point, 0);
        _key.ForeColor = Color.White;
        _key.Location = new Point(168, 249);
        _key.Multiline = true;
        _key.Name = ControlNames.TEXT_BOX_KEY_TRIAL_VERSION;
        _key.ReadOnly = true;
        _key.Size = new Size(200, 22);
        _key.TabIndex = 19;
        _key.TextAlign = HorizontalAlignment.Center;
        _key.Visible = false;
        _key.DoubleClick += OnTextBoxKeyTrialVersionDoubleClick;
        _key.Leave += OnLabelTrialVersionDeactivate;
        AutoScaleDimensions = new SizeF(96F, 96F);
        AutoScaleMode = AutoScaleMode.Dpi;
        BackgroundImage = MediaResources.ActivationDialogBackground();
        ClientSize = new Size(550, 350);
        Controls.Add(_key);
        Controls.Add(_xButton);
        Controls.Add(_keyCaption);
        Controls.Add(_activationCaption);
        Controls.Add(_durationCaption);
        Controls.Add(_macCaption);
        Controls.Add(_copyrightLabel);
        Controls.Add(_trialVersion);
        Controls.Add(_activationDateMsg);
        Controls.Add(_durationMsg);
        Controls.Add(_userMac);
        Controls.Add(_versionMsg);
        FormBorderStyle = FormBorderStyle.None;
        Name = ControlNames.FORM_ABOUT;
        ShowIcon = false;
        ShowInTaskbar = false;
        Text = AppInfo.APPLICATION_DESCRIPTION;
        Click += OnLabelTrialVersionDeactivate;
        ResumeLayout(false);
        PerformLayout();
    }
}
