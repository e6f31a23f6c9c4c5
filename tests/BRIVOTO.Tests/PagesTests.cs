using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;
using Microsoft.Win32;
using Papirkurv;
using RALNEZO;
using Setup;
using Xunit;

// The results page's fix, the settings pages and the ignore list, as MainForm hosts them.
[Collection("Serial")]
public class PagesTests
{
    /// <summary>
    /// This is a current-user key used only by these tests. The fix test removes it at the end.
    /// </summary>
    private const string TestKey = @"Software\BRIVOTO.Tests\Pages";

    private static KryptonWrapLabel[] SideLabels()
    {
        return Enumerable.Range(0, 11).Select(i => new KryptonWrapLabel()).ToArray();
    }

    [Fact]
    public void FixDeletesTheFoundFilesAndRegistryEntriesAndRecordsThem()
    {
        string file = Path.GetTempFileName();
        using (RegistryKey key = Registry.CurrentUser.CreateSubKey(TestKey))
        {
            key.SetValue("Broken", "C:\\missing.exe");
        }
        // The Internet cache scanner deletes just its items (the temp scanner also prunes the temp folder).
        var internetCache = new IeTmpInternetFileScanner();
        internetCache.AddItem(new FileItem(file));
        var section = new BadRegKey("section", null, null, null);
        // The node is checked, so the fix includes this value.
        section.Nodes.Add(new BadRegKey("invalid entry", "HKEY_CURRENT_USER", TestKey, "Broken") { CheckState = CheckState.Checked });
        var tree = new DrvoUzor();
        tree.Nodes.Add(section);
        var page = new ScanPanel(SideLabels());
        // Every scanner except internetCache is new and empty, so the fix covers exactly the file
        // and the one registry value.
        page.ShowResults(tree, new RecycleQuick(), new SysTempScanner(), internetCache, new SysLogScanner(), new SysMemoryDumpScanner(), new ExplorerThumbCacheScanner(), new WinSearchScanner(), new KolaciciCh(), new KolaciciFf(), new KolaciciEdgium(), false, false);

        page.Clean();

        Assert.False(File.Exists(file));
        using (RegistryKey key = Registry.CurrentUser.OpenSubKey(TestKey))
        {
            Assert.Null(key.GetValue("Broken"));
        }
        // One file plus one registry value gives 2.
        Assert.Equal(2, ScanPanel.FixedCount);
        Assert.Contains(Mutual.UbaciZapisOciscenihStavaka(Mutual.TipOcisceneStavke.OcisceneStavke), record => record.Punjenje == file);
        // The next scan skips the entry, as CleanerPanel.TryAddRegistryItem asks.
        Assert.True(Mutual.IsFixedFiveDaysAgo(default(Mutual.TipOcisceneStavke), "HKEY_CURRENT_USER", TestKey, "Broken", Mutual.UbaciZapisOciscenihStavaka(Mutual.TipOcisceneStavke.Testiranje)));
        Registry.CurrentUser.DeleteSubKeyTree(TestKey, false);
    }

    [Fact]
    public void SettingsChangedOnTheirPagesAreWhatTheScanAndTheWindowRead()
    {
        // The current settings are kept and written back at the end, because the settings are
        // shared by the whole process.
        bool category = LicenseState.att();
        bool exitOnClose = LicenseState.ExitOnClose();
        var registryPage = new BackupPanel(SideLabels());
        var generalPage = new UtilityPanel(SideLabels());
        registryPage.ReloadView();
        generalPage.ReloadView();

        // The first registry section is the one RunScan runs for att.
        registryPage.checkBoxes[0].Checked = !category;
        // hideToTrayCheckBox shows exit-on-close inverted, as activation sets it.
        generalPage.hideToTrayCheckBox.Checked = exitOnClose;

        // The setters take effect at once. The getters return the new values with no save step.
        Assert.Equal(!category, LicenseState.att());
        Assert.Equal(!exitOnClose, LicenseState.ExitOnClose());
        LicenseState.att(category);
        LicenseState.ava(exitOnClose);
    }

    [Fact]
    public void AnIgnoreEntryAddedThroughTheDialogIsListedHonouredAndNotTakenTwice()
    {
        var page = new CleanupPanel(SideLabels());
        string entry = string.Format(StringTable.Get(-1082043946), StringTable.Get(-1082036914), TestKey);
        // Any earlier copy of the entry is removed, so the first add is not a duplicate.
        LicenseState.dbu(LicenseState.dbu().Where(item => item != entry).ToList());
        page.ReloadView();

        Assert.Equal(DialogResult.OK, Enter(page, TestKey));
        page.ReloadView();
        Assert.True(Mutual.IsOnIgnoreList(entry, LicenseState.dbu()));

        // A duplicate shows a warning, which the timer closes, and leaves the dialog open.
        var timer = new Timer { Interval = 300 };
        // Every form except the name dialog is closed, which answers the warning.
        timer.Tick += (sender, e) => Application.OpenForms.Cast<Form>().Where(form => !(form is NameEntryDialog)).ToList().ForEach(form => form.Close());
        timer.Start();
        DialogResult again = Enter(page, TestKey);
        timer.Stop();
        // None means the duplicate left the dialog open.
        Assert.Equal(DialogResult.None, again);
        // The entry is still stored exactly once.
        Assert.Single(LicenseState.dbu(), entry);

        // The row is selected by ShortText. A missing entry gives -1, which clears the selection.
        page.ignoreListBox.SelectedIndex = page.ignoreListBox.Items.Cast<KryptonListItem>().ToList().FindIndex(item => item.ShortText == entry);
        page.OnRemoveClick(null, EventArgs.Empty);
        Assert.DoesNotContain(entry, LicenseState.dbu());
    }

    // Fills the dialog's name and presses OK, as the page's add button leads to.
    internal static DialogResult Enter(CleanupPanel page, string name)
    {
        var dialog = new NameEntryDialog(page.ignoreListBox);
        const BindingFlags flags = BindingFlags.Instance | BindingFlags.NonPublic;
        ((TextBox)typeof(NameEntryDialog).GetField("nameTextBox", flags).GetValue(dialog)).Text = name;
        typeof(NameEntryDialog).GetMethod("OnOkClick", flags).Invoke(dialog, new object[] { null, EventArgs.Empty });
        // OnOkClick sets DialogResult only when the name is taken. A refused name leaves None.
        return dialog.DialogResult;
    }
}
