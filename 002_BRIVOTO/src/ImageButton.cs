public class ImageButton : CleanButton
{
}
