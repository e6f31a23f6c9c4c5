// Stand-in for the Krypton Toolkit's palette objects (ComponentFactory.Krypton.Toolkit):
// the nested state objects reached through StateCommon/StateNormal/.../Override*, the
// label values, the check box images, KryptonPalette and the enums the callers use.
// The text font, text colour and back image reach the owning Windows Forms control.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ComponentFactory.Krypton.Toolkit
{
    public enum InheritBool { True, False }
    public enum LabelStyle { NormalControl }
    public enum PaletteDrawBorders { All }
    public enum PaletteImageStyle { TileFlipXY }
    public enum PaletteMode { Global, ProfessionalSystem, Custom }
    public enum PaletteRelativeAlign { Center }
    public enum PaletteTextTrim { Word }
    public enum RendererMode { Professional }

    /// <summary>One shape for all nested palette objects (state, triple, content, text, back, border).</summary>
    public class PaletteState
    {
        private readonly Action changed;
        private PaletteState shortText, content, back, border, item, header;
        private Font font;
        private Color textColor, color1;
        private Image image;

        public PaletteState(Action changed)
        {
            this.changed = changed;
        }

        public Font Font { get => font; set { font = value; changed?.Invoke(); } }
        public Color TextColor { get => textColor; set { textColor = value; changed?.Invoke(); } }
        public Color Color1 { get => color1; set { color1 = value; changed?.Invoke(); } }
        public Image Image { get => image; set { image = value; changed?.Invoke(); } }
        /// <summary>
        /// Color2 and the settings below it are only stored and reach no control in this stub;
        /// Krypton's renderer draws with them.
        /// </summary>
        public Color Color2 { get; set; }
        public PaletteImageStyle ImageStyle { get; set; }
        public InheritBool DrawFocus { get; set; }
        public InheritBool Draw { get; set; }
        public PaletteDrawBorders DrawBorders { get; set; }
        public PaletteTextTrim Trim { get; set; }
        public PaletteRelativeAlign TextH { get; set; }
        public int Rounding { get; set; }
        public Padding Padding { get; set; }

        public PaletteState ShortText => shortText ??= new PaletteState(changed);
        public PaletteState Content => content ??= new PaletteState(changed);
        public PaletteState Back => back ??= new PaletteState(changed);
        public PaletteState Border => border ??= new PaletteState(changed);
        public PaletteState Item => item ??= new PaletteState(changed);
        public PaletteState Header => header ??= new PaletteState(changed);

        private Font TextFont => font ?? shortText?.font ?? content?.font ?? content?.shortText?.font;

        private Color TextColorOf()
        {
            foreach (var c in new[] { textColor, shortText?.color1 ?? Color.Empty, content?.color1 ?? Color.Empty,
                content?.shortText?.color1 ?? Color.Empty })
                if (!c.IsEmpty) return c;
            return Color.Empty;
        }

        /// <summary>Puts the first font, text colour and back image found (most specific state first) on the control.</summary>
        internal static void Apply(Control control, params PaletteState[] states)
        {
            Font f = null;
            Color fore = Color.Empty;
            Image img = null;
            foreach (var s in states)
            {
                if (s == null) continue;
                f ??= s.TextFont;
                if (fore.IsEmpty) fore = s.TextColorOf();
                img ??= s.back?.image;
            }
            if (f != null) control.Font = f;
            if (!fore.IsEmpty) control.ForeColor = fore;
            if (img != null) control.BackgroundImage = img;
        }
    }

    public class LabelValues
    {
        private readonly Control owner;

        public LabelValues(Control owner)
        {
            this.owner = owner;
        }

        public string Text { get => owner.Text; set => owner.Text = value; }
    }

    public class CheckBoxImages
    {
        public Image CheckedDisabled { get; set; }
        public Image CheckedNormal { get; set; }
        public Image CheckedPressed { get; set; }
        public Image CheckedTracking { get; set; }
        public Image UncheckedDisabled { get; set; }
        public Image UncheckedNormal { get; set; }
        public Image UncheckedPressed { get; set; }
        public Image UncheckedTracking { get; set; }
    }

    public class PaletteImages
    {
        public CheckBoxImages CheckBox { get; } = new CheckBoxImages();
    }

    public class KryptonPalette : Component
    {
        public KryptonPalette(IContainer container)
        {
            container.Add(this);
        }

        public PaletteMode BasePaletteMode { get; set; }
        public RendererMode BaseRenderMode { get; set; }
        public PaletteImages Images { get; } = new PaletteImages();
    }

    public static class KryptonMessageBox
    {
        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            // This shows the plain Windows Forms box, whereas Krypton shows its own themed box
            // with the same buttons and result.
            return MessageBox.Show(text, caption, buttons, icon);
        }
    }
}
