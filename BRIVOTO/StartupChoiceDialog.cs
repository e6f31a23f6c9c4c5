/// <summary>
///     Buy or register prompt shown on the home page when asked for
/// </summary>
public sealed class StartupChoiceDialog : ChoiceDialog<StartupChoiceDialog.StartupChoice>
{
    /// <summary>
    /// Closing with Cancel leaves the default value, which is neither.
    /// </summary>
    public enum StartupChoice
    {
        Buy = 1,
        Register
    }

    public StartupChoiceDialog(MainForm owner)
        : base("Registration is needed for this.", default(StartupChoice),
            ("Buy", StartupChoice.Buy),
            ("Register", StartupChoice.Register),
            ("Cancel", default(StartupChoice)))
    {
    }

    public StartupChoice GetChoice()
    {
        return Choice;
    }
}
