/*
 * Dialog that builds one entry from a type picked in a four-item combo box and a typed name. OK
 * formats both values into one string and checks it against the items of the list box passed to
 * the constructor, ignoring case. A duplicate shows a warning and keeps the dialog open. Otherwise
 * the string goes to LicenseState.atp and the dialog closes with OK. The list box is only read
 * here and is never changed.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;
using Setup;
using IContainer = System.ComponentModel.IContainer;

public sealed class NameEntryDialog : KryptonForm
{
    private KryptonListBox targetListBox;

    private KryptonLabel typeLabel;

    private KryptonComboBox typeComboBox;

    private KryptonLabel nameLabel;

    private KryptonTextBox nameTextBox;

    private KryptonLabel hintLabel;

    private KryptonButton cancelButton;

    private KryptonButton okButton;

    private IContainer components = null;

    public NameEntryDialog(KryptonListBox listBox)
    {
        // Stored before InitializeComponent runs; ContainsItem is the only code that reads it.
        targetListBox = listBox;
        InitializeComponent();
        Icon = MediaResources.ResourceIcon();
        // Selecting the first item replaces the combo's design-time text, so typeComboBox.Text
        // holds a real item when OK is pressed.
        typeComboBox.SelectedIndex = 0;
        okButton.Text = StringResources.OkButtonText();
        cancelButton.Text = StringResources.CancelButtonText();
        typeLabel.Text = StringResources.EntryTypeCaption();
        nameLabel.Text = StringResources.EntryNameCaption();
        cancelButton.Text = StringResources.DialogCancelText();
        okButton.Text = StringResources.NameEntryOkButtonText();
        Text = StringResources.NameEntryDialogTitle();
        // The culture string is compared with a StringTable entry. On a match the hint is the
        // company name followed by fixed text; otherwise the company name fills the localized
        // NameEntryHint template.
        var isMatchingCulture = Setup.Mutual.MyCultureInfo() == StringTable.Get(-1082058244);
        if (isMatchingCulture)
        {
            hintLabel.Text = string.Format(Setup.LabelSetup.CompanyNameNoSpace) + StringTable.Get(-1082058363);
        }
        else
        {
            hintLabel.Text = string.Format(StringResources.NameEntryHint(),
                Setup.LabelSetup.CompanyNameNoSpace);
        }
    }

    private void OnOkClick(object sender, EventArgs e)
    {
        // The entry is built from a StringTable format string, with the combo text and the name
        // text as its two arguments.
        var entryText = string.Format(StringTable.Get(-1082043946), typeComboBox.Text,
            nameTextBox.Text);
        var exists = ContainsItem(entryText);
        if (exists)
        {
            KryptonMessageBox.Show(StringResources.DuplicateEntryMessage(),
                LabelSetup.LabelName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
        }
        else
        {
            LicenseState.atp(entryText);
            // Setting DialogResult closes the modal dialog. The duplicate branch leaves it unset,
            // so the user can edit the name and try again.
            DialogResult = DialogResult.OK;
        }
    }

    private bool ContainsItem(string text)
    {
        foreach (KryptonListItem item in targetListBox.Items)
        {
            // Compares each item's short text using InvariantCultureIgnoreCase, so "Temp" matches
            // "TEMP". It returns on the first match, and an empty list box yields false.
            var matches = item.GetShortText().Equals(text, StringComparison.InvariantCultureIgnoreCase);
            if (matches)
            {
                return true;
            }
        }
        return false;
    }

    private void OnCancelClick(object sender, EventArgs e)
    {
        DialogResult = DialogResult.Cancel;
    }

    protected override void Dispose(bool disposing)
    {
        if ((disposing) && (components != null)) components.Dispose();
        base.Dispose(disposing);
    }

    /// <summary>
    /// cancelButton has DialogResult.Cancel and is the form's CancelButton, so Escape also closes
    /// with Cancel. okButton has no DialogResult, so closing with OK depends only on OnOkClick's
    /// duplicate check.
    /// </summary>
    private void InitializeComponent()
    {
        typeLabel = new KryptonLabel();
        typeComboBox = new KryptonComboBox();
        nameLabel = new KryptonLabel();
        nameTextBox = new KryptonTextBox();
        hintLabel = new KryptonLabel();
        cancelButton = new KryptonButton();
        okButton = new KryptonButton();
        ((ISupportInitialize) (typeComboBox)).BeginInit();
        SuspendLayout();
        typeLabel.Location = new Point(12, 25);
        typeLabel.Name = StringTable.Get(-1082058328);
        typeLabel.Size = new Size(88, 20);
        typeLabel.StateCommon.ShortText.Color1 = Color.Black;
        typeLabel.TabIndex = 0;
        typeLabel.Values.Text = StringResources.EntryTypeCaption();
        typeComboBox.DropDownWidth = 340;
        typeComboBox.Items.AddRange(new object[]
        {
            StringTable.Get(-1082036914),
            StringTable.Get(-1082036810),
            StringTable.Get(-1082058308),
            StringTable.Get(-1082058412)
        });
        typeComboBox.Location = new Point(12, 51);
        typeComboBox.Name = StringTable.Get(-1082058395);
        typeComboBox.PaletteMode = PaletteMode.ProfessionalSystem;
        typeComboBox.Size = new Size(340, 21);
        typeComboBox.StateCommon.Item.Content.ShortText.Color1 = Color.Black;
        typeComboBox.TabIndex = 1;
        typeComboBox.Text = StringTable.Get(-1082058380);
        nameLabel.Location = new Point(12, 85);
        nameLabel.Name = StringTable.Get(-1082053787);
        nameLabel.Size = new Size(118, 20);
        nameLabel.StateCommon.ShortText.Color1 = Color.Black;
        nameLabel.TabIndex = 2;
        nameLabel.Values.Text = StringResources.EntryNameCaption();
        nameTextBox.Location = new Point(12, 111);
        nameTextBox.Name = StringTable.Get(-1082058481);
        nameTextBox.PaletteMode = PaletteMode.ProfessionalSystem;
        nameTextBox.Size = new Size(340, 20);
        nameTextBox.StateCommon.Content.Color1 = Color.Black;
        nameTextBox.TabIndex = 3;
        hintLabel.Location = new Point(12, 137);
        hintLabel.Name = StringTable.Get(-1082058469);
        hintLabel.Size = new Size(133, 20);
        hintLabel.StateCommon.ShortText.Color1 = Color.Black;
        hintLabel.TabIndex = 4;
        hintLabel.Values.Text = StringResources.NameEntryHint();
        cancelButton.DialogResult = DialogResult.Cancel;
        cancelButton.Location = new Point(246, 178);
        cancelButton.Name = StringTable.Get(-1082053767);
        cancelButton.PaletteMode = PaletteMode.ProfessionalSystem;
        cancelButton.Size = new Size(106, 35);
        cancelButton.StateCommon.Back.ImageStyle =
            PaletteImageStyle.TileFlipXY;
        cancelButton.StateCommon.Content.ShortText.Color1 = Color.Black;
        cancelButton.TabIndex = 65;
        cancelButton.Values.Text = StringTable.Get(-1082058453);
        cancelButton.Click += OnCancelClick;
        okButton.Location = new Point(134, 178);
        okButton.Name = StringTable.Get(-1082058444);
        okButton.PaletteMode = PaletteMode.ProfessionalSystem;
        okButton.Size = new Size(106, 35);
        okButton.StateCommon.Back.ImageStyle =
            PaletteImageStyle.TileFlipXY;
        okButton.StateCommon.Content.ShortText.Color1 = Color.Black;
        okButton.TabIndex = 66;
        okButton.Values.Text = StringTable.Get(-1082058557);
        okButton.Click += OnOkClick;
        AutoScaleDimensions = new SizeF(6F, 13F);
        AutoScaleMode = AutoScaleMode.Font;
        CancelButton = cancelButton;
        ClientSize = new Size(365, 222);
        Controls.Add(okButton);
        Controls.Add(cancelButton);
        Controls.Add(hintLabel);
        Controls.Add(nameTextBox);
        Controls.Add(nameLabel);
        Controls.Add(typeComboBox);
        Controls.Add(typeLabel);
        FormBorderStyle = FormBorderStyle.FixedToolWindow;
        Name = StringTable.Get(-1082058552);
        PaletteMode = PaletteMode.ProfessionalSystem;
        ShowInTaskbar = false;
        StartPosition = FormStartPosition.CenterParent;
        StateCommon.Border.DrawBorders = PaletteDrawBorders.All;
        StateCommon.Border.Rounding = 0;
        StateCommon.Header.Content.ShortText.Color1 = Color.Black;
        Text = StringTable.Get(-1082058536);
        ((ISupportInitialize) (typeComboBox)).EndInit();
        ResumeLayout(false);
        PerformLayout();
    }
}
