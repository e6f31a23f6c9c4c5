/// <summary>
/// Adds nothing to CleanButton; only the type name differs.
/// </summary>
public class AccentButton : CleanButton
{
}
