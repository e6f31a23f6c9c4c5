using ComponentFactory.Krypton.Toolkit;
using System.Drawing;
using System.Windows.Forms;

/// <summary>
///     Borderless message dialog, as MessageDialog, with one button per choice; the pressed
///     button's choice is kept for the dialog's getter and closes the dialog.
/// </summary>
public abstract class ChoiceDialog<T> : Form
{
    protected T Choice;

    /// <summary>
    /// <paramref name="closed"/> stays the choice when the dialog closes without a button.
    /// </summary>
    protected ChoiceDialog(string text, T closed, params (string Text, T Choice)[] buttons)
    {
        Choice = closed;
        SuspendLayout();
        var message = new Label();
        message.BackColor = Color.Transparent;
        message.Font = new Font(DialogStrings.ARIAL_FAMILY, 10F, FontStyle.Regular, GraphicsUnit.Point, 0);
        message.ForeColor = Color.Black;
        message.Location = new Point(20, 20);
        message.Size = new Size(340, 85);
        message.Text = text;
        message.TextAlign = ContentAlignment.MiddleCenter;
        Controls.Add(message);

        // The buttons are centred in one row: four 80 wide buttons with 10 between start at 15.
        int x = (380 - (buttons.Length * 90 - 10)) / 2;
        foreach (var item in buttons)
        {
            var button = new KryptonButton();
            button.Location = new Point(x, 115);
            button.Size = new Size(80, 25);
            button.StateCommon.Content.ShortText.Color1 = Color.White;
            button.StateNormal.Back.Image = MediaResources.DialogButtonImage();
            button.StatePressed.Back.Image = MediaResources.DialogButtonPressedImage();
            button.StateTracking.Back.Image = MediaResources.DialogButtonHoverImage();
            button.Values.Text = item.Text;
            T choice = item.Choice;
            button.Click += (sender, e) =>
            {
                Choice = choice;
                Close();
            };
            Controls.Add(button);
            x += 90;
        }

        BackgroundImage = MediaResources.DialogBackground();
        BackgroundImageLayout = ImageLayout.Stretch;
        ClientSize = new Size(380, 160);
        ControlBox = false;
        FormBorderStyle = FormBorderStyle.None;
        ShowIcon = false;
        ShowInTaskbar = false;
        StartPosition = FormStartPosition.CenterParent;
        ResumeLayout(false);
    }
}
