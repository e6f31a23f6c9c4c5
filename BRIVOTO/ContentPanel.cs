using System.Windows.Forms;

/// <summary>
/// Adds no members; it only gives TableLayoutPanel a type of its own.
/// </summary>
public class ContentPanel : TableLayoutPanel
{
}
