using System.Drawing;

/// <summary>
/// Fonts and colours shared by the lists and labels.
/// </summary>
public static class ThemeData
{
    public static class Theme
    {
        public static Font ListFont { get; } = new Font(DialogStrings.ARIAL_FAMILY, 9F);
        public static Color ListForeColor => Color.Black;
        public static Color HeaderHotBackColor => Color.Gainsboro;
        public static Color HeaderPressedBackColor => Color.Silver;
    }

    public static class ThemeColors
    {
        public static Color Accent => Color.FromArgb(248, 153, 57);
    }
}
