// Stand-in for the Krypton Toolkit controls (ComponentFactory.Krypton.Toolkit). Each one is the
// matching Windows Forms control; its palette states set the control's font, text colour and back image.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ComponentFactory.Krypton.Toolkit
{
    public class KryptonLabel : Label
    {
        private PaletteState common;

        public KryptonLabel()
        {
            // Krypton's labels size themselves to their text.
            AutoSize = true;
            BackColor = Color.Transparent;
            Values = new LabelValues(this);
        }

        public PaletteState StateCommon => common ??= new PaletteState(ApplyPalette);
        public LabelValues Values { get; }

        protected virtual void ApplyPalette()
        {
            PaletteState.Apply(this, common);
        }
    }

    public class KryptonLinkLabel : KryptonLabel
    {
        private PaletteState notVisited;

        public KryptonLinkLabel()
        {
            Cursor = Cursors.Hand;
        }

        public event EventHandler LinkClicked;

        /// <summary>
        /// Focus, pressed and visited overrides are stored but never shown in this stub, unlike
        /// Krypton, which draws the link with them.
        /// </summary>
        public PaletteState OverrideFocus { get; } = new PaletteState(null);
        public PaletteState OverrideNotVisited => notVisited ??= new PaletteState(ApplyPalette);
        public PaletteState OverridePressed { get; } = new PaletteState(null);
        public PaletteState OverrideVisited { get; } = new PaletteState(null);

        protected override void ApplyPalette()
        {
            PaletteState.Apply(this, notVisited, StateCommon);
        }

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            LinkClicked?.Invoke(this, e);
        }
    }

    public class KryptonWrapLabel : Label
    {
        private PaletteState common, normal, disabled;

        public KryptonWrapLabel()
        {
            BackColor = Color.Transparent;
        }

        public PaletteState StateCommon => common ??= new PaletteState(ApplyPalette);
        public PaletteState StateNormal => normal ??= new PaletteState(ApplyPalette);
        public PaletteState StateDisabled => disabled ??= new PaletteState(ApplyPalette);

        private void ApplyPalette()
        {
            PaletteState.Apply(this, Enabled ? normal : disabled, common);
        }

        protected override void OnEnabledChanged(EventArgs e)
        {
            ApplyPalette();
            base.OnEnabledChanged(e);
        }
    }

    public class KryptonCheckBox : CheckBox
    {
        private PaletteState common, disabled;

        public KryptonCheckBox()
        {
            BackColor = Color.Transparent;
            Values = new LabelValues(this);
        }

        public PaletteState StateCommon => common ??= new PaletteState(ApplyPalette);
        public PaletteState StateDisabled => disabled ??= new PaletteState(ApplyPalette);
        public LabelValues Values { get; }
        public LabelStyle LabelStyle { get; set; }
        /// <summary>
        /// These images are kept but never drawn here, whereas Krypton paints the check box glyph
        /// from them.
        /// </summary>
        public CheckBoxImages Images { get; } = new CheckBoxImages();

        private void ApplyPalette()
        {
            PaletteState.Apply(this, Enabled ? null : disabled, common);
        }

        protected override void OnEnabledChanged(EventArgs e)
        {
            ApplyPalette();
            base.OnEnabledChanged(e);
        }
    }

    public class KryptonButton : Button
    {
        private PaletteState common, normal, pressed, tracking, hot;

        public KryptonButton()
        {
            Values = new LabelValues(this);
        }

        public PaletteMode PaletteMode { get; set; }
        public PaletteState StateCommon => common ??= new PaletteState(ApplyPalette);
        public PaletteState StateNormal => normal ??= new PaletteState(ApplyPalette);
        public PaletteState StatePressed => pressed ??= new PaletteState(ApplyPalette);
        public PaletteState StateTracking => tracking ??= new PaletteState(ApplyPalette);
        public LabelValues Values { get; }

        private void ApplyPalette()
        {
            PaletteState.Apply(this, hot, normal, common);
        }

        private void SetHot(PaletteState state)
        {
            hot = state;
            ApplyPalette();
        }

        protected override void OnMouseEnter(EventArgs e)
        {
            SetHot(tracking);
            base.OnMouseEnter(e);
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            SetHot(null);
            base.OnMouseLeave(e);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            SetHot(pressed);
            base.OnMouseDown(e);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            SetHot(tracking);
            base.OnMouseUp(e);
        }
    }

    public class KryptonTextBox : TextBox
    {
        private PaletteState common;

        public PaletteMode PaletteMode { get; set; }
        public PaletteState StateCommon => common ??= new PaletteState(() => PaletteState.Apply(this, common));
    }

    public class KryptonComboBox : ComboBox, ISupportInitialize
    {
        private PaletteState common;

        public PaletteMode PaletteMode { get; set; }
        public PaletteState StateCommon => common ??= new PaletteState(() => PaletteState.Apply(this, common.Item));

        void ISupportInitialize.BeginInit()
        {
        }

        void ISupportInitialize.EndInit()
        {
        }
    }

    public class KryptonListBox : ListBox
    {
    }

    public class KryptonListItem
    {
        public string ShortText { get; set; }

        public string GetShortText()
        {
            return ShortText;
        }

        public override string ToString()
        {
            return ShortText;
        }
    }

    public class KryptonPanel : Panel
    {
    }

    public class KryptonForm : Form
    {
        public PaletteMode PaletteMode { get; set; }
        /// <summary>
        /// Settings on this state change nothing on the form in this stub, unlike Krypton, which
        /// paints the window frame from them.
        /// </summary>
        public PaletteState StateCommon { get; } = new PaletteState(null);
    }

    public class KryptonDataGridView : DataGridView
    {
        public KryptonPalette Palette { get; set; }
        public PaletteMode PaletteMode { get; set; }
    }
}
