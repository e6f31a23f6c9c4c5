using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using BrightIdeasSoftware;
using ComponentFactory.Krypton.Toolkit;

namespace BRIVOTO
{
    /// <summary>
    /// The duplicate file finder: the folders to search, the groups of identical files that
    /// DuplicateScanForm finds among their files (listMaster), and the files of the selected
    /// group (listDetail), of which the checked ones are removed.
    /// </summary>
    public sealed class Duplicates : PagePanel
    {
        public BackgroundWorker searchWorker;
        public ObjectListView listMaster;
        internal ListView listDetail;
        private ListBox folderList;

        public Duplicates(params KryptonWrapLabel[] sideLabels)
            : base(sideLabels)
        {
            folderList = new ListBox { Location = new Point(239, 100), Size = new Size(512, 80) };
            listMaster = new ObjectListView { Font = ThemeData.Theme.ListFont, FullRowSelect = true, HideSelection = false, Location = new Point(239, 190), MultiSelect = false, Size = new Size(650, 120), View = View.Details };
            listMaster.Columns.AddRange(new ColumnHeader[] { new OLVColumn { AspectName = "Name", Text = "File", Width = 400 }, new OLVColumn { AspectName = "Count", Text = "Copies", Width = 80 }, new OLVColumn { AspectName = "Size", Text = "Size", Width = 150 } });
            listMaster.SelectedIndexChanged += OnGroupSelected;
            listDetail = new ListView { CheckBoxes = true, Font = ThemeData.Theme.ListFont, FullRowSelect = true, Location = new Point(239, 320), Size = new Size(650, 150), View = View.Details };
            listDetail.Columns.Add("Path", 500);
            listDetail.Columns.Add("Modified", 130);
            Controls.AddRange(new Control[] { folderList, listMaster, listDetail });
            AddButton("Add folder", new Point(765, 100), OnAddFolderClick);
            // The lambda reads searchWorker only when clicked, so the worker can be created
            // further down the constructor. IsBusy guards against a second RunWorkerAsync, which
            // throws while a run is active. The folder list is copied on the UI thread, so the
            // worker never touches the ListBox.
            AddButton("Search", new Point(765, 145), (sender, e) => { if (!searchWorker.IsBusy) searchWorker.RunWorkerAsync(folderList.Items.Cast<string>().ToList()); });
            AddButton("Remove", new Point(751, 480), OnRemoveClick);
            // Gathers the folders' files, subfolders included, off the UI thread; a path found through two listed folders is handed on once.
            searchWorker = new BackgroundWorker();
            // Any exception here ends the whole search and reaches OnFilesGathered as e.Error.
            // Examples are an unreadable subfolder, or a file that is gone before FileInfo reads
            // its length. An empty folder list gives an empty file list.
            searchWorker.DoWork += (sender, e) => e.Result = ((List<string>)e.Argument).SelectMany(folder => Directory.GetFiles(folder, "*", SearchOption.AllDirectories)).Distinct().Select(path => new FileEntry(path)).ToList();
            // RunWorkerCompleted is raised on the thread that started the worker, here the UI
            // thread, so the handler may use the controls.
            searchWorker.RunWorkerCompleted += OnFilesGathered;
        }

        private void AddButton(string text, Point location, EventHandler onClick)
        {
            var button = new AccentButton { Font = new Font("Verdana", 10F, FontStyle.Bold), Location = location, Size = new Size(124, 30), Text = text, TextColor = Color.White };
            button.Click += onClick;
            Controls.Add(button);
        }

        private void OnAddFolderClick(object sender, EventArgs e)
        {
            using (var dialog = new FolderBrowserDialog())
            {
                if (dialog.ShowDialog(FormRef) == DialogResult.OK)
                {
                    // The same folder may be added twice, or a folder together with its subfolder;
                    // the Distinct in DoWork keeps each file once.
                    folderList.Items.Add(dialog.SelectedPath);
                }
            }
        }

        private void OnFilesGathered(object sender, RunWorkerCompletedEventArgs e)
        {
            // On failure the groups of the previous search stay listed.
            if (e.Error != null)
            {
                new InfoDialog(e.Error.Message, FormRef, false).ShowDialog();
                return;
            }
            FindDuplicates((List<FileEntry>)e.Result);
        }

        /// <summary>
        /// DuplicateScanForm adds each group it finds to listMaster and closes itself when done.
        /// </summary>
        internal void FindDuplicates(List<FileEntry> files)
        {
            // Both lists are emptied first so the new groups don't mix with the old ones.
            listMaster.Items.Clear();
            listDetail.Items.Clear();
            using (var scan = new DuplicateScanForm(files, null, 0, 0, Size, this))
            {
                scan.ShowDialog(FormRef);
            }
        }

        private ParentFileItem SelectedGroup()
        {
            return listMaster.SelectedItems.Count == 0 ? null : (ParentFileItem)((OLVListItem)listMaster.SelectedItems[0]).RowObject;
        }

        private void OnGroupSelected(object sender, EventArgs e)
        {
            listDetail.Items.Clear();
            if (SelectedGroup() == null) return;
            foreach (DsDuplicates.ParentFilesRow file in SelectedGroup().Files)
            {
                listDetail.Items.Add(new ListViewItem(new[] { file.Path, file.Modified.ToShortDateString() }) { Checked = file.Checked, Tag = file });
            }
        }

        /// <summary>
        /// Deletes the checked files of the selected group; a failure stops at that file.
        /// </summary>
        private void OnRemoveClick(object sender, EventArgs e)
        {
            if (listDetail.CheckedItems.Count == 0 || new ConfirmDialog("Delete the checked files?", FormRef, true, false).ShowDialog() != DialogResult.Yes) return;
            try
            {
                // The checked items are copied first, because removing items from listDetail
                // changes CheckedItems while it is enumerated.
                foreach (ListViewItem item in listDetail.CheckedItems.Cast<ListViewItem>().ToList())
                {
                    var file = (DsDuplicates.ParentFilesRow)item.Tag;
                    // The file is deleted before it leaves the group and the lists, so a failing
                    // delete keeps its row. File.Delete does not throw for a missing file in an
                    // existing folder.
                    File.Delete(file.Path);
                    SelectedGroup().Files.Remove(file);
                    // Column 1 is Copies; its text is set directly to the group's new count.
                    listMaster.SelectedItems[0].SubItems[1].Text = SelectedGroup().Files.Count.ToString();
                    listDetail.Items.Remove(item);
                }
            }
            catch (Exception ex)
            {
                new InfoDialog(ex.Message, FormRef, false).ShowDialog();
            }
        }
    }
}
