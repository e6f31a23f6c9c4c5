using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using BrightIdeasSoftware;
using BRIVOTO;
using ComponentFactory.Krypton.Toolkit;
using Microsoft.Win32;
using Xunit;

// The startup entries page (StartupTools) and the duplicate file finder (DuplicateScanForm).
[Collection("Serial")]
public class StartupDuplicatesTests
{
    /// <summary>
    /// The startup page takes eleven side labels.
    /// </summary>
    private static KryptonWrapLabel[] SideLabels()
    {
        return Enumerable.Range(0, 11).Select(i => new KryptonWrapLabel()).ToArray();
    }

    [Fact]
    public void StartupPageListsARunEntryAndDisablingMovesItToTheStore()
    {
        const string name = "BRIVOTO.Tests.Startup";
        const string command = @"C:\Tests\startup.exe";
        string run = StringTable.Get(-963471054);
        // A disabled entry is stored under a machine key named after the entry.
        string stored = StringTable.Get(-963470727) + "\\" + name;
        // WindowsStartup reads the machine's Run keys before the user's; Windows always has them.
        Registry.LocalMachine.CreateSubKey(StringTable.Get(-963470606)).Close();
        Registry.LocalMachine.CreateSubKey(run).Close();
        using (RegistryKey key = Registry.CurrentUser.CreateSubKey(run))
        {
            key.SetValue(name, command);
        }
        var page = new BRIVOTO.Startup(SideLabels());
        try
        {
            page.ReloadEntries();
            // Single requires the name to appear exactly once across all listed Run keys.
            ListViewItem item = page.entryList.Items.Cast<ListViewItem>().Single(entry => entry.Text == name);
            // Column 1 holds the command and column 3 shows whether the entry is enabled.
            Assert.Equal(command, item.SubItems[1].Text);
            Assert.Equal("Yes", item.SubItems[3].Text);

            // A list keeps its selection only once it has a window, as on screen.
            page.CreateControl();
            item.Selected = true;
            Button disable = page.Controls.OfType<AccentButton>().Single(button => button.Text == "Disable");
            // OnClick is protected, so it is invoked by reflection to run the button's handler.
            typeof(Control).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(disable, new object[] { EventArgs.Empty });

            using (RegistryKey key = Registry.CurrentUser.OpenSubKey(run))
            {
                Assert.Null(key.GetValue(name));
            }
            using (RegistryKey key = Registry.LocalMachine.OpenSubKey(stored))
            {
                // The stored key keeps the entry's command and the Run key it came from.
                Assert.Equal(command, key.GetValue(StringTable.Get(-963471002)));
                Assert.Equal(run, key.GetValue(StringTable.Get(-963470977)));
            }
        }
        finally
        {
            // Cleanup runs even when an assertion fails; with false, DeleteValue and
            // DeleteSubKeyTree do not throw if the value or key is absent.
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(run))
            {
                key.DeleteValue(name, false);
            }
            Registry.LocalMachine.DeleteSubKeyTree(stored, false);
        }
    }

    private const string Name = "BRIVOTO.Tests.Startup";

    // Sets the user's Run value, lists the page and returns it.
    private static BRIVOTO.Startup ListWithUserEntry(string command)
    {
        using (RegistryKey key = Registry.CurrentUser.CreateSubKey(StringTable.Get(-963471054)))
        {
            key.SetValue(Name, command);
        }
        var page = new BRIVOTO.Startup(SideLabels());
        page.ReloadEntries();
        return page;
    }

    private static void RemoveUserEntry()
    {
        // CreateSubKey opens the key or creates it, so cleanup works even when the key is missing.
        using (RegistryKey key = Registry.CurrentUser.CreateSubKey(StringTable.Get(-963471054)))
        {
            key.DeleteValue(Name, false);
        }
    }

    [Fact]
    public void DeleteRemovesAnEntryOfTheOtherMachineRunKey()
    {
        string other = StringTable.Get(-963470606);
        using (RegistryKey key = Registry.LocalMachine.CreateSubKey(other))
        {
            key.SetValue(Name, @"C:\Tests\startup.exe");
        }
        try
        {
            var page = new BRIVOTO.Startup(SideLabels());
            page.ReloadEntries();
            // A list keeps its selection only once it has a window, as on screen.
            page.CreateControl();
            page.entryList.Items.Cast<ListViewItem>().Single(entry => entry.Text == Name).Selected = true;
            // Delete must remove the value from the machine Run key it was listed from, not only
            // the user's.
            DialogTests.Call(page.Controls.OfType<AccentButton>().Single(button => button.Text == "Delete"), "OnClick", EventArgs.Empty);
            using (RegistryKey key = Registry.LocalMachine.OpenSubKey(other))
            {
                Assert.Null(key.GetValue(Name));
            }
        }
        finally
        {
            using (RegistryKey key = Registry.LocalMachine.CreateSubKey(other))
            {
                key.DeleteValue(Name, false);
            }
        }
    }

    [Fact]
    public void UserEntriesAreListedWhenAMachineRunKeyIsAbsent()
    {
        // The alternate-architecture Run key is absent, as on a 32-bit Windows.
        Registry.LocalMachine.DeleteSubKeyTree(StringTable.Get(-963470606), false);
        try
        {
            Assert.Contains(Name, ListWithUserEntry(@"C:\Tests\startup.exe").entryList.Items.Cast<ListViewItem>().Select(entry => entry.Text));
        }
        finally
        {
            RemoveUserEntry();
        }
    }

    [Fact]
    public void AnEntryWithAnEmptyCommandIsListedWithNoPublisher()
    {
        try
        {
            ListViewItem item = ListWithUserEntry("").entryList.Items.Cast<ListViewItem>().Single(entry => entry.Text == Name);
            // Column 2 is the publisher, left empty when the command is empty.
            Assert.Equal("", item.SubItems[2].Text);
        }
        finally
        {
            RemoveUserEntry();
        }
    }

    [Fact]
    public void DuplicateSearchGroupsOnlyTheFilesWithTheSameContent()
    {
        // A fresh folder, so only the three files written here are searched.
        string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
        Directory.CreateDirectory(folder);
        string first = Path.Combine(folder, "a.txt");
        string copy = Path.Combine(folder, "b.txt");
        File.WriteAllText(first, "same");
        File.WriteAllText(copy, "same");
        // Same length, other content.
        File.WriteAllText(Path.Combine(folder, "c.txt"), "diff");
        // The address variable is set before MainForm is created.
        BackofficeServer server = StandIn.Start();
        var host = new MainForm(new string[0]);
        host.Show();
        try
        {
            // The Tools page's button opens the duplicate finder.
            Control tools = (Control)DialogTests.Field(host, "startupPanel");
            DialogTests.Call(tools.Controls.OfType<AccentButton>().Single(button => button.Text == "Duplicates"), "OnClick", EventArgs.Empty);
            var page = Assert.IsType<Duplicates>(host.Controls[0]);
            // The folder listed twice, as two Add folder clicks leave it, then Search.
            var folders = (ListBox)DialogTests.Field(page, "folderList");
            folders.Items.Add(folder);
            folders.Items.Add(folder);
            bool done = false;
            page.searchWorker.RunWorkerCompleted += (sender, e) => done = true;
            page.Controls.OfType<AccentButton>().Single(button => button.Text == "Search").PerformClick();
            // RunWorkerCompleted is posted to the UI thread, so messages are pumped until it fires
            // or a minute passes.
            for (DateTime limit = DateTime.Now.AddMinutes(1); !done && DateTime.Now < limit; Thread.Sleep(20))
            {
                Application.DoEvents();
            }

            // Exactly one group: c.txt has the same length as the others but different content,
            // and the folder listed twice still counts each file once.
            OLVListItem row = page.listMaster.Items.Cast<OLVListItem>().Single();
            var group = (ParentFileItem)row.RowObject;
            // Sorted, because the order of files within a group is not fixed.
            Assert.Equal(new[] { first, copy }, group.Files.Select(file => file.Path).OrderBy(path => path));

            // Removing the checked copy leaves the group's row with one copy.
            row.Selected = true;
            // Remove opens a confirm dialog, and Answer presses its accept button.
            DialogTests.Answer<ConfirmDialog>(() => DialogTests.Call(page, "OnRemoveClick", null, EventArgs.Empty), dialog => ((Button)DialogTests.Field(dialog, "_acceptButton")).PerformClick());
            // Column 1 holds the group's copy count, now down to one.
            Assert.Equal("1", row.SubItems[1].Text);
        }
        finally
        {
            host.CloseApplication();
            StandIn.Stop(server);
            Directory.Delete(folder, true);
        }
    }
}
