/// <summary>
/// The pages and actions that MainForm.NavigateToPage opens.
/// </summary>
public enum ActionKind
{
    Home,
    Stiranje,
    Cleaner,
    BuyKey,
    Restore,
    Podesavanja,
    Defrag,
    Duplikati,
    Registracija,
    OneClick,
    CreateRestorePoint,
    actionFirsttime
}
