using System.Drawing;
using System.Windows.Forms;

/// <summary>
/// A flat button whose border colour is set by the page.
/// </summary>
public class LinkButton : Button
{
    public LinkButton()
    {
        FlatStyle = FlatStyle.Flat;
    }

    public Color BorderColor
    {
        get { return FlatAppearance.BorderColor; }
        set { FlatAppearance.BorderColor = value; }
    }
}
