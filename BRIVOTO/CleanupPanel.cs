using System;
using System.Drawing;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;

/// <summary>
/// The ignore list that scans skip (LicenseState.dbu): NameEntryDialog adds an entry, the remove
/// button drops the selected one.
/// </summary>
public sealed class CleanupPanel : SettingsPanel
{
    internal KryptonListBox ignoreListBox;

    public CleanupPanel(params KryptonWrapLabel[] sideLabels)
        : base(TabKind.OpenConfig, sideLabels)
    {
        ignoreListBox = new KryptonListBox { Location = new Point(250, 130), Size = new Size(490, 330) };
        var addButton = new KryptonButton { Location = new Point(755, 130), Size = new Size(106, 35), Text = "Add..." };
        addButton.Click += OnAddClick;
        var removeButton = new KryptonButton { Location = new Point(755, 175), Size = new Size(106, 35), Text = "Remove" };
        removeButton.Click += OnRemoveClick;
        Controls.AddRange(new Control[] { ignoreListBox, addButton, removeButton });
    }

    public override void ReloadView()
    {
        ignoreListBox.Items.Clear();
        foreach (string entry in LicenseState.dbu())
        {
            ignoreListBox.Items.Add(new KryptonListItem { ShortText = entry });
        }
    }

    private void OnAddClick(object sender, EventArgs e)
    {
        // The dialog refuses an entry already in the list box and saves an accepted one itself.
        using (var dialog = new NameEntryDialog(ignoreListBox))
        {
            if (dialog.ShowDialog(FormRef) == DialogResult.OK)
            {
                ReloadView();
            }
        }
    }

    internal void OnRemoveClick(object sender, EventArgs e)
    {
        var selected = ignoreListBox.SelectedItem as KryptonListItem;
        if (selected == null) return;
        var entries = LicenseState.dbu();
        entries.Remove(selected.ShortText);
        LicenseState.dbu(entries);
        ReloadView();
    }
}
