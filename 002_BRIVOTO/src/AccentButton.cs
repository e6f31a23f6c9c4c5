public class AccentButton : CleanButton
{
}
