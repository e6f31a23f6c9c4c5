/// <summary>
///     MessageDialog under the name its information callers use, the text first
/// </summary>
public sealed class InfoDialog : MessageDialog
{
    public InfoDialog(string text, MainForm owner, bool isDeleting)
        : base(owner, text, string.Empty, isDeleting)
    {
    }
}
