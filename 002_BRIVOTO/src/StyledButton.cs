public class StyledButton : CleanButton
{
}
