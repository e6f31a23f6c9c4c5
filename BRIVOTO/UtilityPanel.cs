using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;

/// <summary>
/// The four settings pages: each shows the same four tabs, which MainForm.SwitchTab switches in its
/// own order (Import, Export, OpenConfig, RestoreBackup), and its own settings. Each check box
/// shows its LicenseState value in ReloadView and writes it when changed.
/// </summary>
public class SettingsPanel : PagePanel
{
    public Label FirstTabLabel;
    public Label SecondTabLabel;
    public Label ThirdTabLabel;
    public Label FourthTabLabel;
    internal readonly List<KryptonCheckBox> checkBoxes = new List<KryptonCheckBox>();
    private readonly List<Func<bool>> readers = new List<Func<bool>>();

    protected SettingsPanel(TabKind ownTab, KryptonWrapLabel[] sideLabels)
        : base(sideLabels)
    {
        TabKind[] tabs = { TabKind.Import, TabKind.Export, TabKind.OpenConfig, TabKind.RestoreBackup };
        var labels = new Label[4];
        for (int i = 0; i < 4; i++)
        {
            TabKind tab = tabs[i];
            labels[i] = new Label { BackColor = Color.Transparent, Cursor = Cursors.Hand, Font = new Font("Verdana", 9F, tab == ownTab ? FontStyle.Bold : FontStyle.Regular), Location = new Point(240 + i * 160, 84), Size = new Size(150, 27), TextAlign = ContentAlignment.MiddleCenter };
            labels[i].Click += (sender, e) => FormRef.SwitchTab(tab);
        }
        FirstTabLabel = labels[0];
        SecondTabLabel = labels[1];
        ThirdTabLabel = labels[2];
        FourthTabLabel = labels[3];
        Controls.AddRange(labels);
    }

    protected KryptonCheckBox AddCheckBox(string text, Func<bool> read, Action<bool> write)
    {
        var box = new KryptonCheckBox { Location = new Point(250, 130 + checkBoxes.Count * 28), Size = new Size(600, 24) };
        box.StateCommon.ShortText.Font = new Font("Verdana", 9F);
        box.Values.Text = text;
        box.CheckedChanged += (sender, e) => write(box.Checked);
        checkBoxes.Add(box);
        readers.Add(read);
        Controls.Add(box);
        return box;
    }

    public virtual void ReloadView()
    {
        for (int i = 0; i < checkBoxes.Count; i++)
        {
            checkBoxes[i].Checked = readers[i]();
        }
    }
}

/// <summary>
/// The general settings, the page that the Settings label and menu open.
/// </summary>
public sealed class UtilityPanel : SettingsPanel
{
    public KryptonCheckBox hideToTrayCheckBox;
    public KryptonCheckBox hideSplashCheckBox;

    public UtilityPanel(params KryptonWrapLabel[] sideLabels)
        : base(TabKind.RestoreBackup, sideLabels)
    {
        AddCheckBox("Start with Windows", LicenseState.RunAtStartup, LicenseState.RunAtStartup);
        // A successful activation checks and disables these two while writing false through ava and
        // atp (RenewalDialog), so each shows its value inverted: ava writes what ExitOnClose reads,
        // atp what SplashEnabled reads (Program sets it again for unregistered starts).
        hideToTrayCheckBox = AddCheckBox("Keep running in the notification area when the window is closed", () => !LicenseState.ExitOnClose(), value => LicenseState.ava(!value));
        hideSplashCheckBox = AddCheckBox("Do not show the offer screen", () => !LicenseState.SplashEnabled(), value => LicenseState.atp(!value));
        AddCheckBox("Play a sound when a scan finds problems", LicenseState.aux, LicenseState.aux);
    }
}
