/// <summary>
/// Declares no members of its own, so it behaves exactly as a CleanButton.
/// </summary>
public class ImageButton : CleanButton
{
}
