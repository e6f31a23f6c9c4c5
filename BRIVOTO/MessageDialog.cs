/*
 * Shows a borderless message dialog with a title line, a message and one or two buttons, fading in
 * from full transparency once shown. With isDeleting false, the constructor shows only the accept
 * button, centered. With isDeleting true, both buttons appear with update accept and decline
 * texts, and updprog can then replace those texts. Accept sets DialogResult.Yes, cancel closes the
 * form, and dragging the background or either label moves the window through
 * NativeWindowing.DragForm.
 */
using ComponentFactory.Krypton.Toolkit;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

/// <summary>
///     Класс диалогового окна ошибки и подтверждения
/// </summary>
public class MessageDialog : Form
{
    private readonly IContainer _components = null;
    private Label _errorMessage;
    private Label _queryMessage;
    private KryptonButton _acceptButton;
    private KryptonButton _cancelButton;

    /// <summary>
    /// Initializes a new instance of the <see cref="MessageDialog"/> class.
    /// </summary>
    public MessageDialog(MainForm parent, string error, string query, bool isDeleting, bool updprog = false)
    {
        // All setup, including InitializeComponent, runs only when a parent is given, and that
        // parent becomes the Owner.
        if (parent != null)
        {
            InitializeComponent();
            TopMost = true;
            if (isDeleting == false)
            {
                // Centers the single button. For example, a form 380 wide and a button 90 wide
                // give x = (380 - 90) / 2 = 145.
                _acceptButton.Location = new Point((this.Width - _acceptButton.Width) / 2, _acceptButton.Location.Y);
            }

            Owner = parent;
            ErrorMsg = error;
            QueryMsg = query;
            _cancelButton.Visible = isDeleting;
            if (isDeleting)
            {
                _acceptButton.Text = StringResources.UpdateAcceptButtonText();
                _cancelButton.Text = StringResources.UpdateDeclineButtonText();
            }
            else
            {
                _acceptButton.Text = StringResources.OkButtonText();
            }

            // Checked after the isDeleting branch so its texts win. It changes only texts, so the
            // cancel button is still visible only when isDeleting is true.
            if (updprog)
            {
                _acceptButton.Text = StringResources.ForcedUpdateAcceptButtonText();
                _cancelButton.Text = StringResources.CancelButtonText();
            }

            TopMost = false;
            SetButtonAndLabelForeColor();
        }
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="MessageDialog"/> class.
    /// </summary>
    public MessageDialog(MainForm parent)
        : this(parent, string.Empty, string.Empty, false)
    {
    }

    /// <summary>
    /// Set labels and buttons forecolor
    /// </summary>
    private void SetButtonAndLabelForeColor()
    {
        _acceptButton.ForeColor = _cancelButton.ForeColor = Color.Black;
        _errorMessage.ForeColor = _queryMessage.ForeColor = Color.Black;
    }

    /// <summary>
    /// ErrorMsg and QueryMsg read and write the label texts directly. QueryMsg is the top line and
    /// ErrorMsg is the taller block below it.
    /// </summary>
    private string ErrorMsg
    {
        get
        {
            return _errorMessage.Text;
        }

        set
        {
            _errorMessage.Text = value;
        }
    }

    private string QueryMsg
    {
        get
        {
            return _queryMessage.Text;
        }

        set
        {
            _queryMessage.Text = value;
        }
    }

    /// <summary>
    /// Cancel button click event handler
    /// </summary>
    private void OnButtonCancelClick(object sender, EventArgs e)
    {
        // Cancel closes the form directly rather than setting a result in this handler.
        Close();
    }

    private void OnButtonAcceptClick(object sender, EventArgs e)
    {
        // Assigning DialogResult on a modal form closes it, so no Close call is needed here.
        DialogResult = DialogResult.Yes;
    }

    protected override void OnShown(EventArgs e)
    {
        base.OnShown(e);

        // Opacity starts at 0 from InitializeComponent and rises by 0.05 every 30 ms, about 20
        // steps or 0.6 s in all. Sleep blocks the UI thread, so Refresh is called to repaint at
        // each step.
        double stopRange = 0.0;
        while (Math.Abs(this.Opacity - 1.0) > stopRange)
        {
            this.Opacity += 0.05;
            this.Refresh();
            System.Threading.Thread.Sleep(30);
        }
    }

    /// <summary>
    /// Mouse move event handler
    /// </summary>
    private void OnMessageMouseMove(object sender, MouseEventArgs e)
    {
        // Wired to the form and to both labels, so a drag anywhere except the buttons moves the
        // window.
        NativeWindowing.DragForm(Handle, e.X, e.Y);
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

        base.Dispose(disposing);
    }

    /// <summary>
    /// Required method for Designer support
    /// </summary>
    private void InitializeComponent()
    {
        _errorMessage = new Label();
        _queryMessage = new Label();
        _cancelButton = new KryptonButton();
        _acceptButton = new KryptonButton();
        SuspendLayout();
        _errorMessage.BackColor = Color.Transparent;
        _errorMessage.Font = new Font(DialogStrings.ARIAL_FAMILY, 10F, FontStyle.Regular, GraphicsUnit.Point, 0);
        _errorMessage.ForeColor = Color.Black;
        _errorMessage.Location = new Point(20, 35);
        _errorMessage.Name = ControlNames.LABEL_ERROR_MESSAGE;
        _errorMessage.Size = new Size(340, 72);
        _errorMessage.TabIndex = 35;
        _errorMessage.Text = ControlTexts.ERROR_MESSAGE;
        _errorMessage.TextAlign = ContentAlignment.MiddleCenter;
        _errorMessage.MouseMove += OnMessageMouseMove;
        _queryMessage.AutoEllipsis = true;
        _queryMessage.BackColor = Color.Transparent;
        _queryMessage.Font = new Font(DialogStrings.ARIAL_FAMILY, 12F, FontStyle.Regular, GraphicsUnit.Point, 0);
        _queryMessage.ForeColor = Color.Black;
        _queryMessage.Location = new Point(20, 10);
        _queryMessage.Name = ControlNames.LABEL_QUERY_MESSAGE;
        _queryMessage.Size = new Size(340, 22);
        _queryMessage.TabIndex = 36;
        _queryMessage.Text = ControlTexts.QUERY_MESSAGE;
        _queryMessage.TextAlign = ContentAlignment.MiddleCenter;
        _queryMessage.MouseMove += OnMessageMouseMove;
        _cancelButton.DialogResult = DialogResult.No;
        _cancelButton.Location = new Point(195, 115);
        _cancelButton.Name = ControlNames.BUTTON_MESSAGE_CANCEL;
        _cancelButton.Size = new Size(90, 25);
        _cancelButton.StateCommon.Border.Color1 = Color.Transparent;
        _cancelButton.StateCommon.Border.Color2 = Color.Transparent;
        _cancelButton.StateCommon.Border.Draw = InheritBool.True;
        _cancelButton.StateCommon.Border.DrawBorders = PaletteDrawBorders.All;
        _cancelButton.StateCommon.Border.Rounding = 0;
        _cancelButton.StateCommon.Content.ShortText.Color1 = Color.White;
        _cancelButton.StateCommon.Content.ShortText.Font = new Font(DialogStrings.ARIAL_FAMILY, 10F, FontStyle.Bold, GraphicsUnit.Point, 238);
        _cancelButton.StateNormal.Back.Image = MediaResources.CancelButtonImage();
        _cancelButton.StatePressed.Back.Image = MediaResources.CancelButtonPressedImage();
        _cancelButton.StateTracking.Back.Image = MediaResources.CancelButtonHoverImage();
        _cancelButton.TabIndex = 40;
        _cancelButton.Values.Text = ControlTexts.CANCEL;
        _cancelButton.Click += OnButtonCancelClick;
        _acceptButton.DialogResult = DialogResult.OK;
        _acceptButton.Location = new Point(95, 115);
        _acceptButton.Name = ControlNames.BUTTON_MESSAGE_ACCEPT;
        _acceptButton.Size = new Size(90, 25);
        _acceptButton.StateCommon.Border.Color1 = Color.Transparent;
        _acceptButton.StateCommon.Border.Color2 = Color.Transparent;
        _acceptButton.StateCommon.Border.Draw = InheritBool.True;
        _acceptButton.StateCommon.Border.DrawBorders = PaletteDrawBorders.All;
        _acceptButton.StateCommon.Border.Rounding = 0;
        _acceptButton.StateCommon.Content.ShortText.Color1 = Color.White;
        _acceptButton.StateCommon.Content.ShortText.Font = new Font(DialogStrings.ARIAL_FAMILY, 10F, FontStyle.Bold, GraphicsUnit.Point, 238);
        _acceptButton.StateNormal.Back.Image = MediaResources.DialogButtonImage();
        _acceptButton.StatePressed.Back.Image = MediaResources.DialogButtonPressedImage();
        _acceptButton.StateTracking.Back.Image = MediaResources.DialogButtonHoverImage();
        _acceptButton.TabIndex = 39;
        _acceptButton.Values.Text = ControlTexts.OK;
        _acceptButton.Click += OnButtonAcceptClick;
        AutoScaleDimensions = new SizeF(7F, 18F);
        AutoScaleMode = AutoScaleMode.Font;
        BackgroundImage = MediaResources.DialogBackground();
        BackgroundImageLayout = ImageLayout.Stretch;
        ClientSize = new Size(380, 190);
        ControlBox = false;
        Controls.Add(_cancelButton);
        Controls.Add(_acceptButton);
        Controls.Add(_queryMessage);
        Controls.Add(_errorMessage);
        DoubleBuffered = true;
        Font = new Font(DialogStrings.ARIAL_FAMILY, 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
        FormBorderStyle = FormBorderStyle.None;
        Margin = new Padding(3, 4, 3, 4);
        MaximizeBox = false;
        MinimizeBox = false;
        Name = ControlNames.FORM_MESSAGE;
        Opacity = 0;
        ShowIcon = false;
        ShowInTaskbar = false;
        StartPosition = FormStartPosition.CenterParent;
        MouseMove += OnMessageMouseMove;
        ResumeLayout(false);
    }
}
