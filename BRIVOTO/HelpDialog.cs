/// <summary>
///     Dialog of the Help menu item
/// </summary>
public sealed class HelpDialog : ChoiceDialog<bool>
{
    public HelpDialog()
        : base(Setup.LabelSetup.LabelName + " " + Setup.LabelSetup.LegalCopyright, false, ("OK", true))
    {
    }
}
