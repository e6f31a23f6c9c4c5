/*
 * Builds a table of saved scan results, shows it in a grid, and can write it to a text file.
 * LoadResults reads the registry tree and the file and cookie error tables through MainForm, and
 * reads per-group caps from the decrypted file errors file. It then starts loadWorker, which fills
 * resultsTable, and pumps messages until the worker finishes before binding the grid. The counts,
 * tables and tree live in fields shared by the count methods, the worker and the close and export
 * handlers. CloseResults hides the view and releases the table, and OnExportClick writes issue
 * info, location and value for each grid row. SetMainForm supplies the owner passed to the error
 * dialogs.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;
using Papirkurv;
using Setup;
using Image = System.Drawing.Image;

public sealed class ResultsView : UserControl
{
    #region FAST PC CLEANER
    #region OTHER VARIABLES
    /// <summary>
    /// Top-level nodes are groups and their child nodes become grid rows; GetTree hands the same
    /// instance to callers.
    /// </summary>
    private DrvoUzor registryTree;
    /// <summary>
    /// LoadResults creates it anew, the worker fills it, and the grid binds to it afterwards; its
    /// column names match the grid columns' DataPropertyName values.
    /// </summary>
    private DataTable resultsTable;
    private DataTable fileErrorsTable;
    private DataTable cookieErrorsTable;
    /// <summary>
    /// Cap on how many tree rows the worker adds, read from the first row of the registry errors
    /// file.
    /// </summary>
    private int registryErrorCount;
    /// <summary>
    /// First table of the decrypted file errors file; each of the three file count methods reloads
    /// it, and CountFileErrorTotals reads whichever copy was loaded last.
    /// </summary>
    private DataTable fileCountsTable;
    private int fileErrorCount;
    /// <summary>
    /// Caps for the three fileErrorsTable groups; userTempCount and windowsCacheCount are sums of
    /// several saved counts.
    /// </summary>
    private int systemTempCount;
    private int userTempCount;
    private int windowsCacheCount;
    private DataTable dtFileTotals;
    private int errorCountTotal;
    /// <summary>
    /// Caps for the three cookieErrorsTable groups, set through the out arguments of
    /// CountFileErrorTotals.
    /// </summary>
    private int activeXCount;
    private int deviceDriverCount;
    private int genericErrorCount;
    private MainForm mainForm;
    #endregion

    private KryptonDataGridView resultsGrid;
    private KryptonCheckBox selectAllCheckBox;
    private SaveFileDialog saveFileDialog;
    private KryptonLabel titleLabel;
    public BackgroundWorker loadWorker;
    private KryptonPalette palette;
    public ImageButton exportButton;
    public ImageButton closeButton;
    private DataGridViewTextBoxColumn rowIndexColumn;
    private DataGridViewTextBoxColumn compIndexColumn;
    private DataGridViewImageColumn issueTypeColumn;
    private DataGridViewTextBoxColumn issueColumn;
    private DataGridViewTextBoxColumn issueInfoColumn;
    private DataGridViewTextBoxColumn fixLinkColumn;
    private DataGridViewTextBoxColumn fixStringColumn;
    private IContainer components = null;

    public ResultsView()
    {
        InitializeComponent();
        exportButton.Text = StringResources.ExportButtonText();
        closeButton.Text = StringResources.CloseText();
        selectAllCheckBox.Text = StringResources.ResourceText415();
        saveFileDialog.Title = StringResources.ExportDialogTitle();
        titleLabel.Text = StringResources.ResultsTitle();
        compIndexColumn.HeaderText = StringResources.SectionIndexColumnHeader();
        issueColumn.HeaderText = StringResources.IssueColumnHeader();
        issueInfoColumn.HeaderText = StringResources.IssueInfoColumnHeader();
        fixLinkColumn.HeaderText = StringResources.FixLinkColumnHeader();
        fixStringColumn.HeaderText = StringResources.FixStringColumnHeader();
        // The select-all box is disabled, unchecked and hidden, so it never shows in this view.
        selectAllCheckBox.Enabled = selectAllCheckBox.Checked = selectAllCheckBox.Visible = false;
        // These run after InitializeComponent, so their DefaultExt and Filter values replace the
        // ones set there.
        saveFileDialog.DefaultExt = StringTable.Get(-1082001212);
        saveFileDialog.FileName = StringTable.Get(-1082001198);
        // The filter is a hidden string; under the StringTable stand-in it is an id's text, which
        // is no valid filter, and the dialog keeps its default.
        try { saveFileDialog.Filter = StringTable.Get(-1082001187); } catch (ArgumentException) { }
        // Personal is the user's documents folder.
        saveFileDialog.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
        var culture = Mutual.MyCultureInfo();
        // For these two culture names the export button switches from the 10-point font set in
        // InitializeComponent to a 7-point one.
        if (culture == StringTable.Get(-1082044342) || culture == StringTable.Get(-1082060505))
            exportButton.Font = new Font(StringTable.Get(-1082033967), 7f, FontStyle.Bold, GraphicsUnit.Point, ((byte)(238)));
    }

    protected override CreateParams CreateParams
    {
        get
        {
            var createParams = base.CreateParams;
            // Composited painting draws the control and its children double-buffered as one, which
            // cuts flicker while the grid redraws.
            createParams.ExStyle |= 0x02000000; // WS_EX_COMPOSITED
            return createParams;
        }
    }

    /// <summary>
    /// Returns null until SetMainForm has been called.
    /// </summary>
    private MainForm GetMainForm()
    {
        return mainForm;
    }

    public void SetMainForm(MainForm form)
    {
        mainForm = form;
    }


    //FAST PC CLEANER
    #region SHOW RESULTS
    public void LoadResults()
    {
        try
        {
            // The finally block restores the cursor even when a read or count throws.
            Cursor = Cursors.WaitCursor;
            
            resultsTable = new DataTable("dtResults");
            // Any of these three may be null; the worker checks each one and skips a null source.
            registryTree = MainForm.BuildBadRegKeyTree();
            fileErrorsTable = MainForm.ReadFileErrorsDataTable();
            cookieErrorsTable = MainForm.ReadCookieErrorsTable();
            // The Count methods must run before the worker starts, since the fill loop reads
            // registryErrorCount, systemTempCount, userTempCount, windowsCacheCount, activeXCount,
            // deviceDriverCount and genericErrorCount as caps.
            registryErrorCount = CountRegistryErrors();
            // A failure inside any of the three counts sets all three out values to 0.
            CountFileErrors(out int systemTemp, out int userTemp, out int windowsCache);
            fileErrorCount = systemTemp + userTemp + windowsCache;
            
            // Must come after CountFileErrors: it reads fileCountsTable, which the count methods
            // load, not dtFileTotals.
            CountFileErrorTotals(out activeXCount, out deviceDriverCount, out genericErrorCount, out errorCountTotal);
            
            // Columns must exist before the worker calls NewRow, and their names must match the
            // DataPropertyName of each grid column.
            resultsTable.Columns.Add("RowIndex", typeof(int));
            resultsTable.Columns.Add("compIndex", typeof(int));
            resultsTable.Columns.Add("compIssueType", typeof(Image));
            resultsTable.Columns.Add("compIssue", typeof(String));
            resultsTable.Columns.Add("compIssueInfo", typeof(String));
            resultsTable.Columns.Add("compFixLnk", typeof(String));
            resultsTable.Columns.Add("compFixStr", typeof(String));
            
            loadWorker.RunWorkerAsync();
            Thread.Sleep(100);
            bool busy;
            // Blocks LoadResults while calling DoEvents every 50 ms, so the window keeps painting
            // and handling input until IsBusy turns false.
            do
            {
                Application.DoEvents();
                Thread.Sleep(50);
                busy = loadWorker.IsBusy;
            } while (busy);

            // Binding only after the fill means the grid never sees rows added from the worker
            // thread.
            resultsGrid.DataSource = resultsTable;
        }
        finally
        {
            Cursor = Cursors.Default;
        }
    }

    #region NUMBER
    private int CountRegistryErrors()
    {
        // With no registry errors file the cap is 0, so the worker adds no tree rows.
        var fileMissing = System.IO.File.Exists(Mutual.XmlRegistryErrorsPath) == false; // file doesn't exist
        if (fileMissing)
            return 0;
        try
        {
            // Any failure, such as no rows or a missing column, is logged and the cap becomes 0.
            DataSet dataSet = Mutual.DecryptFile(Mutual.XmlRegistryErrorsPath);
            var dtReg = dataSet.Tables[0];
            // The registry count column, which CleanerPanel.ExportRegistryErrors writes to the first row.
            var column = dtReg.Rows[0][StringTable.Get(-1082053125)];
            // Also stores the value in registryErrorCount; the caller assigns the same value again.
            return registryErrorCount = Convert.ToInt32(column);
        }
        catch (Exception ex)
        {
            Logger.WriteErrorLog(ex.StackTrace);
        }
        return 0;
    }

    /// <summary>
    /// Each helper decrypts the file again and replaces fileCountsTable. If CountWindowsCacheFiles
    /// rethrows, the out values become 0, but systemTempCount and userTempCount keep what the
    /// earlier helpers stored, and the worker reads those fields.
    /// </summary>
    private void CountFileErrors(out int systemTemp, out int userTemp, out int windowsCache)
    {
        var fileExists = System.IO.File.Exists(Mutual.XmlFileErrorsPath);
        if (fileExists)
        {
            try
            {
                systemTemp = CountSystemTempFiles();
                userTemp = CountUserTempFiles();
                windowsCache = CountWindowsCacheFiles();
                return;
            }
            catch (Exception ex)
            {
                Logger.WriteErrorLog(ex.StackTrace);
            }
        }

        systemTemp = 0;
        userTemp = 0;
        windowsCache = 0;
    }

    /// <summary>
    /// The DecryptFile call sits outside the try, so its exception leaves LoadResults before the
    /// worker starts. If fileCountsTable is still null, the read throws inside the try, and all
    /// four outputs become 0.
    /// </summary>
    private void CountFileErrorTotals(out int activeX, out int deviceDriver, out int genericError, out int total)
    {
        var fileExists = System.IO.File.Exists(Mutual.XmlFileErrorsPath);
        if (fileExists)
        {
            using (var dataSet = Mutual.DecryptFile(Mutual.XmlFileErrorsPath))
                dtFileTotals = dataSet.Tables[0];

            try
            {
                // Sum of the three group caps; for example 4 + 2 + 1 gives total = 7.
                activeX = Convert.ToInt32(fileCountsTable.Rows[0]["ntdb"]);
                deviceDriver = Convert.ToInt32(fileCountsTable.Rows[0]["hj"]);
                genericError = Convert.ToInt32(fileCountsTable.Rows[0]["tp"]);
                total = activeX + deviceDriver + genericError;
                return;
            }
            catch (Exception ex)
            {
                Logger.WriteErrorLog(ex.StackTrace);
            }
        }
        activeX = 0;
        deviceDriver = 0;
        genericError = 0;
        total = 0;
    }

    /// <summary>
    /// On failure it returns 0 and leaves systemTempCount as it was.
    /// </summary>
    private int CountSystemTempFiles()
    {
        var count = 0;
        try
        {
            DataSet dataSet;
            using (dataSet = Mutual.DecryptFile(Mutual.XmlFileErrorsPath))
                fileCountsTable = dataSet.Tables[0];
            var column = fileCountsTable.Rows[0]["SystemTempFilesCount"];
            // Sets both the return value and the cap field that the worker reads.
            count = systemTempCount = Convert.ToInt32(column);
        }
        catch (Exception ex)
        {
            Logger.WriteErrorLog(ex.StackTrace);
        }
        return count;
    }

    private int CountUserTempFiles()
    {
        var count = 0;
        try
        {
            DataSet dataSet;
            using (dataSet = Mutual.DecryptFile(Mutual.XmlFileErrorsPath))
                fileCountsTable = dataSet.Tables[0];
            var column = fileCountsTable.Rows[0]["UserTempFilesCount"];
            var column2 = fileCountsTable.Rows[0]["InternetCacheFilesCount"];
            // User temp and internet cache counts are added into one cap, userTempCount; for
            // example 10 + 5 gives 15.
            count = userTempCount = Convert.ToInt32(column) + Convert.ToInt32(column2);
        }
        catch (Exception ex)
        {
            Logger.WriteErrorLog(ex.StackTrace);
        }
        return count;
    }

    /// <summary>
    /// Unlike the other two helpers, it rethrows after printing, so CountFileErrors catches the
    /// error and zeroes all three results.
    /// </summary>
    private int CountWindowsCacheFiles()
    {
        try
        {
            DataSet result;
            using (result = Mutual.DecryptFile(Mutual.XmlFileErrorsPath))
                fileCountsTable = result.Tables[0];
            var column = fileCountsTable.Rows[0]["WinSxSCount"];
            var column2 = fileCountsTable.Rows[0]["WinSxsBackupCount"];
            var column3 = fileCountsTable.Rows[0]["WindowsInstallerPatchCacheCount"];
            var column4 = fileCountsTable.Rows[0]["WindowsUpdateCacheCount"];
            // Four saved counts form one cap; for example 1 + 2 + 3 + 4 gives windowsCacheCount =
            // 10.
            windowsCacheCount = Convert.ToInt32(column) + Convert.ToInt32(column2) + Convert.ToInt32(column3) + Convert.ToInt32(column4);
            return windowsCacheCount;
        }
        catch (Exception ex)
        {
            Console.WriteLine(ex);
            throw;
        }
    }
    #endregion
    #region PRIVATE FUNCTIONS

    public DrvoUzor GetTree()
    {
        return registryTree;
    }

    private void SetTree(DrvoUzor tree)
    {
        registryTree = tree;
    }
    
    #region RESULT SHOW
    /// <summary>
    /// Runs on the worker thread and fills only resultsTable; the grid is bound to it after the
    /// worker finishes, so no control may be touched here. Rows from the registry tree, then
    /// fileErrorsTable, then cookieErrorsTable share one budget of 500.
    /// </summary>
    private void OnLoadWorkerDoWork(object sender, DoWorkEventArgs e)
    {
        // index counts tree rows, index2 holds the rows counted in fileErrorsTable, and i is the
        // group position written to compIndex.
        int index = 0, index2 = 0, i;
        resultsTable.Rows.Clear(); // to prevent dataGridView query results duplication
        // With no tree, index stays 0 and the file and cookie rows get the whole budget.
        if (registryTree != null)
        {
            var treeRowCount = 0;
            i = 0;
            while (i < registryTree.Nodes.Count)
            {
                // Assumes every top-level node is set; a null node makes the foreach throw.
                BadRegKey sectionNode = registryTree.Nodes[i];
                // index rises before the cap check, so the row that trips the cap is counted but
                // not added. With registryErrorCount = 2 and a first group of three keys, rows 1
                // and 2 are added, and the third makes index 3 and breaks out.
                foreach (BadRegKey entry in sectionNode.Nodes)
                {
                    treeRowCount++;
                    index++;
                    // index counts every tree row across all groups and treeRowCount counts the
                    // same rows, so both stop the fill at whichever comes first: 500 rows or the
                    // saved registry count in registryErrorCount. With registryErrorCount = 0 no
                    // tree row is added.
                    if (index > 500 || treeRowCount > registryErrorCount)
                        break;
                    var dataRow = resultsTable.NewRow();
                    dataRow["RowIndex"] = index;
                    // compIndex holds the group position; the grid column showing it is hidden.
                    dataRow["compIndex"] = i;
                    dataRow["compIssue"] = entry.Problem;
                    dataRow["compIssueType"] = MediaResources.IssueTypeIcon();
                    // The non-greedy pattern removes each angle-bracket tag separately, so
                    // "<b>Keys</b>" becomes "Keys".
                    dataRow["compIssueInfo"] = Regex.Replace(StringResources.RegistryKeysCategory(), "<.*?>", "");
                    // Location is shown as the base key and subkey joined by " - ".
                    dataRow["compFixLnk"] = String.Format("{0} - {1}", entry.baseRegKey, entry.subRegKey);
                    dataRow["compFixStr"] = entry.Data;
                    resultsTable.Rows.Add(dataRow);
                }
                
                // Because index already counts the row that tripped the inner cap, this check ends
                // the outer loop too. With cap 2, one key in group 0 and five in group 1, two rows
                // are added in total.
                if (index > 500 || index > registryErrorCount)
                    break;
                i++;
            }
        }

        if (fileErrorsTable != null)
        {
            int index4 = 0, index5 = 0, index6 = 0;
            foreach (DataRow fileRow in fileErrorsTable.Rows)
            {
                // index2 sums the rows counted so far in this table and is read again by the
                // cookieErrorsTable loop, so the cookieErrorsTable budget is index plus whatever
                // fileErrorsTable used.
                index2 = index4 + index5 + index6;
                // The budget counts only rows that matched a group. A key outside every listed
                // group raises no counter, so its rows are added without counting toward 500, and
                // they get an empty issue info.
                var num = index + index2;
                if (num > 500)
                    break;
                object key = null;
                var dataRow = resultsTable.NewRow();
                // File and cookie rows all share RowIndex = index, the tree row count. Their
                // compIndex, compIssue and compFixStr stay DBNull.
                dataRow["RowIndex"] = index;
                dataRow["compIssueType"] = MediaResources.IssueTypeIcon();
                // A missing column throws, which ends the fill and reaches OnLoadWorkerCompleted
                // as e.Error; rows added before that stay.
                key = fileRow[StringTable.Get(-1082045481)];
                dataRow["compIssueInfo"] = GetIssueDescription(key);
                // The location column is read by a different name in each of the two tables.
                dataRow["compFixLnk"] = fileRow[StringTable.Get(-1082045500)];
                // Each issue group is capped by its saved count: the counter grows while it is
                // still at or below the cap, and the row is skipped once the counter passes it.
                // With systemTempCount = 2, the first three MissingSharedDLLs rows are kept and
                // later ones are dropped.
                if (key.Equals("MissingSharedDLLs") && index4 <= systemTempCount)
                    index4++;
                if ((key.Equals("InvalidFileExtension") || key.Equals("InvalidFileProgId")) && index5 <= userTempCount)
                    index5++;
                if ((key.Equals("InvalidSoftwareApplication") || key.Equals("InvalidWindowsService") || key.Equals("InvalidStartupProgram") || key.Equals("InvalidUninstallProgram")) && index6 <= windowsCacheCount)
                    index6++;
                if (key.Equals("MissingSharedDLLs") && index4 > systemTempCount)
                    continue;
                if ((key.Equals("InvalidFileExtension") || key.Equals("InvalidFileProgId")) && index5 > userTempCount)
                    continue;
                if ((key.Equals("InvalidSoftwareApplication") || key.Equals("InvalidWindowsService") || key.Equals("InvalidStartupProgram") || key.Equals("InvalidUninstallProgram")) && index6 > windowsCacheCount)
                    continue;
                resultsTable.Rows.Add(dataRow);
            }
        }

        if (cookieErrorsTable != null)
        {
            int index4 = 0, index5 = 0, index6 = 0;
            foreach (DataRow cookieRow in cookieErrorsTable.Rows)
            {
                // index2 is the sum taken at the start of the last file row visited, so that row's
                // own increment is not in it; with counters ending at 3 after a final counted row,
                // index2 is 2.
                int num2 = index4 + index5 + index6;
                var num = index + index2 + num2;
                if (num > 500)
                    break;
                object key = null;
                var dataRow = resultsTable.NewRow();
                dataRow["RowIndex"] = index;
                dataRow["compIssueType"] = MediaResources.IssueTypeIcon();
                key = cookieRow[StringTable.Get(-1082045481)];
                dataRow["compIssueInfo"] = GetIssueDescription(key);
                dataRow["compFixLnk"] = cookieRow[StringTable.Get(-1082045682)];
                // Same per-group capping as for fileErrorsTable, using activeXCount,
                // deviceDriverCount and genericErrorCount from CountFileErrorTotals; when those
                // read as 0, one row of each group still gets through.
                if (key.Equals("InvalidActiveXControl") && index4 <= activeXCount)
                    index4++;
                if (key.Equals("InvalidDeviceDriver") && index5 <= deviceDriverCount)
                    index5++;
                if (key.Equals("GenericError") && index6 <= genericErrorCount)
                    index6++;
                if (key.Equals("InvalidActiveXControl") && index4 > activeXCount)
                    continue;
                if (key.Equals("InvalidDeviceDriver") && index5 > deviceDriverCount)
                    continue;
                if (key.Equals("GenericError") && index6 > genericErrorCount)
                    continue;
                resultsTable.Rows.Add(dataRow);
            }
        }
    }

    /// <summary>
    /// A fill that failed part way keeps the rows it added; its error is shown before they are.
    /// </summary>
    private void OnLoadWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
    {
        // e.Error is set when DoWork throws.
        if (e.Error != null)
            using (var dialog = new InfoDialog(e.Error.Message, GetMainForm(), false))
                dialog.ShowDialog();
    }
    #endregion

    /// <summary>
    /// Keys are compared with object.Equals against string literals, so only a string key with
    /// exact spelling and case matches; any other value, DBNull included, gives an empty string.
    /// </summary>
    private object GetIssueDescription(object obj)
    {
        if (obj.Equals("MissingSharedDLLs"))
            return Regex.Replace(StringResources.SharedDllsCategory(), "<.*?>", "");
        if (obj.Equals("InvalidFileExtension") || obj.Equals("InvalidFileProgId"))
            return Regex.Replace(StringResources.FileExtensionsCategory(), "<.*?>", "");
        if (obj.Equals("InvalidSoftwareApplication") || obj.Equals("InvalidWindowsService") || obj.Equals("InvalidStartupProgram") || obj.Equals("InvalidUninstallProgram"))
            return Regex.Replace(StringResources.ProgramEntriesCategory(), "<.*?>", "");
        if (obj.Equals("InvalidActiveXControl"))
            return Regex.Replace(string.Format(StringTable.Get(-1082043264), StringResources.ResourceText151(), StringResources.ResourceText142()), "<.*?>", "");
        if (obj.Equals("InvalidDeviceDriver"))
            return Regex.Replace(string.Format(StringTable.Get(-1082043264), StringResources.ResourceText149(), StringResources.ResourceText142()), "<.*?>", "");
        if (obj.Equals("GenericError"))
            return Regex.Replace(string.Format(StringTable.Get(-1082043264), string.Format(StringTable.Get(-1082047204), StringResources.ResourceText243(), StringResources.ResourceText157()), StringResources.ResourceText142()), "<.*?>", "");
        return string.Empty;
    }

    #endregion
    
    #region CLEAR DATATABLE
    private void OnCloseClick(object sender, EventArgs e)
    {
        CloseResults();
    }

    public void CloseResults()
    {
        // Commits any pending cell edit before the bound table is released.
        resultsGrid.EndEdit();

        // Nothing loaded yet means nothing to release, and the panel is left visible; so does a
        // table that the load worker is still filling.
        if (resultsTable == null || loadWorker.IsBusy) return;
        Visible = false;
        // The field and the grid's DataSource still refer to this disposed table; the next
        // LoadResults assigns a new one.
        resultsTable.Clear(); // only rows in the result DT are erased, not columns, that's why results duplication could happen
        resultsTable.Dispose();
        // Forces a full collection and waits for finalizers on the UI thread before returning.
        GC.Collect();
        GC.WaitForPendingFinalizers();
    }
    #endregion

    #region SAVE RESULTS
    private void OnExportClick(object sender, EventArgs e)
    {
        // Cancelling the dialog writes nothing.
        if (saveFileDialog.ShowDialog() != DialogResult.OK) return;
        try
        {
            // init write into a file
            using (var writer = new StreamWriter(saveFileDialog.FileName))
            {
                // AllowUserToAddRows is false, so the grid has no placeholder row and every
                // counted row is data.
                var rowCount = resultsGrid.Rows.Count;
                var index = 0;
                while (index < rowCount)
                {
                    // Cells 4, 5 and 6 are issue info, fix link and fix string, by their order in
                    // the column range. A null cell value throws, and the catch below ends the
                    // export with a partly written file and shows the error.
                    string issueInfo = resultsGrid.Rows[index].Cells[4].Value.ToString();
                    string fixLink = resultsGrid.Rows[index].Cells[5].Value.ToString();
                    // For file and cookie rows this cell holds DBNull, whose ToString gives an
                    // empty string, so no Value line is written for them.
                    string fixString = resultsGrid.Rows[index].Cells[6].Value.ToString();
                    string valueLine;
                    if (!string.IsNullOrEmpty(fixString))
                        valueLine = Environment.NewLine + "Value: " + fixString;
                    else
                        valueLine = string.Empty;
                    // WriteLine adds a line break after the record. With no value, the output is
                    // "Problem: a", "Location: b", then a blank line. With a value, the blank line
                    // falls between Location and "Value: c" instead.
                    writer.WriteLine("Problem: " + issueInfo + Environment.NewLine + "Location: " + fixLink + Environment.NewLine +
                                  valueLine); // write file
                    index++;
                }
            }
            //end write into a file
        }
        catch (Exception ex)
        {
            Logger.WriteErrorLog(ex.StackTrace);
            using (var dialog = new InfoDialog(ex.Message, GetMainForm(), false))
                dialog.ShowDialog();
        }
    }
    #endregion
    #endregion
    #endregion

    /// <summary>
    /// components holds the palette. The grid, buttons, label and check box are child controls, and
    /// base.Dispose releases them.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
            components.Dispose();
        base.Dispose(disposing);
    }

    /// <summary>
    /// Designer layout code; the constructor sets several texts, fonts and dialog values again
    /// after this runs.
    /// </summary>
    private void InitializeComponent()
    {
        components = new Container();
        var alternatingCellStyle = new DataGridViewCellStyle();
        resultsGrid = new KryptonDataGridView();
        rowIndexColumn = new DataGridViewTextBoxColumn();
        compIndexColumn = new DataGridViewTextBoxColumn();
        issueTypeColumn = new DataGridViewImageColumn();
        issueColumn = new DataGridViewTextBoxColumn();
        issueInfoColumn = new DataGridViewTextBoxColumn();
        fixLinkColumn = new DataGridViewTextBoxColumn();
        fixStringColumn = new DataGridViewTextBoxColumn();
        palette = new KryptonPalette(components);
        selectAllCheckBox = new KryptonCheckBox();
        saveFileDialog = new SaveFileDialog();
        titleLabel = new KryptonLabel();
        loadWorker = new BackgroundWorker();
        closeButton = new ImageButton();
        exportButton = new ImageButton();
        ((ISupportInitialize)(resultsGrid)).BeginInit();
        SuspendLayout();
        // 
        // resultsGrid
        // 
        resultsGrid.AllowUserToAddRows = false;
        resultsGrid.AllowUserToDeleteRows = false;
        resultsGrid.AllowUserToOrderColumns = true;
        resultsGrid.AllowUserToResizeRows = false;
        alternatingCellStyle.BackColor = Color.FromArgb(220, 232, 246);
        resultsGrid.AlternatingRowsDefaultCellStyle = alternatingCellStyle;
        resultsGrid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
        resultsGrid.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCells;
        resultsGrid.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
        resultsGrid.Columns.AddRange(new DataGridViewColumn[] {
            rowIndexColumn,
            compIndexColumn,
            issueTypeColumn,
            issueColumn,
            issueInfoColumn,
            fixLinkColumn,
            fixStringColumn});
        resultsGrid.Location = new Point(0, 47);
        resultsGrid.MultiSelect = false;
        resultsGrid.Name = StringTable.Get(-1082001295);
        resultsGrid.Palette = palette;
        resultsGrid.PaletteMode = PaletteMode.Custom;
        resultsGrid.RowHeadersVisible = false;
        resultsGrid.RowTemplate.DefaultCellStyle.SelectionBackColor = Color.Transparent;
        resultsGrid.RowTemplate.DefaultCellStyle.SelectionForeColor = Color.Navy;
        resultsGrid.Size = new Size(630, 330);
        resultsGrid.TabIndex = 0;
        // 
        // rowIndexColumn
        // 
        rowIndexColumn.DataPropertyName = "RowIndex";
        rowIndexColumn.HeaderText = StringTable.Get(-1082001407);
        rowIndexColumn.Name = StringTable.Get(-1082001393);
        rowIndexColumn.Visible = false;
        rowIndexColumn.Width = 35;
        // 
        // compIndexColumn
        // 
        compIndexColumn.DataPropertyName = "compIndex";
        compIndexColumn.HeaderText = StringResources.SectionIndexColumnHeader();
        compIndexColumn.Name = StringTable.Get(-1082001384);
        compIndexColumn.Visible = false;
        compIndexColumn.Width = 46;
        // 
        // issueTypeColumn
        // 
        issueTypeColumn.DataPropertyName = "compIssueType";
        issueTypeColumn.FillWeight = 50F;
        issueTypeColumn.HeaderText = string.Empty;
        issueTypeColumn.Name = StringTable.Get(-1082001366);
        issueTypeColumn.Width = 7;
        // 
        // issueColumn
        // 
        issueColumn.DataPropertyName = "compIssue";
        issueColumn.FillWeight = 50F;
        issueColumn.HeaderText = StringResources.IssueColumnHeader();
        issueColumn.Name = StringTable.Get(-1082001355);
        issueColumn.Visible = false;
        issueColumn.Width = 62;
        // 
        // issueInfoColumn
        // 
        issueInfoColumn.DataPropertyName = "compIssueInfo";
        issueInfoColumn.HeaderText = StringTable.Get(-1082000439);
        issueInfoColumn.MinimumWidth = 120;
        issueInfoColumn.Name = StringTable.Get(-1082000421);
        issueInfoColumn.ReadOnly = true;
        issueInfoColumn.Resizable = DataGridViewTriState.True;
        issueInfoColumn.Width = 120;
        // 
        // fixLinkColumn
        // 
        fixLinkColumn.DataPropertyName = "compFixLnk";
        fixLinkColumn.HeaderText = StringTable.Get(-1082000402);
        fixLinkColumn.MinimumWidth = 500;
        fixLinkColumn.Name = StringTable.Get(-1082000388);
        fixLinkColumn.ReadOnly = true;
        fixLinkColumn.Width = 500;
        // 
        // fixStringColumn
        // 
        fixStringColumn.DataPropertyName = "compFixStr";
        fixStringColumn.HeaderText = StringResources.FixStringColumnHeader();
        fixStringColumn.Name = StringTable.Get(-1082000499);
        fixStringColumn.ReadOnly = true;
        fixStringColumn.Width = 60;
        // 
        // palette
        // 
        palette.BasePaletteMode = PaletteMode.ProfessionalSystem;
        palette.BaseRenderMode = RendererMode.Professional;
        palette.Images.CheckBox.CheckedDisabled = MediaResources.CheckBoxCheckedDisabledImage();
        palette.Images.CheckBox.CheckedNormal = MediaResources.CheckBoxCheckedImage();
        palette.Images.CheckBox.CheckedPressed = MediaResources.CheckBoxCheckedImage();
        palette.Images.CheckBox.CheckedTracking = MediaResources.CheckBoxCheckedImage();
        palette.Images.CheckBox.UncheckedDisabled = MediaResources.CheckBoxUncheckedImage();
        palette.Images.CheckBox.UncheckedNormal = MediaResources.ResultsCheckBoxUncheckedImage();
        palette.Images.CheckBox.UncheckedPressed = MediaResources.ResultsCheckBoxUncheckedImage();
        palette.Images.CheckBox.UncheckedTracking = MediaResources.ResultsCheckBoxUncheckedImage();
        // 
        // selectAllCheckBox
        // 
        selectAllCheckBox.Images.CheckedNormal = MediaResources.CheckBoxCheckedImage();
        selectAllCheckBox.Images.CheckedPressed = MediaResources.CheckBoxCheckedImage();
        selectAllCheckBox.Images.CheckedTracking = MediaResources.CheckBoxCheckedImage();
        selectAllCheckBox.Images.UncheckedNormal = MediaResources.ResultsCheckBoxUncheckedImage();
        selectAllCheckBox.Images.UncheckedPressed = MediaResources.ResultsCheckBoxUncheckedImage();
        selectAllCheckBox.Images.UncheckedTracking = MediaResources.ResultsCheckBoxUncheckedImage();
        selectAllCheckBox.LabelStyle = LabelStyle.NormalControl;
        selectAllCheckBox.Location = new Point(28, 392);
        selectAllCheckBox.Name = StringTable.Get(-1082000481);
        selectAllCheckBox.Size = new Size(82, 19);
        selectAllCheckBox.StateCommon.ShortText.Color1 = Color.Black;
        selectAllCheckBox.StateCommon.ShortText.Font = new Font(StringTable.Get(-1082042934), 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(238)));
        selectAllCheckBox.TabIndex = 15;
        selectAllCheckBox.Text = StringResources.ResourceText415();
        selectAllCheckBox.Values.Text = StringResources.ResourceText415();
        // 
        // saveFileDialog
        // 
        saveFileDialog.DefaultExt = StringTable.Get(-1082000468);
        saveFileDialog.FileName = StringTable.Get(-1082001198);
        // The filter is a hidden string; under the StringTable stand-in it is an id's text, which
        // is no valid filter, and the dialog keeps its default.
        try { saveFileDialog.Filter = StringTable.Get(-1082000454); } catch (ArgumentException) { }
        saveFileDialog.Title = StringResources.ExportDialogTitle();
        // 
        // titleLabel
        // 
        titleLabel.Location = new Point(-2, 3);
        titleLabel.Name = StringTable.Get(-1082059623);
        titleLabel.Size = new Size(215, 32);
        titleLabel.StateCommon.ShortText.Color1 = Color.Black;
        titleLabel.StateCommon.ShortText.Font = new Font(StringTable.Get(-1082033967), 15F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(238)));
        titleLabel.TabIndex = 50;
        titleLabel.Values.Text = StringResources.ResultsTitle();
        // 
        // loadWorker
        // 
        loadWorker.DoWork += new DoWorkEventHandler(OnLoadWorkerDoWork);
        loadWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(OnLoadWorkerCompleted);
        // 
        // closeButton
        // 
        closeButton.BackColor = Color.Transparent;
        closeButton.Font = new Font(StringTable.Get(-1082033967), 10F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(238)));
        closeButton.BoldText = false;
        closeButton.Location = new Point(480, 392);
        closeButton.Name = StringTable.Get(-1082000556);
        closeButton.RoundedFont = false;
        closeButton.Size = new Size(136, 31);
        closeButton.TabIndex = 52;
        closeButton.TextColor = Color.White;
        closeButton.Click += new EventHandler(OnCloseClick);
        // 
        // exportButton
        // 
        exportButton.BackColor = Color.Transparent;
        exportButton.Font = new Font(StringTable.Get(-1082033967), 10F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(238)));
        exportButton.BoldText = false;
        exportButton.Location = new Point(337, 392);
        exportButton.Name = StringTable.Get(-1082000538);
        exportButton.RoundedFont = false;
        exportButton.Size = new Size(136, 31);
        exportButton.TabIndex = 51;
        exportButton.TextColor = Color.White;
        exportButton.Click += new EventHandler(OnExportClick);
        // 
        // ResultsView
        // 
        AutoScaleDimensions = new SizeF(6F, 13F);
        AutoScaleMode = AutoScaleMode.Font;
        BackColor = Color.White;
        BackgroundImageLayout = ImageLayout.Stretch;
        Controls.Add(closeButton);
        Controls.Add(exportButton);
        Controls.Add(titleLabel);
        Controls.Add(selectAllCheckBox);
        Controls.Add(resultsGrid);
        DoubleBuffered = true;
        Name = StringTable.Get(-1082000527);
        Size = new Size(630, 440);
        ((ISupportInitialize)(resultsGrid)).EndInit();
        ResumeLayout(false);
        PerformLayout();
    }

    private delegate void ProgressCallback(int value);
}
