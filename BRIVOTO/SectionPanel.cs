using System.Windows.Forms;

/// <summary>
/// Adds nothing to FlowLayoutPanel; children flow in the order they are added.
/// </summary>
public class SectionPanel : FlowLayoutPanel
{
}
