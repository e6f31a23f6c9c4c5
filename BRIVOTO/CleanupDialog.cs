/// <summary>
///     Upsell shown unregistered by the fix actions
/// </summary>
public sealed class CleanupDialog : ChoiceDialog<CleanupDialog.CleanupResult>
{
    /// <summary>
    /// Update (cleaner page) and LogActivity (home page) are the same register choice.
    /// </summary>
    public enum CleanupResult
    {
        Close,
        Update,
        LogActivity = Update
    }

    public CleanupDialog(int errorCount, bool a, MainForm owner)
        : base(errorCount > 0 ? string.Format("{0} problems found. Registration is needed to fix them.", errorCount) : "Registration is needed to clean.",
            CleanupResult.Close,
            ("Register", CleanupResult.Update),
            ("Close", CleanupResult.Close))
    {
    }

    public CleanupResult GetResult()
    {
        return Choice;
    }
}
