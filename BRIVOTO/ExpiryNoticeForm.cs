/*
 * Borderless notice form that shows a licence-key status message beside an icon, drawn over a
 * stretched background image. The status constructor converts a Unix timestamp to a formatted
 * date, lets SetMessage pick the message for the status, and then recolours the label. The text
 * constructor shows the default message. The form closes on a left click inside a small box near
 * its top-right corner, scaled to the form's current size.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;
using Setup;

public sealed class ExpiryNoticeForm : Form
{
    private KryptonWrapLabel messageLabel;

    private PictureBox iconPictureBox;

    private IContainer components = null;

    public ExpiryNoticeForm(bool flag, Setup.KeyStatusEnum status, long expiryTimestamp)
    {
        InitializeComponent();

        Icon = MediaResources.ResourceIcon();

        SetMessage(status, expiryTimestamp);
        // This runs after SetMessage and replaces the label colour set in InitializeComponent,
        // (251,173,43), with (248,153,57); the text constructor keeps the original colour.
        messageLabel.StateCommon.TextColor = Color.FromArgb(248, 153, 57);
    }

    public ExpiryNoticeForm(bool flag, string text, long expiryTimestamp)
    {
        InitializeComponent();

        Icon = MediaResources.ResourceIcon();

        messageLabel.Text = StringResources.DefaultKeyStatusMessage();
    }

    private void SetMessage(Setup.KeyStatusEnum status, long expiryTimestamp)
    {
        // The date is converted and formatted for every status, but only ExpiringKey inserts
        // formattedDate into its message.
        var expiryDate = Mutual.UnixTimeStampToDateTime(expiryTimestamp);

        var formattedDate = Mutual.ConvertToFormat(expiryDate);

        messageLabel.Text = StringResources.DefaultKeyStatusMessage();
        // Error, PartiallyCorrupted, NetworkError and EmptyError share the check-error text. Ok,
        // None and any unlisted value get the default message that was already set before the
        // switch.
        switch (status)
        {
            case Setup.KeyStatusEnum.Error:
            case Setup.KeyStatusEnum.PartiallyCorrupted:
            case Setup.KeyStatusEnum.NetworkError:
            case Setup.KeyStatusEnum.EmptyError:
                messageLabel.Text = StringResources.KeyCheckErrorMessage();
                break;
            case Setup.KeyStatusEnum.ExpiredKey:
                messageLabel.Text = StringResources.KeyExpiredMessage();
                break;
            case Setup.KeyStatusEnum.ExpiringKey:
                messageLabel.Text = string.Format(StringResources.KeyExpiringMessage(), formattedDate);
                break;
            case Setup.KeyStatusEnum.Ok:
            case Setup.KeyStatusEnum.None:
                messageLabel.Text = StringResources.DefaultKeyStatusMessage();
                break;
            default:
                messageLabel.Text = StringResources.DefaultKeyStatusMessage();
                break;
        }
    }

    private void OnFormMouseClick(object sender, MouseEventArgs e)
    {
        // LabelSetup gets the current size and the 510x312 design size. The close box, x between
        // 485 and 500 and y between 6 and 23 in design units, is multiplied by RelativeX and
        // RelativeY. The bounds are exclusive and only the left button counts.
        var scale = new LabelSetup(Size, new Size(510, 312));
        var isCloseArea = e.Button == MouseButtons.Left && e.Y > scale.RelativeY * 6 && e.Y < scale.RelativeY * 23 &&
                  e.X > scale.RelativeX * 485 && e.X < scale.RelativeX * 500;
        if (isCloseArea)
        {
            Close();
        }
    }

    protected override void Dispose(bool disposing)
    {
        if ((disposing) && (components != null)) components.Dispose();
        base.Dispose(disposing);
    }

    /// <summary>
    /// Lays out a 510x312 client area, the same design size OnFormMouseClick scales from. It also
    /// subscribes that handler to MouseClick, the form's only way to close itself.
    /// </summary>
    private void InitializeComponent()
    {
        messageLabel = new KryptonWrapLabel();
        iconPictureBox = new PictureBox();
        ((ISupportInitialize) (iconPictureBox)).BeginInit();
        SuspendLayout();
        messageLabel.AutoSize = false;
        messageLabel.Font = new Font(
            StringTable.Get(-1082033967), 12F, FontStyle.Bold, GraphicsUnit.Point,
            ((byte)(238)));
        messageLabel.ForeColor = Color.FromArgb(251, 173, 43);
        messageLabel.Location = new Point(110, 77);
        messageLabel.Name = StringTable.Get(-1082034025);
        messageLabel.Size = new Size(385, 85);
        messageLabel.StateCommon.Font = new Font(
            StringTable.Get(-1082033967), 12F, FontStyle.Bold,
            GraphicsUnit.Point, ((byte)(238)));
        messageLabel.StateCommon.TextColor = Color.FromArgb(251, 173, 43);
        messageLabel.Text = StringTable.Get(-1082058520);
        iconPictureBox.BackColor = Color.Transparent;
        iconPictureBox.Image = MediaResources.ExpiryNoticeIcon();
        iconPictureBox.Location = new Point(28, 75);
        iconPictureBox.Name = StringTable.Get(-1082058659);
        iconPictureBox.Size = new Size(81, 73);
        iconPictureBox.SizeMode = PictureBoxSizeMode.StretchImage;
        iconPictureBox.TabIndex = 60;
        iconPictureBox.TabStop = false;
        AutoScaleDimensions = new SizeF(6F, 13F);
        AutoScaleMode = AutoScaleMode.Font;
        BackgroundImage = MediaResources.ExpiryNoticeBackground();
        BackgroundImageLayout = ImageLayout.Stretch;
        ClientSize = new Size(510, 312);
        Controls.Add(iconPictureBox);
        Controls.Add(messageLabel);
        DoubleBuffered = true;
        FormBorderStyle = FormBorderStyle.None;
        Name = StringTable.Get(-1082058644);
        ShowInTaskbar = false;
        StartPosition = FormStartPosition.CenterParent;
        Text = StringTable.Get(-1082058644);
        MouseClick += OnFormMouseClick;
        ((ISupportInitialize) (iconPictureBox)).EndInit();
        ResumeLayout(false);
    }
}
