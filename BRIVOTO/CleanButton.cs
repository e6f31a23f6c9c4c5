using System.Drawing;
using System.Windows.Forms;

/// <summary>
/// The program's own button. AccentButton, StyledButton and ImageButton are the same button.
/// </summary>
public class CleanButton : Button
{
    public bool BoldText { get; set; }

    public bool RoundedFont { get; set; }

    public Color TextColor
    {
        get { return ForeColor; }
        set { ForeColor = value; }
    }
}
