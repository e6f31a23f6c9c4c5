/*
 * Shows the system's restore points in a checkable list and lets the user create a new point,
 * remove checked points (or, on XP, reset them) and switch system protection on or off for the
 * system drive. The host form is supplied through SetHost and is used for dialogs, overlays,
 * navigation and title-bar handling, so it must be set before any event fires. Creation runs on
 * restoreWorker. The click handler stores the description in comment and disables the controls,
 * DoWork creates the point and waits for the enumeration to grow, and RunWorkerCompleted
 * re-enables the controls and reloads the list. Protection state is read from the registry by
 * IsSystemRestoreEnabled and changed through the WMI SystemRestore class by SwitchOSProtection.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Management;
using System.Threading;
using System.Windows.Forms;
using BrightIdeasSoftware;
using ComponentFactory.Krypton.Toolkit;
using RALNEZO;
using Microsoft.Win32;
using Setup;
using Reviver = Setup.Reviver;
using RestorePoint = RALNEZO.SystemRestore.RestorePoint;
using Size = System.Drawing.Size;

public sealed class SystemRestoreControl : UserControl
{
    /// <summary>
    /// Both dialog fields are reassigned on each use, so only the most recent instance is kept.
    /// </summary>
    private InfoDialog infoDialog;
    private ConfirmDialog confirmDialog;
    /// <summary>
    /// Snapshot of restore points taken at the start of DoWork; its count is the baseline the
    /// polling loop compares against to detect the new point.
    /// </summary>
    private List<RestorePoint> restorePoints;
    /// <summary>
    /// Description for the point being created. It is written on the UI thread before
    /// RunWorkerAsync and read by DoWork, so it must not change while the worker runs.
    /// </summary>
    private string comment;
    public KryptonLabel footerLabel;
    private PictureBox info;
    public Label titleLabel;
    private AccentButton removeSelectedButton;
    private LinkButton thirdTabButton;
    private LinkButton homeTabButton;
    private LinkButton createPointButton;
    private KryptonLabel headingLabel;
    /// <summary>
    /// Rows are RestorePoint objects; the two columns read CreationTime and Description from each
    /// row.
    /// </summary>
    public ObjectListView restorePointList;
    private OLVColumn restorePointDateColumn;
    private OLVColumn restorePointDescriptionColumn;
    private ImageList imageList;
    private KryptonWrapLabel introLabel;
    private AccentButton createNowButton;
    private KryptonTextBox commentTextBox;
    private KryptonWrapLabel commentLabel;
    public BackgroundWorker restoreWorker;
    private KryptonWrapLabel frequencyLabel;
    private KryptonCheckBox protectionCheckBox;
    private KryptonWrapLabel protectionLabel;
    public Label captionLabel;
    public KryptonLinkLabel helpLinkLabel;
    private IContainer components = null;

    /// <summary>
    /// Builds the designer controls, then replaces their designer text with localized strings and
    /// applies theme and platform settings. InitializeComponent must run first, because every line
    /// below uses controls it creates.
    /// </summary>
    public SystemRestoreControl()
    {
        InitializeComponent();

        // The icons are registered under the two ImageKeys, so list rows can refer to them by key
        // through the list's StateImageList.
        imageList.Images.Add(ImageKeys.UserAccount, MediaResources.RestorePointUserIcon());
        imageList.Images.Add(ImageKeys.Computer, MediaResources.RestorePointComputerIcon());
        headingLabel.ForeColor = Color.FromArgb(130, 160, 186);
        introLabel.Text = StringResources.RestorePageDescription();
        createPointButton.Text = StringResources.CreatePointTabText();
        homeTabButton.Text = StringResources.RestoreHomeTabText();
        thirdTabButton.Text = StringResources.RestoreThirdTabText();
        createNowButton.Text = StringResources.CreateRestorePointButtonText();
        frequencyLabel.Text = StringResources.CreatingRestorePointStatus();
        protectionLabel.Text = StringResources.ProtectionSwitchCaption();
        commentLabel.Text = StringResources.NewRestorePointDescriptionCaption();
        commentTextBox.Text = String.Empty;
        removeSelectedButton.Text = StringResources.DeleteSelectedPointsButtonText();
        headingLabel.Text = StringResources.ToolsSectionName();
        restorePointDateColumn.Text = StringResources.RestorePointDateColumnHeader();
        restorePointDescriptionColumn.Text = StringResources.RestorePointDescriptionColumnHeader();
        footerLabel.Text = StringResources.ResourceText355();
        helpLinkLabel.Text = StringResources.HelpLinkText();

        // Only the listed cultures get a bold 8-point Verdana on one or both tab buttons. For
        // example, "es" changes both buttons, "fr" changes only the third, and any culture not
        // listed keeps the designer font.
        switch (Mutual.MyCultureInfo())
        {
            case "en":
            case "en-AU":
            case "en-GB":
            case "de":
                homeTabButton.Font = new Font("Verdana", 8, FontStyle.Bold, GraphicsUnit.Point, 204);
                break;
            case "es":
                homeTabButton.Font = new Font("Verdana", 8, FontStyle.Bold, GraphicsUnit.Point, 204);
                thirdTabButton.Font = new Font("Verdana", 8, FontStyle.Bold, GraphicsUnit.Point, 204);
                break;
            case "fr":
            case "it":
            case "pt-PT":
                thirdTabButton.Font = new Font("Verdana", 8, FontStyle.Bold, GraphicsUnit.Point, 204);
                break;
        }

        // On XP the list shows no checkboxes and the remove button becomes a reset button.
        // RemoveSelectedButton_Click then skips the empty-selection check and resets instead of
        // removing checked rows.
        if (Mutual.IsXp)
        {
            restorePointList.CheckBoxes = false;
            removeSelectedButton.Text = StringResources.ResetRestorePointsButtonText();
        }

        InitializeListview();
    }

    /// <summary>
    /// Runs the parameterless constructor first, then adds the eleven passed labels to this
    /// control. A WinForms control has one parent, so adding them takes them out of any parent they
    /// had.
    /// </summary>
    public SystemRestoreControl(KryptonWrapLabel browserDefaultLabel, KryptonWrapLabel defaultBrowserActionsLabel, KryptonWrapLabel privateWebLabel, KryptonWrapLabel mediaPlayerLabel, KryptonWrapLabel mediaPlayerActionsLabel, KryptonWrapLabel tempFilesLabel, KryptonWrapLabel recentItemsHistoryLabel, KryptonWrapLabel autoRunLabel, KryptonWrapLabel fileTypesLabel, KryptonWrapLabel unusedShortcutsLabel, KryptonWrapLabel compressedFolderLabel)
        : this()
    {
        Controls.Add(browserDefaultLabel);
        Controls.Add(defaultBrowserActionsLabel);
        Controls.Add(privateWebLabel);
        Controls.Add(mediaPlayerLabel);
        Controls.Add(mediaPlayerActionsLabel);
        Controls.Add(recentItemsHistoryLabel);
        Controls.Add(autoRunLabel);
        Controls.Add(fileTypesLabel);
        Controls.Add(unusedShortcutsLabel);
        Controls.Add(compressedFolderLabel);
        Controls.Add(tempFilesLabel);
    }
    #region Initialization
    /// <summary>
    /// A fresh HeaderFormatStyle is assigned before its Hot and Pressed colors are set, because the
    /// two lines after it read the style back through the list's property.
    /// </summary>
    private void InitializeListview()
    {
        restorePointList.Font = ThemeData.Theme.ListFont;
        restorePointList.ForeColor = ThemeData.Theme.ListForeColor;

        var headerFormat = new HeaderFormatStyle();
        restorePointList.HeaderFormatStyle = headerFormat;
        restorePointList.HeaderFormatStyle.Hot.BackColor = ThemeData.Theme.HeaderHotBackColor;
        restorePointList.HeaderFormatStyle.Pressed.BackColor = ThemeData.Theme.HeaderPressedBackColor;
    }
    #endregion
    #region deleteButton
    /// <summary>
    /// Used when the product is not licensed. After the empty-selection check it shows the
    /// point-count dialog and then, depending on the choice, a renewal dialog or the buy link
    /// followed by that dialog; no restore point is removed here. The overlay shown on the host
    /// stays up until one of the branches or the final call hides it.
    /// </summary>
    private void Delete()
    {
        int checkedItemsCount;

        if (restorePointList == null) return;

        if (restorePointList.CheckedItems.Count == 0)
        {
            var text = StringResources.NoRestorePointSelectedMessage();
            infoDialog = new InfoDialog(text, FormRef, false);
            infoDialog.ShowDialog();
            return;
        }

        checkedItemsCount = restorePointList.CheckedItems.Count;
        // The dialog receives the number of checked points (for example 3 when three rows are
        // checked) and the host's renewal flag.
        var deleteForm = new CreatePointDialog(checkedItemsCount, String.Empty, FormRef.Config.NeedsRenewal, false, false, true, null);
        FormRef.ShowOverlay();
        deleteForm.ShowDialog(FormRef);
        RenewalDialog novForm;
        CreatePointDialog.CreatePointChoice fRes;
        // Ok and YesCpp lead straight to the renewal dialog, YesBuy opens the buy link first, and
        // No only hides the overlay. Any other value throws before the final HideOverlay.
        switch (fRes = deleteForm.GetChoice())
        {
            case CreatePointDialog.CreatePointChoice.Ok:
            case CreatePointDialog.CreatePointChoice.YesCpp:
                novForm = new RenewalDialog(FormRef.Config.NeedsRenewal);
                novForm.SetHost(FormRef);
                novForm.ShowDialog(FormRef);
                FormRef.HideOverlay();
                break;
            case CreatePointDialog.CreatePointChoice.YesBuy:
                Reviver.OpenReviverUrl(default(ReviverType), FormRef.Config.Buylink, false, false);
                novForm = new RenewalDialog(FormRef.Config.NeedsRenewal);
                novForm.SetHost(FormRef);
                novForm.ShowDialog(FormRef);
                FormRef.HideOverlay();
                break;
            case CreatePointDialog.CreatePointChoice.No:
                FormRef.HideOverlay();
                break;
            default:
                throw new ArgumentOutOfRangeException();
        }
        FormRef.HideOverlay();
    }
    #endregion
    #region Properties
    /// <summary>
    /// Public entry point for the host to reload the list; it behaves the same as
    /// RefreshRestorePoints.
    /// </summary>
    public void ReloadPoints()
    {
        RefreshRestorePoints();
    }
    /// <summary>
    /// Host form. It stays null until SetHost is called, and every handler below that uses it
    /// assumes it has been set.
    /// </summary>
    private MainForm FormRef { get; set; }
    public void SetHost(MainForm host)
    {
        FormRef = host;
    }
    #endregion
    #region Events
    /// <summary>
    /// Mouse presses and clicks on the control's own surface go to the host, which handles them as
    /// title-bar dragging and window-button clicks.
    /// </summary>
    private void SystemRestoreControl_MouseDown(object sender, MouseEventArgs e)
    {
        FormRef.HandleTitleBarPress(e);
    }
    private void SystemRestoreControl_MouseClick(object sender, MouseEventArgs e)
    {
        FormRef.HandleWindowButtons(e);
    }
    private void HelpLinkLabel_LinkClicked(object sender, EventArgs e)
    {
        // Shows the host's context menu anchored on the help link.
        FormRef.ContextMenu.Show(helpLinkLabel);
    }
    private void CreatePointButton_Click(object sender, EventArgs e)
    {
        FormRef.NavigateToPage(ActionKind.CreateRestorePoint, null, null);
    }
    private void HomeTabButton_Click(object sender, EventArgs e)
    {
        FormRef.NavigateToPage(ActionKind.Home, null, null);
    }
    /// <summary>
    /// Unlicensed users go to Delete, which removes nothing. Licensed users need a checked row
    /// unless on XP, where the list has no checkboxes. Both systems then confirm with a warning
    /// plus a question built from the same format, and an answer of No ends the handler.
    /// </summary>
    private void RemoveSelectedButton_Click(object sender, EventArgs e)
    {
        if (!LicenseState.IsLicensed())
        {
            Delete();
            return;
        }

        if (restorePointList.CheckedItems.Count == 0 && !Mutual.IsXp)
        {
            var text = StringResources.NoRestorePointSelectedMessage();
            infoDialog = new InfoDialog(text, FormRef, false);
            infoDialog.ShowDialog();
        }
        else
        {
            string text;
            if (Mutual.IsXp)
            {
                text = String.Format(
                    MessageFormats.Str_f_p_15,
                    StringResources.ResetRestorePointsWarning(),
                    Environment.NewLine,
                    StringResources.DeleteRestorePointsQuestion());
                confirmDialog = new ConfirmDialog(text, FormRef, true, false);
            }
            else
            {
                text = String.Format(
                    MessageFormats.Str_f_p_15,
                    StringResources.DeleteRestorePointsWarning(),
                    Environment.NewLine,
                    StringResources.DeleteRestorePointsQuestion());
                confirmDialog = new ConfirmDialog(text, FormRef, true, false);
            }

            if (confirmDialog.ShowDialog() == DialogResult.No) return;
            // XP resets by switching protection off (only if it is on), waiting five seconds, then
            // switching it on again. The controls stay disabled until the finally block, even if a
            // call throws.
            if (Mutual.IsXp)
            {
                try
                {
                    Cursor = Cursors.WaitCursor;
                    BlockAllButtons(false);

                    if (IsSystemRestoreEnabled())
                    {
                        SwitchOSProtection(false);
                        Thread.Sleep(5000);
                    }
                    SwitchOSProtection(true);
                }
                finally
                {
                    BlockAllButtons(true);
                    Cursor = Cursors.Default;
                }
            }
            else
            {
                Cursor = Cursors.WaitCursor;
                // Points are removed in the order they are checked; the first failure, or a row
                // that is not a RestorePoint, ends the loop, and the list is refreshed and the
                // cursor restored below.
                for (int i = 0; i < restorePointList.CheckedItems.Count; i++)
                {
                    var item = (OLVListItem)restorePointList.CheckedItems[i];
                    var rPoint = item.RowObject as RestorePoint;
                    if (rPoint == null) break;
                    try
                    {
                        rPoint.Remove();
                    }
                    catch (Exception err)
                    {
                        Logger.WriteErrorLog(err.StackTrace);
                        var message = StringResources.DeleteRestorePointFailedMessage();
                        infoDialog = new InfoDialog(message, FormRef, false);
                        infoDialog.ShowDialog();
                        break;
                    }
                }
            }
            // Reached after the XP reset or the removal loop completes, so the list shows what is
            // actually left on the system.
            RefreshRestorePoints();
            Cursor = Cursors.Default;
        }
    }
    /// <summary>
    /// The checkbox handler is detached while Checked is set from the registry, so loading the page
    /// neither calls SwitchOSProtection nor shows the XP confirmation.
    /// </summary>
    private void SystemRestoreControl_Load(object sender, EventArgs e)
    {
        RefreshRestorePoints();
        frequencyLabel.Visible = true;
        var isOSProtectionOn = IsSystemRestoreEnabled();
        protectionCheckBox.CheckedChanged -= ProtectionCheckBox_CheckedChanged;
        protectionCheckBox.Checked = isOSProtectionOn;
        protectionCheckBox.CheckedChanged += ProtectionCheckBox_CheckedChanged;
        SetRestoreStatus(isOSProtectionOn);
        commentTextBox.Text = String.Empty;
        UpdateControlLocations();
    }
    /// <summary>
    /// Scales every control except the named ones by the factors LabelSetup gives for the current
    /// Size, truncating to whole pixels. For example, with a horizontal factor of 1.5, a control at
    /// X 239 that is 22 wide moves to X 358 and becomes 33 wide. The excluded controls keep their
    /// designer position and size.
    /// </summary>
    private void UpdateControlLocations()
    {
        LabelSetup setup = new LabelSetup(Size, null);
        var relativeX = setup.RelativeX;
        var relativeY = setup.RelativeY;
        foreach (Control control in Controls)
        {
            // Controls are matched by their Name property, not by field name; several fields carry
            // a different Name (footerLabel is "olightLabelX1", helpLinkLabel is "revLinkLabel",
            // captionLabel is "pomocnaLabela", restorePointList is "objLV", headingLabel is
            // "lightLabel3", createNowButton is "doMButton", commentTextBox is "textBox"), so
            // renaming a field does not change this list, but changing a Name does.
            if (control.Name == "olightLabelX1" || control.Name == "lightLabel3" || control.Name == "info" || control.Name == "objLV" || control.Name == "createPointButton" || control.Name == "deleteSelectedButton" || control.Name == "fixSelectedMButton" || control.Name == "doMButton" || control.Name == "textBox" || control.Name == "pomocnaLabela" || control.Name == "revLinkLabel") continue;

            control.Location = new Point((int)(relativeX * control.Location.X), (int)(relativeY * control.Location.Y));
            control.Size = new Size((int)(relativeX * control.Size.Width), (int)(relativeY * control.Size.Height));
        }
    }
    /// <summary>
    /// Switches the status and caption texts and enables the create button only when protection is
    /// on, so a point cannot be started while protection is off.
    /// </summary>
    public void SetRestoreStatus(bool state)
    {
        if (state)
        {
            frequencyLabel.Text = StringResources.ProtectionOnStatus();
            protectionLabel.Text = StringResources.ProtectionOnCaption();
        }
        else
        {
            frequencyLabel.Text = StringResources.ProtectionOffStatus();
            protectionLabel.Text = StringResources.ProtectionOffCaption();
        }
        createNowButton.Enabled = state;
    }
    #endregion
    #region Refresh
    /// <summary>
    /// Clears the list and refills it from a new enumeration. It is called on load, after removal
    /// and after a protection change.
    /// </summary>
    public void RefreshRestorePoints()
    {
        restorePointList.Items.Clear();
        restorePointList.AddObjects(SystemRestore.Enumerate());
    }
    /// <summary>
    /// Returns true only when the registry value read is 0. A missing key, a missing value
    /// (unboxing null throws) or a value that is not an int ends in the catch, which logs and
    /// returns false, so an unreadable state shows as protection off. On 64-bit systems the value
    /// is read through Registry64, on others through Registry.
    /// </summary>
    public bool IsSystemRestoreEnabled()
    {
        int curValue;
        bool returnData;
        try
        {
            if (Mutual.IsXp)
            {
                if (Mutual.Is64BitOS)
                {
                    using (var hklm64 = Registry64.LocalMachine.OpenSubKey(RegKeyC.SysRestorePath, false))
                    {
                        if (hklm64 == null) throw new InvalidOperationException(
                                $"Unable to locate requested key {RegKeyC.SysRestorePath}");

                        // On XP the RpSessionInterval value is read, and 0 is taken to mean
                        // enabled; other systems read DisableSr, where 0 means enabled and 1 disabled.
                        curValue = (int)hklm64.GetValue(RegKeyC.RpSessionInterval, null);
                    }
                    returnData = curValue == 0;
                }
                else
                {
                    using (var hklm = Registry.LocalMachine.OpenSubKey(RegKeyC.SysRestorePath))
                    {
                        if (hklm == null) throw new InvalidOperationException(
                                $"Unable to locate requested key {RegKeyC.SysRestorePath}");

                        curValue = (int)hklm.GetValue(RegKeyC.RpSessionInterval);
                    }
                    returnData = curValue == 0;
                }
            }
            else
            {
                if (Mutual.Is64BitOS)
                {
                    using (var hklm64 = Registry64.LocalMachine.OpenSubKey(RegKeyC.SysRestorePath, false))
                    {
                        if (hklm64 == null) throw new InvalidOperationException(
                                    $"Unable to locate requested key {RegKeyC.SysRestorePath}");

                        curValue = (int)hklm64.GetValue(RegKeyC.DisableSr, null);
                    }
                    returnData = curValue == 0;
                }
                else
                {
                    using (var hklm = Registry.LocalMachine.OpenSubKey(RegKeyC.SysRestorePath))
                    {
                        if (hklm == null) throw new InvalidOperationException(
                                    $"Unable to locate requested key {RegKeyC.SysRestorePath}");

                        curValue = (int)hklm.GetValue(RegKeyC.DisableSr);
                    }
                    returnData = curValue == 0;
                }
            }
        }
        catch (Exception exc)
        {
            Logger.WriteErrorLog(exc.StackTrace);
            returnData = false;
        }

        return returnData;
    }
    #endregion
    #region BackgroundWorker
    /// <summary>
    /// When the worker is busy, a second click requests cancellation and pumps messages every 50 ms
    /// until the worker stops, then returns without starting another point. A click while
    /// cancellation is already pending is ignored.
    /// </summary>
    private void CreateNowButton_Click(object sender, EventArgs e)
    {
        if (restoreWorker.IsBusy)
        {
            if (restoreWorker.CancellationPending) return;
            restoreWorker.CancelAsync();
            while (restoreWorker.IsBusy)
            {
                try
                {
                    Application.DoEvents();
                    Thread.Sleep(50);
                }
                catch (Exception err)
                {
                    Logger.WriteErrorLog(err.StackTrace);
                }
            }
            return;
        }

        // On Windows 8, a new point is refused when the newest one is less than 24 hours old. With
        // the last point at 08:00 and now 19:00 the same day, 11 hours have passed, so the message
        // is shown and nothing is created. At 09:00 the next day, 25 hours have passed and
        // creation proceeds.
        if (Mutual.IsWin8)
        {
            if (SystemRestore.Last != null)
            {
                var last = SystemRestore.Last.CreationTime;

                var withinOneDay = (DateTime.Now - last).TotalDays < 1.0;
                var tooClose = (DateTime.Now - last).TotalHours < 24.0;
                if (withinOneDay && tooClose)
                {
                    var text = StringResources.RestorePointTooRecentMessage();
                    infoDialog = new InfoDialog(text, FormRef, false);
                    infoDialog.ShowDialog();
                    return;
                }
            }
        }
        // Nothing is created, and no message is shown, when protection is off or its state cannot
        // be read.
        if (!IsSystemRestoreEnabled()) return;

        comment = commentTextBox.Text;
        // An empty box falls back to the localized default description; text made only of spaces
        // is kept as typed.
        if (commentTextBox.Text == String.Empty) comment = StringResources.DefaultRestorePointDescription();
        commentTextBox.Enabled = false;
        frequencyLabel.Visible = true;
        frequencyLabel.Text = StringResources.CreatingRestorePointStatus();
        protectionCheckBox.Enabled = false;
        protectionLabel.Enabled = false;
        Cursor = Cursors.WaitCursor;
        removeSelectedButton.Enabled = false;
        createNowButton.Enabled = false;
        // The controls disabled above are re-enabled only in RestoreWorker_RunWorkerCompleted,
        // which always runs after the worker ends, even after an exception.
        restoreWorker.RunWorkerAsync();
    }
    /// <summary>
    /// Runs on the worker thread. The description sent is the comment followed by an underscore and
    /// LabelSetup.LabelName, for example "Before update_" plus that name. The sequence number
    /// returned by the begin call is passed to the end call.
    /// </summary>
    private void RestoreWorker_DoWork(object sender, DoWorkEventArgs e)
    {
        try
        {
            restorePoints = new List<RestorePoint>(SystemRestore.Enumerate());

            createNowButton.BoldText = true;

            long sequenceNumber;
            RestoreService.BeginRestorePoint(
                $"{comment}_{LabelSetup.LabelName}",
                out sequenceNumber);
            RestoreService.EndRestorePoint(sequenceNumber);

            var temporaryPoints = new List<RestorePoint>(SystemRestore.Enumerate());
            // Polls until the enumeration grows past the count taken before creation, for at most
            // 30 seconds, so a point that the system declines to create, or a count kept level by a
            // point removed meanwhile, does not keep the worker from completing.
            var deadline = DateTime.Now.AddSeconds(30);
            while (temporaryPoints.Count == restorePoints.Count && DateTime.Now < deadline)
            {
                Thread.Sleep(200);
                temporaryPoints.Clear();
                temporaryPoints.AddRange(SystemRestore.Enumerate());
            }
            // The new array becomes e.Result. When the 30-second limit passes without growth, the
            // last enumeration is returned anyway.
            e.Result = temporaryPoints.ToArray();
        }
        catch (Exception ex)
        {
            Logger.WriteErrorLog(ex.StackTrace);
            // Passed on to RestoreWorker_RunWorkerCompleted as e.Error, which reports it.
            throw;
        }
    }
    /// <summary>
    /// Runs on the UI thread after DoWork ends, whether normally or by exception. e.Result is read
    /// only when e.Error is null, because reading Result after a failure rethrows the error. After
    /// a failure the list is filled from a fresh enumeration and the error message is shown.
    /// </summary>
    private void RestoreWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
    {
        frequencyLabel.Text = StringResources.RestorePointCreatedStatus();
        Cursor = Cursors.Default;
        removeSelectedButton.Enabled = true;
        createNowButton.Enabled = true;
        protectionCheckBox.Enabled = true;
        protectionLabel.Enabled = true;
        createNowButton.Text = StringResources.CreateRestorePointButtonText();
        commentTextBox.Enabled = true;
        commentTextBox.Text = String.Empty;
        restorePointList.BeginUpdate();
        restorePointList.Items.Clear();
        restorePointList.AddObjects(e.Error == null ? (RestorePoint[])e.Result : SystemRestore.Enumerate());
        restorePointList.EndUpdate();
        restorePointList.Refresh();
        if (e.Error != null)
        {
            infoDialog = new InfoDialog(@"An error occurred while creating the restore point: " + e.Error.Message, FormRef, false);
            infoDialog.ShowDialog();
        }
    }
    /// <summary>
    /// On XP, unchecking asks for confirmation. Any answer other than Yes puts the check back with
    /// the handler detached, so the revert does not re-enter this method. Checking the box, or any
    /// change on other systems, goes straight to SwitchOSProtection.
    /// </summary>
    private void ProtectionCheckBox_CheckedChanged(object sender, EventArgs eventArgs)
    {
        if (!protectionCheckBox.Checked && Mutual.IsXp)
        {
            var message = String.Format(
                MessageFormats.Str_f_p_15,
                StringResources.DisableProtectionWarning(),
                Environment.NewLine,
                StringResources.DisableProtectionQuestion());
            confirmDialog = new ConfirmDialog(message, FormRef, true, false);
            if (confirmDialog.ShowDialog() != DialogResult.Yes)
            {
                protectionCheckBox.CheckedChanged -= ProtectionCheckBox_CheckedChanged;
                protectionCheckBox.Checked = true;
                protectionCheckBox.CheckedChanged += ProtectionCheckBox_CheckedChanged;
                return;
            }
        }
        try
        {
            Cursor = Cursors.WaitCursor;
            BlockAllButtons(false);
            // Exceptions other than ManagementException leave through the finally block, which
            // still re-enables the controls, but they skip the list refresh and the status update
            // below.
            SwitchOSProtection(protectionCheckBox.Checked);
            RefreshRestorePoints();
        }
        finally
        {
            BlockAllButtons(true);
            Cursor = Cursors.Default;
        }
        // Called after the finally block, so createNowButton ends up enabled only when protection is now
        // on, overriding BlockAllButtons(true).
        SetRestoreStatus(protectionCheckBox.Checked);
    }
    /// <summary>
    /// Enables or disables, together, the four controls that can start an operation. It is called
    /// with false while a protection switch or reset runs and with true afterwards.
    /// </summary>
    private void BlockAllButtons(bool enabled)
    {
        protectionCheckBox.Enabled = enabled;
        protectionLabel.Enabled = enabled;
        createNowButton.Enabled = enabled;
        removeSelectedButton.Enabled = enabled;
    }
    /// <summary>
    /// Calls Enable or Disable on the WMI SystemRestore class in root\default for the drive holding
    /// the system directory, for example "C:\" when that directory is C:\Windows\System32.
    /// WaitTillEnabled makes Enable return only once protection is on. A ManagementException is
    /// shown in a message box and not rethrown, so callers carry on as after a successful call.
    /// </summary>
    private void SwitchOSProtection(bool state)
    {
        var path = Path.GetPathRoot(Environment.SystemDirectory);

        if (state)
        {
            try
            {
                ManagementScope scope = new ManagementScope(@"\root\default");
                ManagementPath classPath = new ManagementPath("SystemRestore");
                ObjectGetOptions options = new ObjectGetOptions();
                ManagementClass restoreClass = new ManagementClass(scope, classPath, options);
                ManagementBaseObject methodParameters = restoreClass.GetMethodParameters("Enable");

                methodParameters["WaitTillEnabled"] = true;
                methodParameters["Drive"] = path;

                restoreClass.InvokeMethod("Enable", methodParameters, null);
            }
            catch (ManagementException ex)
            {
                MessageBox.Show(@"An error occurred while trying to exacute the WMI method: " + ex.Message);
            }
        }
        else
        {
            try
            {
                ManagementScope scope = new ManagementScope(@"\root\default");
                ManagementPath classPath = new ManagementPath("SystemRestore");
                ObjectGetOptions options = new ObjectGetOptions();
                ManagementClass restoreClass = new ManagementClass(scope, classPath, options);
                ManagementBaseObject methodParameters = restoreClass.GetMethodParameters("Disable");

                methodParameters["Drive"] = path;

                restoreClass.InvokeMethod("Disable", methodParameters, null);
            }
            catch (ManagementException ex)
            {
                MessageBox.Show(@"An error occurred while trying to exacute the WMI method: " + ex.Message);
            }
        }
    }
    #endregion

    /// <summary>
    /// Disposes the designer's component container, which owns imageList, before the base class
    /// disposal runs.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    #region Windows Form Designer generated code

    /// <summary> 
    /// Required method for Designer support - do not modify 
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
        components = new System.ComponentModel.Container();
        footerLabel = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
        info = new System.Windows.Forms.PictureBox();
        helpLinkLabel = new ComponentFactory.Krypton.Toolkit.KryptonLinkLabel();
        titleLabel = new Label();
        headingLabel = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
        imageList = new ImageList(components);
        introLabel = new ComponentFactory.Krypton.Toolkit.KryptonWrapLabel();
        commentTextBox = new ComponentFactory.Krypton.Toolkit.KryptonTextBox();
        commentLabel = new ComponentFactory.Krypton.Toolkit.KryptonWrapLabel();
        restoreWorker = new System.ComponentModel.BackgroundWorker();
        frequencyLabel = new ComponentFactory.Krypton.Toolkit.KryptonWrapLabel();
        protectionCheckBox = new ComponentFactory.Krypton.Toolkit.KryptonCheckBox();
        protectionLabel = new ComponentFactory.Krypton.Toolkit.KryptonWrapLabel();
        captionLabel = new Label();
        restorePointList = new ObjectListView();
        restorePointDateColumn = new OLVColumn();
        restorePointDescriptionColumn = new OLVColumn();
        createNowButton = new AccentButton();
        thirdTabButton = new LinkButton();
        homeTabButton = new LinkButton();
        createPointButton = new LinkButton();
        removeSelectedButton = new AccentButton();
        ((System.ComponentModel.ISupportInitialize)(info)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(restorePointList)).BeginInit();
        SuspendLayout();
        // 
        // footerLabel
        // 
        footerLabel.Location = new Point(278, 536);
        footerLabel.Name = "olightLabelX1";
        footerLabel.Size = new Size(67, 21);
        footerLabel.StateCommon.ShortText.Color1 = Color.White;
        footerLabel.StateCommon.ShortText.Font = new Font("Verdana", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 238);
        footerLabel.TabIndex = 108;
        footerLabel.Values.Text = StringResources.ResourceText355();
        // 
        // info
        // 
        info.BackColor = Color.Transparent;
        info.Image = MediaResources.HelpMenuIcon();
        info.Location = new Point(813, 538);
        info.Margin = new Padding(0);
        info.Name = "info";
        info.Size = new Size(15, 15);
        info.SizeMode = PictureBoxSizeMode.AutoSize;
        info.TabIndex = 122;
        info.TabStop = false;
        // 
        // helpLinkLabel
        // 
        helpLinkLabel.Location = new Point(830, 536);
        helpLinkLabel.Name = "revLinkLabel";
        helpLinkLabel.OverrideFocus.DrawFocus = ComponentFactory.Krypton.Toolkit.InheritBool.False;
        helpLinkLabel.OverrideNotVisited.ShortText.Color1 = Color.White;
        helpLinkLabel.OverridePressed.ShortText.Color1 = Color.White;
        helpLinkLabel.OverrideVisited.ShortText.Color1 = Color.White;
        helpLinkLabel.Size = new Size(36, 20);
        helpLinkLabel.StateCommon.DrawFocus = ComponentFactory.Krypton.Toolkit.InheritBool.False;
        helpLinkLabel.StateCommon.ShortText.Color1 = Color.White;
        helpLinkLabel.StateCommon.ShortText.Color2 = Color.White;
        helpLinkLabel.TabIndex = 121;
        helpLinkLabel.Values.Text = StringResources.HelpLinkText();
        helpLinkLabel.LinkClicked += HelpLinkLabel_LinkClicked;
        // 
        // titleLabel
        // 
        titleLabel.BackColor = Color.Transparent;
        titleLabel.Font = new Font("Verdana", 15, FontStyle.Bold, GraphicsUnit.Point, 238);
        titleLabel.ForeColor = Color.Black;
        titleLabel.Location = new Point(645, 25);
        titleLabel.Name = "lightLabel0";
        titleLabel.Size = new Size(185, 32);
        titleLabel.TabIndex = 151;
        titleLabel.TabStop = true;
        titleLabel.TextAlign = ContentAlignment.MiddleCenter;
        // 
        // headingLabel
        // 
        headingLabel.Location = new Point(244, 87);
        headingLabel.Name = "lightLabel3";
        headingLabel.Size = new Size(65, 32);
        headingLabel.StateCommon.ShortText.Color1 = Color.Black;
        headingLabel.StateCommon.ShortText.Font = new Font("Verdana", 15F, FontStyle.Bold, GraphicsUnit.Point, 238);
        headingLabel.TabIndex = 307;
        headingLabel.Values.Text = "Backup";
        // 
        // imageList
        // 
        imageList.ColorDepth = ColorDepth.Depth8Bit;
        imageList.ImageSize = new Size(15, 15);
        imageList.TransparentColor = Color.Transparent;
        // 
        // introLabel
        // 
        introLabel.AutoEllipsis = true;
        introLabel.AutoSize = false;
        introLabel.Font = new Font("Verdana", 9F, FontStyle.Bold, GraphicsUnit.Point, 204);
        introLabel.ForeColor = Color.Black;
        introLabel.Location = new Point(238, 123);
        introLabel.Name = "lightLabel6";
        introLabel.Size = new Size(650, 17);
        introLabel.StateCommon.Font = new Font("Verdana", 9F, FontStyle.Bold, GraphicsUnit.Point, 204);
        introLabel.StateCommon.TextColor = Color.Black;
        introLabel.Text = "Fix the operating system by returning it to the selected recovery point.";
        introLabel.TextAlign = ContentAlignment.MiddleLeft;
        // 
        // commentTextBox
        // 
        commentTextBox.Location = new Point(443, 480);
        commentTextBox.Name = "textBox";
        commentTextBox.PaletteMode = ComponentFactory.Krypton.Toolkit.PaletteMode.ProfessionalSystem;
        commentTextBox.Size = new Size(239, 23);
        commentTextBox.TabIndex = 315;
        // 
        // commentLabel
        // 
        commentLabel.AutoEllipsis = true;
        commentLabel.AutoSize = false;
        commentLabel.Font = new Font("Verdana", 9F, FontStyle.Regular, GraphicsUnit.Point, 204);
        commentLabel.ForeColor = Color.Black;
        commentLabel.Location = new Point(444, 442);
        commentLabel.Name = "lightLabel7";
        commentLabel.Size = new Size(303, 33);
        commentLabel.StateCommon.Font = new Font("Verdana", 9F, FontStyle.Regular, GraphicsUnit.Point, 204);
        commentLabel.StateCommon.TextColor = Color.Black;
        commentLabel.Text = "Can specify a new restore point (optional)";
        commentLabel.TextAlign = ContentAlignment.BottomLeft;
        // 
        // restoreWorker
        // 
        restoreWorker.WorkerSupportsCancellation = true;
        restoreWorker.DoWork += RestoreWorker_DoWork;
        restoreWorker.RunWorkerCompleted += RestoreWorker_RunWorkerCompleted;
        // 
        // frequencyLabel
        // 
        frequencyLabel.AutoEllipsis = true;
        frequencyLabel.AutoSize = false;
        frequencyLabel.Font = new Font("Verdana", 9F, FontStyle.Bold, GraphicsUnit.Point, 204);
        frequencyLabel.ForeColor = Color.Black;
        frequencyLabel.Location = new Point(379, 503);
        frequencyLabel.Name = "frequencyLabel";
        frequencyLabel.Size = new Size(370, 17);
        frequencyLabel.StateCommon.Font = new Font("Verdana", 9F, FontStyle.Bold, GraphicsUnit.Point, 204);
        frequencyLabel.StateCommon.TextColor = Color.Black;
        frequencyLabel.Text = "Periodically (Every 20 hours) create a restore point";
        frequencyLabel.TextAlign = ContentAlignment.MiddleCenter;
        frequencyLabel.Visible = false;
        // 
        // protectionCheckBox
        // 
        protectionCheckBox.Images.CheckedDisabled = MediaResources.ProtectionSwitchOnDisabledImage();
        protectionCheckBox.Images.CheckedNormal = MediaResources.ProtectionSwitchOnImage();
        protectionCheckBox.Images.CheckedPressed = MediaResources.ProtectionSwitchOnImage();
        protectionCheckBox.Images.CheckedTracking = MediaResources.ProtectionSwitchOnImage();
        protectionCheckBox.Images.UncheckedDisabled = MediaResources.ProtectionSwitchOffDisabledImage();
        protectionCheckBox.Images.UncheckedNormal = MediaResources.ProtectionSwitchOffImage();
        protectionCheckBox.Images.UncheckedPressed = MediaResources.ProtectionSwitchOffImage();
        protectionCheckBox.Images.UncheckedTracking = MediaResources.ProtectionSwitchOffImage();
        protectionCheckBox.LabelStyle = ComponentFactory.Krypton.Toolkit.LabelStyle.NormalControl;
        protectionCheckBox.Location = new Point(240, 451);
        protectionCheckBox.Name = "panel2Button";
        protectionCheckBox.Size = new Size(22, 16);
        protectionCheckBox.StateCommon.ShortText.Color1 = Color.Black;
        protectionCheckBox.StateCommon.ShortText.Font = new Font("Verdana", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
        protectionCheckBox.StateDisabled.ShortText.Color1 = Color.Gray;
        protectionCheckBox.TabIndex = 351;
        protectionCheckBox.Values.Text = String.Empty;
        protectionCheckBox.CheckedChanged += ProtectionCheckBox_CheckedChanged;
        // 
        // protectionLabel
        // 
        protectionLabel.AutoEllipsis = true;
        protectionLabel.AutoSize = false;
        protectionLabel.Font = new Font("Verdana", 9F, FontStyle.Regular, GraphicsUnit.Point, 204);
        protectionLabel.ForeColor = Color.Black;
        protectionLabel.Location = new Point(262, 444);
        protectionLabel.Name = "repairLabel";
        protectionLabel.Size = new Size(150, 30);
        protectionLabel.StateCommon.Font = new Font("Verdana", 9F, FontStyle.Regular, GraphicsUnit.Point, 204);
        protectionLabel.StateCommon.TextColor = Color.Black;
        protectionLabel.StateDisabled.TextColor = Color.Gray;
        protectionLabel.Text = "Use scheduled protection when the computer is on and until it is turned off";
        protectionLabel.TextAlign = ContentAlignment.MiddleLeft;
        // 
        // captionLabel
        // 
        captionLabel.BackColor = Color.Transparent;
        captionLabel.Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, 238);
        captionLabel.ForeColor = Color.White;
        captionLabel.Location = new Point(540, 60);
        captionLabel.Name = "pomocnaLabela";
        captionLabel.Size = new Size(360, 17);
        captionLabel.TabIndex = 355;
        captionLabel.TabStop = true;
        captionLabel.TextAlign = ContentAlignment.MiddleCenter;
        // 
        // restorePointList
        // 
        restorePointList.AllColumns.Add(restorePointDateColumn);
        restorePointList.AllColumns.Add(restorePointDescriptionColumn);
        restorePointList.BorderStyle = BorderStyle.FixedSingle;
        restorePointList.CheckBoxes = true;
        restorePointList.Columns.AddRange(new ColumnHeader[] { restorePointDateColumn, restorePointDescriptionColumn });
        restorePointList.Font = new Font("Arial", 8.75F, FontStyle.Regular, GraphicsUnit.Point, 238);
        restorePointList.ForeColor = Color.Black;
        restorePointList.FullRowSelect = true;
        restorePointList.HideSelection = false;
        restorePointList.HighlightForegroundColor = Color.White;
        restorePointList.Location = new Point(239, 142);
        restorePointList.MultiSelect = false;
        restorePointList.Name = "objLV";
        restorePointList.SelectAllOnControlA = false;
        restorePointList.SelectColumnsOnRightClick = false;
        restorePointList.SelectColumnsOnRightClickBehaviour = ObjectListView.ColumnSelectBehaviour.None;
        restorePointList.ShowGroups = false;
        restorePointList.Size = new Size(650, 299);
        restorePointList.StateImageList = imageList;
        restorePointList.TabIndex = 311;
        restorePointList.UseCompatibleStateImageBehavior = false;
        restorePointList.View = View.Details;
        // 
        // restorePointDateColumn
        // 
        restorePointDateColumn.AspectName = "CreationTime";
        restorePointDateColumn.CellPadding = null;
        restorePointDateColumn.Text = "Date";
        restorePointDateColumn.Width = 320;
        // 
        // restorePointDescriptionColumn
        // 
        restorePointDescriptionColumn.AspectName = "Description";
        restorePointDescriptionColumn.CellPadding = null;
        restorePointDescriptionColumn.Text = "Description";
        restorePointDescriptionColumn.Width = 330;
        // 
        // createNowButton
        // 
        createNowButton.BackColor = Color.Transparent;
        createNowButton.Font = new Font("Verdana", 10F, FontStyle.Bold, GraphicsUnit.Point, 204);
        createNowButton.BoldText = false;
        createNowButton.Location = new Point(252, 480);
        createNowButton.Name = "doMButton";
        createNowButton.RoundedFont = false;
        createNowButton.Size = new Size(124, 30);
        createNowButton.TabIndex = 312;
        createNowButton.TextColor = Color.White;
        createNowButton.Click += CreateNowButton_Click;
        // 
        // thirdTabButton
        // 
        thirdTabButton.AutoSizeMode = AutoSizeMode.GrowAndShrink;
        thirdTabButton.BackColor = Color.Transparent;
        thirdTabButton.BackgroundImageLayout = ImageLayout.Stretch;
        thirdTabButton.BorderColor = Color.White;
        thirdTabButton.Cursor = Cursors.Hand;
        thirdTabButton.Location = new Point(706, 84);
        thirdTabButton.Margin = new Padding(0);
        thirdTabButton.Name = "deleteSelectedButton";
        thirdTabButton.Size = new Size(152, 27);
        thirdTabButton.TabIndex = 159;
        // 
        // homeTabButton
        // 
        homeTabButton.AutoSizeMode = AutoSizeMode.GrowAndShrink;
        homeTabButton.BackColor = Color.Transparent;
        homeTabButton.BackgroundImageLayout = ImageLayout.Stretch;
        homeTabButton.BorderColor = Color.White;
        homeTabButton.Cursor = Cursors.Hand;
        homeTabButton.Location = new Point(550, 84);
        homeTabButton.Margin = new Padding(0);
        homeTabButton.Name = "fixSelectedMButton";
        homeTabButton.Size = new Size(152, 27);
        homeTabButton.TabIndex = 158;
        homeTabButton.Click += HomeTabButton_Click;
        // 
        // createPointButton
        // 
        createPointButton.AutoSizeMode = AutoSizeMode.GrowAndShrink;
        createPointButton.BackColor = Color.Transparent;
        createPointButton.BackgroundImageLayout = ImageLayout.Stretch;
        createPointButton.BorderColor = Color.White;
        createPointButton.Cursor = Cursors.Hand;
        createPointButton.Location = new Point(394, 84);
        createPointButton.Margin = new Padding(0);
        createPointButton.Name = "createPointButton";
        createPointButton.Size = new Size(152, 27);
        createPointButton.TabIndex = 157;
        createPointButton.Click += CreatePointButton_Click;
        // 
        // removeSelectedButton
        // 
        removeSelectedButton.BackColor = Color.Transparent;
        removeSelectedButton.Font = new Font("Verdana", 10F, FontStyle.Bold, GraphicsUnit.Point, 204);
        removeSelectedButton.BoldText = false;
        removeSelectedButton.Location = new Point(751, 480);
        removeSelectedButton.Name = "removeSelectedButton";
        removeSelectedButton.RoundedFont = false;
        removeSelectedButton.Size = new Size(124, 30);
        removeSelectedButton.TabIndex = 129;
        removeSelectedButton.TextColor = Color.White;
        removeSelectedButton.Click += RemoveSelectedButton_Click;
        // 
        // UserControl2
        // 
        AutoScaleMode = AutoScaleMode.None;
        BackgroundImage = MediaResources.RestorePageBackground();
        Controls.Add(captionLabel);
        Controls.Add(protectionLabel);
        Controls.Add(protectionCheckBox);
        Controls.Add(frequencyLabel);
        Controls.Add(commentLabel);
        Controls.Add(commentTextBox);
        Controls.Add(createNowButton);
        Controls.Add(introLabel);
        Controls.Add(restorePointList);
        Controls.Add(headingLabel);
        Controls.Add(thirdTabButton);
        Controls.Add(homeTabButton);
        Controls.Add(createPointButton);
        Controls.Add(titleLabel);
        Controls.Add(removeSelectedButton);
        Controls.Add(info);
        Controls.Add(helpLinkLabel);
        Controls.Add(footerLabel);
        DoubleBuffered = true;
        Name = "UserControl2";
        Size = new Size(900, 567);
        Load += SystemRestoreControl_Load;
        MouseClick += SystemRestoreControl_MouseClick;
        MouseDown += SystemRestoreControl_MouseDown;
        ((System.ComponentModel.ISupportInitialize)(info)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(restorePointList)).EndInit();
        ResumeLayout(false);
        PerformLayout();
    }

    #endregion
}
