namespace BRIVOTO
{
    using System;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;
    using ComponentFactory.Krypton.Toolkit;

    public sealed partial class DeepCleaner : UserControl
    {
        private ToolTip toolTip;

        private bool AnyOptionChecked()
        {
            // The break leaves only the inner loop, so the outer loop still walks the remaining
            // panels. This method only ever sets the anyChecked field to true.
            foreach (Control panel in optionsPanel.Controls
                .Cast<Control>()
                .Where(c => c is KryptonPanel))
            {
                foreach (Control control in panel.Controls
                    .Cast<Control>()
                    .Where(c => c is KryptonCheckBox)
                    .Where(c => ((KryptonCheckBox) c).Checked))
                {
                    anyChecked = true;
                    break;
                }
            }

            return anyChecked;
        }

        private bool AnyPanelOptionChecked(KryptonWrapLabel label)
        {
            // The return value is not used. The loop below reads selectedPanel, so this call has
            // to come first.
            GetPanelForLabel(label);
            foreach (Control control in selectedPanel.Controls
                .Cast<Control>()
                .Where(c => c is KryptonCheckBox)
                .Where(c => ((KryptonCheckBox) c).Checked))
            {
                anyChecked = true;
                break;
            }

            return anyChecked;
        }

        private void UpdateCheckBoxAppearance(object sender, EventArgs e)
        {
            // A non-checkbox sender throws InvalidCastException here, so the null test below only
            // catches a null sender.
            KryptonCheckBox checkbox = (KryptonCheckBox) sender;
            if (checkbox == null) return;
            if (checkbox.Checked == false)
            {
                checkbox.Checked = false;
                checkbox.StateCommon.ShortText.Color1 = Color.FromArgb(150, 150, 150);
                checkbox.Images.UncheckedNormal = MediaResources.CheckBoxUncheckedImage();
                checkbox.Images.UncheckedTracking = MediaResources.CheckBoxUncheckedImage();
                checkbox.Images.UncheckedPressed = MediaResources.CheckBoxUncheckedImage();
            }
            else
            {
                checkbox.Checked = true;
                checkbox.StateCommon.ShortText.Color1 = Color.Black;
                checkbox.Images.CheckedNormal = MediaResources.CheckBoxCheckedImage();
                checkbox.Images.CheckedTracking = MediaResources.CheckBoxCheckedImage();
                checkbox.Images.CheckedPressed = MediaResources.CheckBoxCheckedImage();
            }

            // Re-derives the Select All box from every option after each change.
            UpdateSelectAllState();
        }

        private void OnSelectAllChanged(object sender, EventArgs e)
        {
            // Each box's OnOptionCheckedChanged is detached before Checked is set. Otherwise every
            // box would go through ConfirmOption, and a confirm dialog would open for every box on
            // a check.
            if (!selectAllCheckBox.Checked)
            {
                foreach (Control control in optionsPanel.Controls
                    .Cast<Control>()
                    .Where(c => c is KryptonPanel)
                    .SelectMany(c => c.Controls.Cast<Control>(), (o, c) => new {o, c})
                    .Where(@t => @t.c is KryptonCheckBox)
                    .Where(@t => @t.c is KryptonCheckBox)
                    .Select(@t => @t.c))
                {
                    ((KryptonCheckBox) control).CheckedChanged -= OnOptionCheckedChanged;
                    ((KryptonCheckBox) control).Checked = false;
                    ((KryptonCheckBox) control).StateCommon.ShortText.Color1 = Color.FromArgb(150, 150, 150);
                    ((KryptonCheckBox) control).Images.UncheckedNormal = MediaResources.CheckBoxUncheckedImage();
                    ((KryptonCheckBox) control).Images.UncheckedTracking = MediaResources.CheckBoxUncheckedImage();
                    ((KryptonCheckBox) control).Images.UncheckedPressed = MediaResources.CheckBoxUncheckedImage();
                    // Only the nineteen risky boxes go through OnOptionCheckedChanged and
                    // ConfirmOption. ConfirmOption re-attaches the handler for them. The other
                    // boxes stay detached from OnOptionCheckedChanged after this loop.
                    if (control == riskyOptionCheckBox1
                        || control == riskyOptionCheckBox2
                        || control == riskyOptionCheckBox3
                        || control == riskyOptionCheckBox4
                        || control == riskyOptionCheckBox5
                        || control == riskyOptionCheckBox6
                        || control == riskyOptionCheckBox7
                        || control == riskyOptionCheckBox8
                        || control == riskyOptionCheckBox9
                        || control == riskyOptionCheckBox10
                        || control == riskyOptionCheckBox11
                        || control == riskyOptionCheckBox12
                        || control == riskyOptionCheckBox13
                        || control == riskyOptionCheckBox14
                        || control == riskyOptionCheckBox15
                        || control == riskyOptionCheckBox16
                        || control == riskyOptionCheckBox17
                        || control == riskyOptionCheckBox18
                        || control == riskyOptionCheckBox19)
                    {
                        OnOptionCheckedChanged(control, e);
                    }
                }
            }
            else
            {
                foreach (Control control in optionsPanel.Controls
                    .Cast<Control>()
                    .Where(c => c is KryptonPanel)
                    .SelectMany(c => c.Controls.Cast<Control>(), (o, c) => new {o, c})
                    .Where(@t => @t.c is KryptonCheckBox)
                    .Where(@t => @t.c is KryptonCheckBox)
                    .Select(@t => @t.c))
                {
                    ((KryptonCheckBox) control).CheckedChanged -= OnOptionCheckedChanged;
                    ((KryptonCheckBox) control).Checked = true;
                    ((KryptonCheckBox) control).StateCommon.ShortText.Color1 = Color.Black;
                    ((KryptonCheckBox) control).Images.CheckedNormal = MediaResources.CheckBoxCheckedImage();
                    ((KryptonCheckBox) control).Images.CheckedTracking = MediaResources.CheckBoxCheckedImage();
                    ((KryptonCheckBox) control).Images.CheckedPressed = MediaResources.CheckBoxCheckedImage();
                    // On a check, this shows one confirm dialog per risky box, in control order.
                    // Answering No there unchecks just that box.
                    if (control == riskyOptionCheckBox1
                        || control == riskyOptionCheckBox2
                        || control == riskyOptionCheckBox3
                        || control == riskyOptionCheckBox4
                        || control == riskyOptionCheckBox5
                        || control == riskyOptionCheckBox6
                        || control == riskyOptionCheckBox7
                        || control == riskyOptionCheckBox8
                        || control == riskyOptionCheckBox9
                        || control == riskyOptionCheckBox10
                        || control == riskyOptionCheckBox11
                        || control == riskyOptionCheckBox12
                        || control == riskyOptionCheckBox13
                        || control == riskyOptionCheckBox14
                        || control == riskyOptionCheckBox15
                        || control == riskyOptionCheckBox16
                        || control == riskyOptionCheckBox17
                        || control == riskyOptionCheckBox18
                        || control == riskyOptionCheckBox19)
                    {
                        OnOptionCheckedChanged(control, e);
                    }
                }
            }

            // A No answer in any dialog above leaves a box unchecked, so the Select All box is
            // re-derived rather than assumed.
            UpdateSelectAllState();
        }

        private void UpdateSelectAllState()
        {
            // Checked boxes set Select All to true until the first unchecked box, which sets it to
            // false and stops. With no option boxes, Select All is left as it was.
            foreach (KryptonCheckBox check in optionsPanel.Controls.Cast<Control>().Where(c => c is KryptonPanel)
                .SelectMany(c => c.Controls.Cast<Control>(), (o, c) => new {o, c})
                .Where(@t => @t.c is KryptonCheckBox).Select(@t => (KryptonCheckBox) @t.c))
            {
                if (!check.Checked)
                {
                    // Detached so the assignment does not raise OnSelectAllChanged, which would
                    // check or uncheck every option again.
                    selectAllCheckBox.CheckedChanged -= OnSelectAllChanged;
                    selectAllCheckBox.Checked = false;
                    selectAllCheckBox.CheckedChanged += OnSelectAllChanged;
                    break;
                }

                selectAllCheckBox.CheckedChanged -= OnSelectAllChanged;
                selectAllCheckBox.Checked = true;
                selectAllCheckBox.CheckedChanged += OnSelectAllChanged;
            }
        }

        private void DisableOptions()
        {
            foreach (Control control in optionsPanel.Controls.Cast<Control>().Where(c => c is KryptonPanel)
                .SelectMany(c => c.Controls.Cast<Control>(), (o, c) => new {o, c})
                .Where(@t => @t.c is KryptonCheckBox).Select(@t => @t.c))
            {
                control.Enabled = false;
            }
        }

        private void EnableOptions()
        {
            foreach (Control control in optionsPanel.Controls.Cast<Control>().Where(c => c is KryptonPanel)
                .SelectMany(c => c.Controls.Cast<Control>(), (o, c) => new {o, c})
                .Where(@t => @t.c is KryptonCheckBox).Select(@t => @t.c))
            {
                control.Enabled = true;
            }
        }

        public void FocusPanel()
        {
            optionsPanel.Focus();
        }

        /// <summary>
        /// Every risky message has the same layout: box text plus suffix, a newline, the shared
        /// warning, a newline, then a note. Boxes 1–4, 7–9 and 18–19 share one note per group.
        /// </summary>
        private void OnOptionCheckedChanged(object sender, EventArgs e)
        {
            var checkbox = (KryptonCheckBox) sender;
            if (checkbox == riskyOptionCheckBox1 || checkbox == riskyOptionCheckBox2 || checkbox == riskyOptionCheckBox3 || checkbox == riskyOptionCheckBox4)
                warningText = $@"{checkbox.Text}{StringResources.RiskyOptionNameSuffix()}{Environment.NewLine}{StringResources.RiskyOptionWarning()}{Environment.NewLine}{StringResources.RiskyOptions1To4Note()}";
            if (checkbox == riskyOptionCheckBox5)
                warningText = $@"{checkbox.Text}{StringResources.RiskyOptionNameSuffix()}{Environment.NewLine}{StringResources.RiskyOptionWarning()}{Environment.NewLine}{StringResources.RiskyOption5Note()}";
            if (checkbox == riskyOptionCheckBox6)
                warningText = $@"{checkbox.Text}{StringResources.RiskyOptionNameSuffix()}{Environment.NewLine}{StringResources.RiskyOptionWarning()}{Environment.NewLine}{StringResources.RiskyOption6Note()}";
            if (checkbox == riskyOptionCheckBox7 || checkbox == riskyOptionCheckBox8 || checkbox == riskyOptionCheckBox9)
                warningText = $@"{checkbox.Text}{StringResources.RiskyOptionNameSuffix()}{Environment.NewLine}{StringResources.RiskyOptionWarning()}{Environment.NewLine}{StringResources.RiskyOptions7To9Note()}";
            if (checkbox == riskyOptionCheckBox10)
                warningText = $@"{checkbox.Text}{StringResources.RiskyOptionNameSuffix()}{Environment.NewLine}{StringResources.RiskyOptionWarning()}{Environment.NewLine}{StringResources.RiskyOption10Note()}";
            if (checkbox == riskyOptionCheckBox11)
                warningText = $@"{checkbox.Text}{StringResources.RiskyOptionNameSuffix()}{Environment.NewLine}{StringResources.RiskyOptionWarning()}{Environment.NewLine}{StringResources.RiskyOption11Note()}";
            if (checkbox == riskyOptionCheckBox12)
                warningText = $@"{checkbox.Text}{StringResources.RiskyOptionNameSuffix()}{Environment.NewLine}{StringResources.RiskyOptionWarning()}{Environment.NewLine}{StringResources.RiskyOption12Note()}";
            if (checkbox == riskyOptionCheckBox13)
                warningText = $@"{checkbox.Text}{StringResources.RiskyOptionNameSuffix()}{Environment.NewLine}{StringResources.RiskyOptionWarning()}{Environment.NewLine}{StringResources.RiskyOption13Note()}";
            if (checkbox == riskyOptionCheckBox14)
                warningText = $@"{checkbox.Text}{StringResources.RiskyOptionNameSuffix()}{Environment.NewLine}{StringResources.RiskyOptionWarning()}{Environment.NewLine}{StringResources.RiskyOption14Note()}";
            if (checkbox == riskyOptionCheckBox15)
                warningText = $@"{checkbox.Text}{StringResources.RiskyOptionNameSuffix()}{Environment.NewLine}{StringResources.RiskyOptionWarning()}{Environment.NewLine}{StringResources.RiskyOption15Note()}";
            if (checkbox == riskyOptionCheckBox16)
                warningText = $@"{checkbox.Text}{StringResources.RiskyOptionNameSuffix()}{Environment.NewLine}{StringResources.RiskyOptionWarning()}{Environment.NewLine}{StringResources.RiskyOption16Note()}";
            if (checkbox == riskyOptionCheckBox17)
                warningText = $@"{checkbox.Text}{StringResources.RiskyOptionNameSuffix()}{Environment.NewLine}{StringResources.RiskyOptionWarning()}{Environment.NewLine}{StringResources.RiskyOption17Note()}";
            if (checkbox == riskyOptionCheckBox18 || checkbox == riskyOptionCheckBox19)
                warningText = $@"{checkbox.Text}{StringResources.RiskyOptionNameSuffix()}{Environment.NewLine}{StringResources.RiskyOptionWarning()}{Environment.NewLine}{StringResources.RiskyOptions18And19Note()}";
            // For a box outside the nineteen, warningText keeps the value from the previous call.
            ConfirmOption(checkbox, warningText);
        }

        private void ConfirmOption(KryptonCheckBox checkBox, string text)
        {
            // Only a check asks for confirmation. An uncheck is applied without a dialog.
            if (checkBox.Checked)
            {
                confirmDialog = new ConfirmDialog(text, GetHost(), true, true);
                // Any result other than No keeps the box checked, including closing the dialog
                // another way.
                if (confirmDialog.ShowDialog() != DialogResult.No)
                {
                    // Detached so the assignment does not re-enter OnOptionCheckedChanged and
                    // prompt again. It is re-attached right after in every branch.
                    checkBox.CheckedChanged -= OnOptionCheckedChanged;
                    checkBox.Checked = true;
                    checkBox.StateCommon.ShortText.Color1 = Color.Black;
                    checkBox.Images.CheckedNormal = MediaResources.CheckBoxCheckedImage();
                    checkBox.Images.CheckedTracking = MediaResources.CheckBoxCheckedImage();
                    checkBox.Images.CheckedPressed = MediaResources.CheckBoxCheckedImage();
                    checkBox.CheckedChanged += OnOptionCheckedChanged;
                }
                else
                {
                    checkBox.CheckedChanged -= OnOptionCheckedChanged;
                    checkBox.Checked = false;
                    checkBox.StateCommon.ShortText.Color1 = Color.FromArgb(150, 150, 150);
                    checkBox.Images.CheckedNormal = MediaResources.CheckBoxUncheckedImage();
                    checkBox.Images.CheckedTracking = MediaResources.CheckBoxUncheckedImage();
                    checkBox.Images.CheckedPressed = MediaResources.CheckBoxUncheckedImage();
                    checkBox.CheckedChanged += OnOptionCheckedChanged;
                }

                // A new dialog is created for each confirmation and disposed once its answer is
                // used.
                confirmDialog.Dispose();
            }
            else
            {
                if (checkBox.Checked == false)
                {
                    checkBox.CheckedChanged -= OnOptionCheckedChanged;
                    checkBox.Checked = false;
                    checkBox.StateCommon.ShortText.Color1 = Color.FromArgb(150, 150, 150);
                    checkBox.Images.CheckedNormal = MediaResources.CheckBoxUncheckedImage();
                    checkBox.Images.CheckedTracking = MediaResources.CheckBoxUncheckedImage();
                    checkBox.Images.CheckedPressed = MediaResources.CheckBoxUncheckedImage();
                    checkBox.CheckedChanged += OnOptionCheckedChanged;
                }
            }
        }

        private void ResetAllOnMouseDown(object sender, MouseEventArgs e)
        {
            ResetGroupOneDefaults();
            ResetGroupTwoDefaults();
            ResetGroupThreeDefaults();
            ResetGroupFourDefaults();
            ResetGroupFiveDefaults();
            ResetGroupSixDefaults();
            ResetGroupSevenDefaults();
            ResetGroupEightDefaults();
            // Detached so unchecking Select All after the group resets does not walk every option
            // box again.
            selectAllCheckBox.CheckedChanged -= OnSelectAllChanged;
            selectAllCheckBox.Checked = false;
            selectAllCheckBox.CheckedChanged += OnSelectAllChanged;
        }

        private void ShowToolTipIfTruncated(object sender, EventArgs e)
        {
            var label = sender as KryptonCheckBox;
            var labelSetup = new Setup.LabelSetup(Size, null);
            var size = TextRenderer.MeasureText(label.Text, label.StateCommon.ShortText.Font);
            // Both widths are scaled by the same RelativeX, so for a positive factor this compares
            // the measured text width with the box width. For example, text 130 px wide in a 120
            // px box gets a tooltip.
            var maxLabelWidth = (int) (labelSetup.RelativeX * label.Width);
            var textWidth = (int) (labelSetup.RelativeX * size.Width);
            if (textWidth >= maxLabelWidth)
            {
                // Created once and reused for every box. Dispose releases it because it is not
                // part of components.
                toolTip = toolTip ?? new ToolTip();
                // Delays are in milliseconds: shown for 5 s, after 650 ms at first and 500 ms
                // between boxes.
                toolTip.AutoPopDelay = 5000;
                toolTip.InitialDelay = 650;
                toolTip.ReshowDelay = 500;
                toolTip.ShowAlways = true;
                // The tooltip stays on the box once set, even if the text later fits.
                toolTip.SetToolTip(label, label.Text);
            }
        }

        private void ScaleLayout(object sender, EventArgs e)
        {
            var setup = new Setup.LabelSetup(Size, null);
            var rx = setup.RelativeX;
            var ry = setup.RelativeY;
            // Base limits are 240 x 1940 at a factor of 1. For example, rx = 1.5 gives a width
            // limit of 360.
            optionsPanel.MaximumSize = new Size((int) (rx * 240), (int) (ry * 1940));
            foreach (Control control in Controls)
            {
                // Controls with these names keep their designer location and size.
                var keepsLayout = control.Name == StringTable.Get(-1082044328)
                        || control.Name == StringTable.Get(-1082044319)
                        || control.Name == StringTable.Get(-1082044306)
                        || control.Name == StringTable.Get(-1082044297)
                        || control.Name == StringTable.Get(-1082044292)
                        || control.Name == StringTable.Get(-1082044411)
                        || control.Name == StringTable.Get(-1082044389)
                        || control.Name == StringTable.Get(-1082044370)
                        || control.Name == StringTable.Get(-1082044355)
                        || control.Name == StringTable.Get(-1082043443)
                        || control.Name == StringTable.Get(-1082043418);
                if (keepsLayout)
                    continue;
                // Each call multiplies the current values, so running this twice applies the
                // factor twice. Casts truncate: 1.25 x 75 = 93.75 becomes 93.
                control.Location = new Point((int)(rx * control.Location.X), (int)(ry * control.Location.Y));
                control.Size = new Size((int)(rx * control.Size.Width), (int)(ry * control.Size.Height));
            }

            GetHost().GetDpiScaleX();
            // Scales the children of optionsPanel and their own children. Deeper levels are not
            // touched.
            foreach (Control control in optionsPanel.Controls)
            {
                control.Location = new Point((int) (rx * control.Location.X), (int) (ry * control.Location.Y));
                control.Size = new Size((int) (rx * control.Size.Width), (int) (ry * control.Size.Height));
                foreach(Control c in control.Controls)
                {
                    c.Location = new Point((int) (rx * c.Location.X), (int) (ry * c.Location.Y));
                    c.Size = new Size((int) (rx * c.Size.Width), (int) (ry * c.Size.Height));
                }
            }

            // These widths come from fixed bases rather than current values, so repeated calls do
            // not compound them.
            infoLabel.Width = (int) (320 * rx);
            countLabel.Width = (int) (100 * rx);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();
            // toolTip is created lazily outside components, so it needs its own release.
            if (disposing && (toolTip != null))
                toolTip.Dispose();
            base.Dispose(disposing);
        }
    }
}
