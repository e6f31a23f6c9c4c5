/*
 * Shows a borderless progress dialog that finds files with identical length and content in a given
 * list and groups them. Showing the form starts a BackgroundWorker. Its DoWork compares the files
 * pair by pair and writes group header, original and duplicate rows into a DsDuplicates table. It
 * then turns each header row into a ParentFileItem that is added to the owning Duplicates page's
 * list. Worker updates to controls go through Invoke, and when the worker finishes the collected
 * data is stored for GetResultData and the form closes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

using ComponentFactory.Krypton.Toolkit;

using BRIVOTO;

public sealed class DuplicateScanForm : Form
{
    /// <summary>
    /// Files to compare. The outer and inner scan loops index into this list directly.
    /// </summary>
    List<FileEntry> files;
    int fileCount;
    Duplicates owner;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    DsDuplicates resultData;

    BackgroundWorker worker;
    KryptonLabel lblProgress;
    AccentButton btnCancel;
    ProgressBar progressBar;
    KryptonLabel lblTitle;

    /// <summary>
    /// Filled by the worker while it scans, and handed over as the result when it completes.
    /// </summary>
    DsDuplicates results = null;
    IContainer components = null;   // Required by designer

    public DuplicateScanForm(List<FileEntry> fileList, DsDuplicates res, int x, int y, Size bounds, Object ownerPage)
    {
        InitializeComponent();

        Icon = MediaResources.ResourceIcon();
        results = new DsDuplicates();
        // ReportProgress adds items to this page's listMaster, so the page passed in is expected
        // to be a Duplicates instance.
        owner = ownerPage as Duplicates;

        // Centres the dialog inside the given bounds, offset by x and y. For example, bounds
        // 800x600, a 380x190 form and x=100, y=50 give (400-190+100, 300-95+50) = (310, 255).
        Location = new Point(bounds.Width / 2 - Width / 2 + x, bounds.Height / 2 - Height / 2 + y);
        btnCancel.Text = StringResources.DialogCancelText();

        files = fileList;
        // In the first phase the bar counts outer-loop files, one step per file.
        progressBar.Maximum = fileCount = fileList.Count;
        progressBar.Value = 0;
        progressBar.Step = 1;
        if(global::Setup.Mutual.MyCultureInfo() == StringTable.Get(-1082044236))
        {
            lblTitle.StateCommon.ShortText.Font = new Font(StringTable.Get(-1082033967), 10.0F);
        }
        lblProgress.Text = string.Format(StringResources.DuplicateScanStartProgress(), fileCount);
        lblTitle.Text = StringResources.DuplicateScanTitle();
    }

    public DsDuplicates GetResultData()
    {
        // Returns null until the worker has completed, so read it after the dialog closes.
        return resultData;
    }
    void SetResultData(DsDuplicates data)
    {
        resultData = data;
    }
    // UI elements (forms or controls) cannot be updated from non-UI threads.
    // Thus the need for this method.
    void ReportProgress(int index, int total, object item)
    {
        progressBar.Value = index;
        lblProgress.Text = string.Format(StringResources.DuplicateScanProgress(), index, total);

        if(item != null)
        {
            owner.listMaster.AddObject(item);
        }
    }

    /// <summary>
    /// Switches the bar to the second phase, which counts table rows. Cancel is hidden because that
    /// loop never checks CancellationPending.
    /// </summary>
    void SetMaximum(int maximum)
    {
        progressBar.Maximum = maximum;
        btnCancel.Visible = false;
    }

    void worker_DoWork(object sender, DoWorkEventArgs e)
    {
        BackgroundWorker bw = sender as BackgroundWorker;
        List<FileEntry> ignore = new List<FileEntry>();
        // Remembers which outer index has already opened a group, so further matches for the same
        // file become children instead of new groups.
        int groupIndex = -1;
        // Running row id, bumped for every compared pair and for each extra row written. Ids only
        // grow, so each row gets its own.
        uint id = 0;

        for(int i = 0; i < files.Count; i++)
        {
            if(bw.CancellationPending)
            {
                break;
            }
            else
            {
                // Invoke blocks until the UI thread has run the update, so the captured i is still
                // the current index.
                progressBar.Invoke((MethodInvoker)(() => this.ReportProgress(i, fileCount, null)));    // cross thread call
            }

            // A file already placed as someone's duplicate is not used to start a new group. With
            // A, B, C where A equals C, C is skipped when i reaches it.
            if(ignore.Contains(files[i]))
            {
                continue;
            }

            uint parentId = 0;

            for(int j = i + 1; j < files.Count; j++)
            {
                id++;

                // Because && short-circuits, content is compared only when the lengths already
                // match.
                if(files[i].SameLength(files[j]) && files[i].SameContent(files[j]))
                {
                    if(groupIndex != i)
                    {
                        string parentPath = files[i].FullName;
                        long parentLength = files[i].Length;
                        DateTime parentCreated = files[i].Info.CreationTime;
                        DateTime parentModified = files[i].LastWriteTime();

                        string firstChildPath = files[j].FullName;
                        long firstChildLength = files[j].Length;
                        DateTime firstChildCreated = files[j].Info.CreationTime;
                        DateTime firstChildModified = files[j].LastWriteTime();

                        groupIndex = i;

                        parentId = id;
                        // Group header row: parent id 0, bare file name, minimum dates. For
                        // example, with id 5 here the header is 5, the original becomes 6 and the
                        // first duplicate 7, both with parent 5.
                        results.GetTables()[StringTable.Get(-1082051449)].Rows.Add(id, 0, Path.GetFileName(parentPath),
                                                                        parentLength,
                                                                        DateTime.MinValue,
                                                                        DateTime.MinValue, false, false);
                        // Row for the original file, with its flag column false.
                        results.GetTables()[StringTable.Get(-1082051449)].Rows.Add(
                                                                            id = id + 1,
                                                                            parentId, parentPath,
                                                                            parentLength,
                                                                            parentCreated,
                                                                            parentModified,
                                                                            false, false);
                        // Row for the first duplicate, with its flag column true.
                        results.GetTables()[StringTable.Get(-1082051449)].Rows.Add(
                                                                            id = id + 1,
                                                                            parentId, firstChildPath,
                                                                            firstChildLength,
                                                                            firstChildCreated,
                                                                            firstChildModified,
                                                                            true, false);
                    }
                    else
                    {
                        // Child
                        string childPath = files[j].FullName;
                        long childLength = files[j].Length;
                        DateTime childCreated = files[j].Info.CreationTime;
                        DateTime childModified = files[j].LastWriteTime();

                        // A later match reuses the id bumped at the top of this inner loop, for
                        // example 8, still under the same parent.
                        results.GetTables()[StringTable.Get(-1082051449)].Rows.Add(id,
                                                                        parentId,
                                                                        childPath,
                                                                        childLength,
                                                                        childCreated,
                                                                        childModified,
                                                                        true, false);
                    }
                    // Marks the duplicate so it never starts a group of its own.
                    ignore.Add(files[j]);
                }
            }
        }

        // Second phase, turning stored rows into list entries. It also runs after a cancel, so
        // partial groups are listed.
        int totalRows = results.GetParentFiles().Rows.Count;
        progressBar.Invoke((MethodInvoker)(() => this.SetMaximum(totalRows)));

        for(int i = 0; i < totalRows; i++)
        {
            DsDuplicates.ParentFilesRow row = results.GetParentFiles().Rows[i] as DsDuplicates.ParentFilesRow;
            // Only header rows, those with parent 0, become list items; original and duplicate
            // rows hang beneath them.
            if(row.ParentId != 0u)
            {
                continue;
            }

            ParentFileItem group = new ParentFileItem(row);
            progressBar.Invoke((MethodInvoker)(() => this.ReportProgress(i, totalRows, group)));

            lblTitle.Invoke((MethodInvoker)(() => lblTitle.Text = StringResources.DuplicateScanTitle()));
        }
    }

    /// <summary>
    /// Runs on the UI thread after DoWork returns, including after a cancel. A scan that failed
    /// says so before the groups found so far are handed back.
    /// </summary>
    void worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
    {
        if(e.Error != null)
        {
            using(InfoDialog dialog = new InfoDialog(e.Error.Message, (MainForm)Owner, false))
                dialog.ShowDialog();
        }
        SetResultData(results);
        Close();
    }

    void DuplicateScanForm_Shown(object sender, EventArgs e)
    {
        // Starting on Shown lets the dialog appear before the scan begins.
        worker.RunWorkerAsync();
    }

    void btnCancel_Click(object sender, EventArgs e)
    {
        // Only sets a flag. Scanning stops at the next outer iteration, and groups found so far
        // are still listed and returned.
        worker.CancelAsync();
    }

    protected override void Dispose(bool disposing)
    {
        if(disposing && components != null)
            components.Dispose();
        base.Dispose(disposing);
    }

    /// <summary>
    /// The worker is created with cancellation enabled and wired to DoWork and RunWorkerCompleted,
    /// and Shown starts it.
    /// </summary>
    void InitializeComponent()
    {
        worker = new BackgroundWorker();
        lblProgress = new KryptonLabel();
        progressBar = new ProgressBar();
        btnCancel = new AccentButton();
        lblTitle = new KryptonLabel();
        SuspendLayout();
        //
        // worker
        //
        worker.WorkerSupportsCancellation = true;
        worker.DoWork += new DoWorkEventHandler(worker_DoWork);
        worker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(worker_RunWorkerCompleted);
        //
        // lblProgress
        //
        lblProgress.Location = new Point(10, 115);
        lblProgress.Name = StringTable.Get(-1082053797);
        lblProgress.Size = new Size(99, 20);
        lblProgress.StateCommon.ShortText.Color1 = Color.Black;
        lblProgress.StateCommon.ShortText.Font = new Font(StringTable.Get(-1082034130), 10F);
        lblProgress.TabIndex = 9;
        lblProgress.Values.Text = StringTable.Get(-1082053787);
        //
        // progressBar
        //
        progressBar.Location = new Point(10, 61);
        progressBar.Name = StringTable.Get(-1082053726);
        progressBar.Size = new Size(360, 16);
        progressBar.TabIndex = 6;
        //
        // btnCancel
        //
        btnCancel.BackColor = Color.Transparent;
        btnCancel.Font = new Font(StringTable.Get(-1082034130), 9F, FontStyle.Bold);
        btnCancel.BoldText = false;
        btnCancel.Location = new Point(278, 110);
        btnCancel.Name = StringTable.Get(-1082053767);
        btnCancel.RoundedFont = false;
        btnCancel.Size = new Size(90, 25);
        btnCancel.TabIndex = 7;
        btnCancel.TextColor = Color.White;
        btnCancel.Click += new EventHandler(btnCancel_Click);
        //
        // lblTitle
        //
        lblTitle.AutoSize = false;
        lblTitle.Location = new Point(10, 14);
        lblTitle.Name = StringTable.Get(-1082053711);
        lblTitle.Size = new Size(360, 22);
        lblTitle.StateCommon.ShortText.Color1 = Color.Black;
        lblTitle.StateCommon.ShortText.Font = new Font(StringTable.Get(-1082034130), 11F, FontStyle.Bold);
        lblTitle.TabIndex = 10;
        lblTitle.Values.Text = StringTable.Get(-1082053817);
        //
        // DuplicateScanForm
        //
        AutoScaleDimensions = new SizeF(6F, 13F);
        AutoScaleMode = AutoScaleMode.Font;
        BackgroundImage = MediaResources.DialogBackground();
        BackgroundImageLayout = ImageLayout.Stretch;
        ClientSize = new Size(380, 190);
        Controls.Add(lblTitle);
        Controls.Add(lblProgress);
        Controls.Add(btnCancel);
        Controls.Add(progressBar);
        DoubleBuffered = true;
        FormBorderStyle = FormBorderStyle.None;
        Name = StringTable.Get(-1082053853);
        StartPosition = FormStartPosition.CenterParent;
        Text = StringTable.Get(-1082053853);
        Shown += new EventHandler(DuplicateScanForm_Shown);
        ResumeLayout(false);
        PerformLayout();
    }

    private delegate DataRow AddFileRowHandler(uint p0, uint p1, string p2, string p3, long p4, string p5, string p6);
    private delegate DataRow AddRowHandler(uint p0, string p1, string p2, long p3, string p4, string p5);
    private delegate void SetMaximumHandler(int p0);
    private delegate void ReportProgressHandler(int p0, int p1, object p2);
}
