using System;
using System.Drawing;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;
using RALNEZO;
using Size = System.Drawing.Size;

namespace BRIVOTO
{
    /// <summary>
    /// The Tools page: the programs that Windows starts at logon, as StartupTools lists them, and
    /// its enable, disable and delete actions on the selected entries; two more buttons open the
    /// duplicate finder and the restore points page.
    /// </summary>
    public sealed class Startup : PagePanel
    {
        internal ListView entryList;

        public Startup(params KryptonWrapLabel[] sideLabels)
            : base(sideLabels)
        {
            entryList = new ListView { Font = ThemeData.Theme.ListFont, FullRowSelect = true, Location = new Point(239, 100), Size = new Size(650, 370), View = View.Details };
            entryList.Columns.Add("Name", 150);
            entryList.Columns.Add("Command", 300);
            entryList.Columns.Add("Publisher", 130);
            entryList.Columns.Add("Enabled", 65);
            Controls.Add(entryList);
            AddButton("Duplicates", 239, (sender, e) => FormRef.NavigateToPage(ActionKind.Duplikati, null, null));
            AddButton("Restore points", 367, (sender, e) => FormRef.NavigateToPage(ActionKind.CreateRestorePoint, null, null));
            AddButton("Enable", 495, (sender, e) => Apply(entry => entry.Enabled = true));
            AddButton("Disable", 623, (sender, e) => Apply(entry => entry.Enabled = false));
            AddButton("Delete", 751, (sender, e) => Apply(entry => entry.Delete()));
        }

        private void AddButton(string text, int x, EventHandler onClick)
        {
            var button = new AccentButton { Font = new Font("Verdana", 10F, FontStyle.Bold), Location = new Point(x, 480), Size = new Size(124, 30), Text = text, TextColor = Color.White };
            button.Click += onClick;
            Controls.Add(button);
        }

        public void ReloadEntries()
        {
            entryList.Items.Clear();
            foreach (StartupTools.IStartupItem entry in new StartupTools.WindowsStartup().Items)
            {
                entryList.Items.Add(new ListViewItem(new[] { entry.Program, entry.File, entry.Publisher, entry.Enabled ? "Yes" : "No" }) { Tag = entry });
            }
        }

        /// <summary>
        /// Enabled rethrows a failed move after logging it; the list is reloaded either way, so it
        /// shows where each entry is now.
        /// </summary>
        private void Apply(Action<StartupTools.IStartupItem> action)
        {
            foreach (ListViewItem item in entryList.SelectedItems)
            {
                try
                {
                    action((StartupTools.IStartupItem)item.Tag);
                }
                catch (Exception ex)
                {
                    new InfoDialog(ex.Message, FormRef, false).ShowDialog();
                }
            }
            ReloadEntries();
        }
    }
}
