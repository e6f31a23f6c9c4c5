/// <summary>
/// The four tabbed settings panels that MainForm.SwitchTab brings to the front.
/// </summary>
public enum TabKind
{
    Import,
    Export,
    OpenConfig,
    RestoreBackup
}
