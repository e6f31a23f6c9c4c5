using System.Drawing;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;
using Setup;

/// <summary>
/// The page shown after a fix: what the fix removed, and the fix banner that MainForm loads.
/// </summary>
public sealed class AfterPanel : PagePanel
{
    public PictureBox BannerBox;
    private KryptonWrapLabel resultLabel;

    public AfterPanel(params KryptonWrapLabel[] sideLabels)
        : base(sideLabels)
    {
        resultLabel = new KryptonWrapLabel { AutoSize = false, Font = new Font("Verdana", 12F, FontStyle.Bold), ForeColor = Color.Black, Location = new Point(250, 150), Size = new Size(610, 120), TextAlign = ContentAlignment.MiddleCenter };
        BannerBox = new PictureBox { BackColor = Color.Transparent, Cursor = Cursors.Hand, Location = new Point(250, 447), Size = new Size(611, 64), SizeMode = PictureBoxSizeMode.StretchImage };
        // FormRef is read when the banner is clicked, not here, so it need not be set during
        // construction.
        BannerBox.Click += (sender, e) => FormRef.OpenFixBanner();
        Controls.Add(resultLabel);
        Controls.Add(BannerBox);
    }

    public void ShowResults(bool? cleanVersionCheck, bool cleanOption)
    {
        // Both values are ScanPanel statics; StrFormatByteSize turns the freed byte count into
        // readable size text.
        resultLabel.Text = ScanPanel.FixedCount + " problems fixed, " + Mutual.StrFormatByteSize(ScanPanel.FreedSize) + " freed";
    }
}
