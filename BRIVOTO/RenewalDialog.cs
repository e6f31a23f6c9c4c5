/*
 * Collects a registration key in four five-character boxes, checks it in a background worker, and
 * on success saves the registration, briefly shows an activation dialog and updates the host
 * MainForm. A 500 ms timer keeps a copy of the clipboard text; typing in the first box with a
 * valid key on the clipboard fills all four boxes. Activate runs the check on the worker while
 * pumping messages, and OnKeyCheckCompleted then either shows an ExpiryNoticeForm or raises
 * StatusChanged and reconfigures the host. SetHost must be called before Buy or a successful
 * activation, since both go through GetHost.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

public sealed partial class RenewalDialog : Form
{
    /// <summary>
    /// Status used when no back-office call is made. It differs from the enum's default value, so
    /// OnKeyCheckCompleted treats it as a failure and shows the notice.
    /// </summary>
    private const Setup.KeyStatusEnum UncheckedKeyStatus = (Setup.KeyStatusEnum)3;

    private StatusChangedHandler statusChanged;
    private bool keyAccepted;
    private MainForm host;
    private string clipboardText = null;
    private ActivationDialog activationForm = null;

    public delegate void StatusChangedHandler(bool accepted);

    public RenewalDialog(bool renewal)
    {
        InitializeComponent();
        Icon = MediaResources.ResourceIcon();
        Shown += OnShown;
        btn_Activate.Text = StringResources.ActivateButtonText();
        // Copies the currently registered key, or an empty string when none is registered, into
        // the global setting before any new key is entered.
        Setup.Global.CurrentRegistrationKey = Setup.Mutual.RegisteredKey == null ? string.Empty : Setup.Mutual.RegisteredKey.ToString();

        if (renewal)
            btn_Buy.Text = StringResources.RenewButtonText();
        else
            btn_Buy.Text = StringResources.BuyButtonText();

        lbl_Header.Text = string.Format(StringResources.RenewalDialogHeader(), Setup.LabelSetup.LabelName);
        lbl_LeftTitle.Text = StringResources.RenewalLeftTitle();
        lbl_LeftContent.Text = StringResources.RenewalLeftText();
        lbl_EnterKey.Text = StringResources.EnterKeyCaption();
        lbl_RightTitle.Text = StringResources.RenewalRightTitle();
        lbl_RightContent.Text = string.Format(StringResources.RenewalRightText(), Setup.LabelSetup.LabelName);

        // Some cultures get font tweaks: one shrinks the Activate button text to 9 pt, another may
        // shrink the Buy button font through ApplyBuyButtonFont.
        string culture = Setup.Mutual.MyCultureInfo();
        if (culture == StringTable.Get(-1082044342))
            btn_Activate.Font = new Font(StringTable.Get(-1082033967), 9f);
        else if (culture == StringTable.Get(-1082044236))
            ApplyBuyButtonFont(renewal);

        lbl_LeftTitle.StateCommon.TextColor = Color.FromArgb(86, 176, 226);
        lbl_RightTitle.StateCommon.TextColor = ThemeData.ThemeColors.Accent;
        btn_Activate.TextColor = Color.White;
        clipboardTimer.Start();
    }

    public void AddStatusChanged(StatusChangedHandler handler)
    {
        // Lock-free add: if another thread replaces statusChanged between the read and
        // CompareExchange, the exchange returns that newer value and the loop retries the
        // combination against it.
        StatusChangedHandler current = statusChanged;
        StatusChangedHandler previous;
        do
        {
            previous = current;
            var combined = (StatusChangedHandler)Delegate.Combine(previous, handler);
            current = Interlocked.CompareExchange(ref statusChanged, combined, previous);
        } while (current != previous);
    }

    public void RemoveStatusChanged(StatusChangedHandler handler)
    {
        // Same retry loop as AddStatusChanged, removing the handler instead of adding it.
        StatusChangedHandler current = statusChanged;
        StatusChangedHandler previous;
        do
        {
            previous = current;
            var reduced = (StatusChangedHandler)Delegate.Remove(previous, handler);
            current = Interlocked.CompareExchange(ref statusChanged, reduced, previous);
        } while (current != previous);
    }

    private void ApplyBuyButtonFont(bool renewal)
    {
        // Only the renewal label is reduced from the designer's 13 pt to 11 pt; the buy label
        // keeps its size.
        if (renewal)
            btn_Buy.Font = new Font(StringTable.Get(-1082033967), 11f, FontStyle.Bold, GraphicsUnit.Point, 204);
    }

    private bool FillKeyFields(string key, bool showError)
    {
        // Splitting on '-' and indexing parts 0 to 3 relies on any key that CheckKey accepts
        // having at least four dash-separated parts.
        if (Setup.Mutual.CheckKey(key))
        {
            string[] parts = key.Split('-');
            txt_Key1.Text = parts[0];
            txt_Key2.Text = parts[1];
            txt_Key3.Text = parts[2];
            txt_Key4.Text = parts[3];
            return true;
        }

        if (showError)
            MessageBox.Show(StringResources.InvalidKeyMessage());
        return false;
    }

    public bool IsKeyAccepted()
    {
        return keyAccepted;
    }

    private void SetKeyAccepted(bool accepted)
    {
        keyAccepted = accepted;
    }

    public MainForm GetHost()
    {
        return host;
    }

    public void SetHost(MainForm mainForm)
    {
        host = mainForm;
    }

    private void OnFormMouseClick(object sender, MouseEventArgs e)
    {
        // The close hit box is scaled from the 473x391 design size by the layout's
        // RelativeX/RelativeY factors; with factors of 1 the click must fall strictly between x
        // 450 and 464 and y 7 and 21.
        var layout = new Setup.LabelSetup(Size, new Size(473, 391));
        bool onCloseButton = e.Button == MouseButtons.Left
            && e.Y > layout.RelativeY * 7f && e.Y < layout.RelativeY * 21f
            && e.X > layout.RelativeX * 450f && e.X < layout.RelativeX * 464f;
        if (onCloseButton)
        {
            ClearClipboard();
            Close();
            SetKeyAccepted(false);
        }
    }

    private void ClearClipboard()
    {
        try
        {
            // Any exception from the clipboard, such as it being held by another process, is
            // swallowed so closing still proceeds.
            Clipboard.Clear();
        }
        catch (Exception)
        {
        }
    }

    private void OnBuyClick(object sender, EventArgs e)
    {
        Setup.Reviver.OpenReviverUrl(default(Setup.ReviverType), GetHost().Config.Buylink, false, false);
    }

    private void OnClipboardTimerTick(object sender, EventArgs e)
    {
        // Snapshot read later by TryPasteClipboardKey, so a pasted key is seen within one 500 ms
        // tick.
        clipboardText = Clipboard.GetText();
    }

    private void OnActivateClick(object sender, EventArgs e)
    {
        // Ignores repeat clicks while a check is still running.
        if (keyCheckWorker.IsBusy)
            return;

        try
        {
            Cursor = Cursors.WaitCursor;
            keyCheckWorker.RunWorkerAsync(GetEnteredKey());
            // Keeps the UI responsive while blocking this handler until the worker finishes;
            // OnKeyCheckCompleted runs during this loop through DoEvents.
            while (keyCheckWorker.IsBusy)
            {
                Application.DoEvents();
                Thread.Sleep(50);
            }
        }
        finally
        {
            Cursor = Cursors.Default;
        }
    }

    private string GetEnteredKey()
    {
        return string.Format(StringTable.Get(-1082063037), txt_Key1.Text, txt_Key2.Text, txt_Key3.Text, txt_Key4.Text);
    }

    private void OnKeyCheckDoWork(object sender, DoWorkEventArgs e)
    {
        // The argument passed to RunWorkerAsync is not read; the key is rebuilt from the text
        // boxes here.
        e.Result = CheckEnteredKey();
    }

    private Tuple<Setup.KeyStatusEnum, long> CheckEnteredKey()
    {
        // Starts as the unchecked status with -1, which is returned unchanged when the formatted
        // key is blank.
        var result = new Tuple<Setup.KeyStatusEnum, long>(UncheckedKeyStatus, -1L);
        string key = GetEnteredKey();
        if (!string.IsNullOrWhiteSpace(key))
        {
            var backoffice = new Setup.Backoffice();
            result = backoffice.CheckKey(key);
        }
        return result;
    }

    private void OnKeyCheckCompleted(object sender, RunWorkerCompletedEventArgs e)
    {
        var result = (Tuple<Setup.KeyStatusEnum, long>)e.Result;
        // Any non-default status, including UncheckedKeyStatus, shows the notice with that status
        // and number and ends the handler without saving.
        if (result.Item1 != default(Setup.KeyStatusEnum))
        {
            var notice = new ExpiryNoticeForm(false, result.Item1, result.Item2);
            notice.ShowDialog();
            return;
        }

        Setup.RegistrationStatus registration = Setup.Mutual.SaveRegistrationLocalAndRemote(GetEnteredKey());
        // Registration counts as successful only when the save returns the default RegStatusEnum
        // value.
        bool registered = registration.Status == default(Setup.RegStatusEnum);
        LicenseState.aun(registered);
        if (!registered)
        {
            var notice = new ExpiryNoticeForm(false, StringTable.Get(-1082063019), -1L);
            notice.ShowDialog();
            return;
        }

        // activationCloseTimer fires after 5000 ms and closes this modal dialog, letting execution
        // continue past ShowDialog.
        activationForm = new ActivationDialog(null);
        activationCloseTimer.Enabled = true;
        activationCloseTimer.Start();
        activationForm.ShowDialog();

        // Subscribers only hear about successful registrations; every failure path returned
        // earlier.
        if (statusChanged != null)
            statusChanged(registered);

        Setup.Mutual.GetReviverConfig();
        // After activation, both host options are forced on and locked so the user cannot change
        // them.
        GetHost().utilityPanel.hideToTrayCheckBox.Enabled = false;
        GetHost().utilityPanel.hideToTrayCheckBox.Checked = true;
        LicenseState.ava(false);
        GetHost().utilityPanel.hideSplashCheckBox.Enabled = false;
        GetHost().utilityPanel.hideSplashCheckBox.Checked = true;
        LicenseState.atp(false);
        GetHost().RefreshAllPanels();
        GetHost().ApplyMenuLabels();
        Close();
        activationCloseTimer.Stop();
        GetHost().NavigateToPage(ActionKind.Home, null, null);
    }

    private void OnActivationCloseTimerTick(object sender, EventArgs e)
    {
        if (activationForm != null)
        {
            activationCloseTimer.Stop();
            activationForm.Close();
        }
    }

    [STAThread]
    private void OnKeyPart1Changed(object sender, EventArgs e)
    {
        // A valid key on the clipboard takes priority and fills all four boxes, skipping the caret
        // and focus handling below.
        if (TryPasteClipboardKey())
            return;

        txt_Key1.Select(txt_Key1.Text.Length, 0);
        // MaxLength is 5, so reaching 5 characters means the part is complete and focus moves on
        // to the next box.
        if (txt_Key1.Text.Length == 5)
        {
            txt_Key2.Focus();
            txt_Key2.Select(txt_Key2.Text.Length, 0);
        }
    }

    private bool TryPasteClipboardKey()
    {
        if (clipboardText != null)
        {
            clipboardText = clipboardText.Trim();
            // Text is trimmed first, so surrounding whitespace does not stop a copied key from
            // being accepted; an empty or invalid clipboard leaves the boxes untouched.
            if (Setup.Mutual.CheckKey(clipboardText) && FillKeyFields(clipboardText, false))
                return true;
        }
        return false;
    }

    private void OnKeyPart2Changed(object sender, EventArgs e)
    {
        txt_Key2.Select(txt_Key2.Text.Length, 0);
        if (txt_Key2.Text.Length == 5)
        {
            txt_Key3.Focus();
            txt_Key3.Select(txt_Key3.Text.Length, 0);
        }
    }

    private void OnKeyPart3Changed(object sender, EventArgs e)
    {
        txt_Key3.Select(txt_Key3.Text.Length, 0);
        if (txt_Key3.Text.Length == 5)
        {
            txt_Key4.Focus();
            txt_Key4.Select(txt_Key4.Text.Length, 0);
        }
    }

    private void OnKeyPart4Changed(object sender, EventArgs e)
    {
        // Last part only keeps the caret at the end; there is no further box to advance to.
        txt_Key4.Select(txt_Key4.Text.Length, 0);
    }

    private void OnShown(object sender, EventArgs e)
    {
        // Puts the caret at the start of the first key box as soon as the dialog appears.
        txt_Key1.Focus();
        txt_Key1.Select(0, 0);
    }
}
