/// <summary>
///     MessageDialog under the name its confirmation callers use, the text first
/// </summary>
public sealed class ConfirmDialog : MessageDialog
{
    public ConfirmDialog(string text, MainForm owner, bool isDeleting, bool updprog)
        : base(owner, text, string.Empty, isDeleting, updprog)
    {
    }
}
