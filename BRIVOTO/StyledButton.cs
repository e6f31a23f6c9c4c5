/// <summary>
/// Adds no members, so it behaves exactly like CleanButton.
/// </summary>
public class StyledButton : CleanButton
{
}
