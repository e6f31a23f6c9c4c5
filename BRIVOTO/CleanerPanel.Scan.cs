/*
 * Runs the cleaner panel's scan and keeps its labels and progress bar in step with what the
 * scanners report. RunScan picks its work from LicenseState flags: either only the browser cookie
 * scanners, or the registry sections followed by the file and cookie scanners. Registry sections
 * run one at a time through RunSection, which blocks while a background thread scans, and each
 * group of sections is padded to a minimum duration by CountdownDelay and its BackgroundWorker.
 * Scanner events arrive off the UI thread and are marshalled through Invoke or BeginInvoke to
 * UpdateCounts and SetStepProgress, which keep running totals in fields shared across the class.
 * Registry findings go through TryAddRegistryItem into the section that RunSection stores in
 * currentSection, so that field must be set before a section's scan starts.
 */
#region

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Security;
using System.Security.Permissions;
using System.Threading;
using System.Windows.Forms;
using RALNEZO;
using Papirkurv;
using Setup;

#endregion

public sealed partial class CleanerPanel : UserControl
{
    /// <summary>
    /// Repaints only the direct children in Controls, not their own children; Control.Refresh
    /// invalidates each one and redraws it at once.
    /// </summary>
    private void RefreshChildControls()
    {
        foreach (Control child in this.Controls)
        {
            if (child != null)
            {
                child.Refresh();
            }
        }
    }

    /// <summary>
    /// Swallows the character of the Return key but still raises KeyDown for any subscribers,
    /// because the base call comes after the flag is set.
    /// </summary>
    protected override void OnKeyDown(KeyEventArgs e)
    {
        if (e.KeyCode == Keys.Return)
        {
            // Setting SuppressKeyPress also marks the event handled, so no KeyPress follows for
            // this key.
            e.SuppressKeyPress = true;
        }
        base.OnKeyDown(e);
    }

    /// <summary>
    /// Scan entry point with the thread-callback signature; the state argument is not read. Control
    /// stays on this thread throughout, because RunSection joins each section thread and
    /// CountdownDelay waits for its worker, so sections and countdowns never overlap.
    /// </summary>
    private void RunScan(object state)
    {
        // Marks the action button before work begins; the short sleep gives the change a moment to
        // show.
        this.actionButton.BoldText = true;
        Thread.Sleep(100);

        try
        {
            // Any exception from this call is swallowed so the scan still starts.
            LicenseState.atq(DateTime.Now);
        }
        catch (Exception)
        {
        }

        // Start time of the whole scan, read again in the finally block for the elapsed-seconds
        // log line.
        DateTime started = DateTime.Now;
        // Lower bound in seconds for each registry group, used by the padding checks after every
        // group.
        int minimumSeconds = 15;
        // Paired with the EndCriticalRegion call after the finally block; together they mark the
        // section between them for the host as one where an abort or failure could leave shared
        // state inconsistent.
        Thread.BeginCriticalRegion();

        try
        {
            GetCurrentProfile().LogMessage(StringResources.ScanStartLogPrefix() + DateTime.Now.ToString());

            // When LicenseState.aun() returns false, only the cookie scanners selected by auk, aul
            // and aum are queued and analysed; no registry section runs in this branch.
            if (!LicenseState.aun())
            {
                if (LicenseState.auk() || LicenseState.aul() || LicenseState.aum())
                {
                    if (LicenseState.auk())
                    {
                        this.pendingScanners.Add(this.chromeCookieScanner);
                    }
                    if (LicenseState.aul())
                    {
                        this.pendingScanners.Add(this.firefoxCookieScanner);
                    }
                    if (LicenseState.aum())
                    {
                        this.pendingScanners.Add(this.edgeCookieScanner);
                    }
                }

                // Every queued scanner is reset before any of them is analysed, so counts from an
                // earlier run are cleared first.
                foreach (FileScanner fileScanner in this.pendingScanners)
                {
                    fileScanner.Reset();
                }
                foreach (FileScanner fileScanner in this.pendingScanners)
                {
                    // A fresh BackgroundWorker is created for each scanner and passed to Analyse;
                    // scanWorker ends up holding the one for the last scanner.
                    this.scanWorker = new BackgroundWorker();
                    // The handlers of an earlier run are removed before they are attached again, so
                    // a scanner kept across runs keeps one subscription.
                    fileScanner.Found -= new Scanner.FoundEventHandler(this.OnScannerFound);
                    fileScanner.ScanStarted -= new Scanner.ScanStartedEventHandler(this.OnScannerStarted);
                    fileScanner.Found += new Scanner.FoundEventHandler(this.OnScannerFound);
                    fileScanner.ScanStarted += new Scanner.ScanStartedEventHandler(this.OnScannerStarted);
                    fileScanner.Analyse(this.scanWorker, null);
                }
            }
            else
            {
                // The registry sections form three groups, each with its own start time, message
                // list and padding: att, atv and atw; then atx alone; then atz, aty, aua, aub, auc
                // and aud. A group is entered when any of its flags is set, and each section
                // inside runs only if its own flag is set.
                if (LicenseState.att() || LicenseState.atv() || LicenseState.atw() || LicenseState.atx() || LicenseState.atz() || LicenseState.aty() || LicenseState.aua() || LicenseState.aub() || LicenseState.auc() || LicenseState.aud())
                {
                    if (LicenseState.att() || LicenseState.atv() || LicenseState.atw())
                    {
                        DateTime sectionStart = DateTime.Now;
                        List<string> messages = new List<string>();

                        // Each AdvanceProgress call moves the progress bar forward by one, including
                        // for sections whose flag is off. The bar's Maximum must therefore allow
                        // for every step.
                        this.AdvanceProgress(BrowserKind.System);

                        if (LicenseState.att())
                        {
                            // SectionCount goes up before the section runs, so it counts sections
                            // started whether or not they find anything.
                            InvalidRegKeys.SectionCount++;
                            BadRegKeyGroupA section = new BadRegKeyGroupA();
                            section.SetMainForm(GetCurrentProfile());
                            // Each section gets the same ignore list from LicenseState.dbu() and
                            // the same auw() setting, as every other section in this method.
                            section.SetIgnoreList(LicenseState.dbu());
                            section.SetSkipRemovable(LicenseState.auw());
                            section.AddKeyFoundListener(new BadRegKeyGroupA.KeyFoundHandler(this.OnItemFound));
                            section.AddInvalidKeyListener(new BadRegKeyGroupA.InvalidKeyHandler(this.TryAddRegistryItem));
                            // Blocks until the section's scan thread has finished;
                            // TryAddRegistryItem calls made during the scan add nodes to this
                            // section.
                            this.RunSection(section);
                            // The keys the section looked at are collected, so CountdownDelay can
                            // cycle through them as status text during padding.
                            messages.AddRange(section.SeenKeys);
                        }

                        this.AdvanceProgress(BrowserKind.System);

                        if (LicenseState.atv())
                        {
                            InvalidRegKeys.SectionCount++;
                            BadRegKeyGroupI section = new BadRegKeyGroupI();
                            section.SetMainForm(GetCurrentProfile());
                            section.SetIgnoreList(LicenseState.dbu());
                            section.SetSkipRemovable(LicenseState.auw());
                            section.AddKeyFoundListener(new BadRegKeyGroupI.KeyFoundHandler(this.OnItemFound));
                            section.AddInvalidKeyListener(new BadRegKeyGroupI.InvalidKeyHandler(this.TryAddRegistryItem));
                            this.RunSection(section);
                            messages.AddRange(section.SeenKeys);
                        }

                        this.AdvanceProgress(BrowserKind.System);

                        if (LicenseState.atw())
                        {
                            InvalidRegKeys.SectionCount++;
                            LocalMachineRunScanner section = new LocalMachineRunScanner();
                            section.SetMainForm(GetCurrentProfile());
                            section.SetIgnoreList(LicenseState.dbu());
                            section.SetSkipRemovable(LicenseState.auw());
                            section.AddValueFoundListener(new LocalMachineRunScanner.ValueFoundHandler(this.OnItemFound));
                            section.AddInvalidEntryListener(new LocalMachineRunScanner.InvalidEntryHandler(this.TryAddRegistryItem));
                            this.RunSection(section);
                            messages.AddRange(section.SeenKeys);
                        }

                        // TotalSeconds counts the whole time, so a group that took 1 min 5 s is not
                        // padded.
                        TimeSpan elapsed = DateTime.Now.Subtract(sectionStart);
                        int seconds = (int) elapsed.TotalSeconds;

                        // Pads the group up to minimumSeconds seconds. For example, a group that
                        // took 4 s is followed by an 11 s countdown.
                        if (seconds < minimumSeconds)
                        {
                            this.CountdownDelay(minimumSeconds - seconds, messages);
                        }
                    }

                    // This group holds one section, so it makes one AdvanceProgress call; with all
                    // three groups entered there are ten calls in all: three, one and six.
                    if (LicenseState.atx())
                    {
                        DateTime sectionStart = DateTime.Now;
                        List<string> messages = new List<string>();

                        this.AdvanceProgress(BrowserKind.System);

                        if (LicenseState.atx())
                        {
                            InvalidRegKeys.SectionCount++;
                            BadRegKeyGroupC section = new BadRegKeyGroupC();
                            section.SetMainForm(GetCurrentProfile());
                            section.SetIgnoreList(LicenseState.dbu());
                            section.SetSkipRemovable(LicenseState.auw());
                            section.AddKeyFoundListener(new BadRegKeyGroupC.KeyFoundHandler(this.OnItemFound));
                            section.AddInvalidKeyListener(new BadRegKeyGroupC.InvalidKeyHandler(this.TryAddRegistryItem));
                            this.RunSection(section);
                            messages.AddRange(section.SeenKeys);
                        }

                        // Same padding rule as the first group, measured from this group's own
                        // start.
                        TimeSpan elapsed = DateTime.Now.Subtract(sectionStart);
                        int seconds = (int) elapsed.TotalSeconds;

                        if (seconds < minimumSeconds)
                        {
                            this.CountdownDelay(minimumSeconds - seconds, messages);
                        }
                    }

                    if (LicenseState.atz() || LicenseState.aty() || LicenseState.aua() || LicenseState.aub() || LicenseState.auc() || LicenseState.aud())
                    {
                        DateTime sectionStart = DateTime.Now;
                        List<string> messages = new List<string>();

                        // The six sections here give six progress steps, one before each section
                        // check.
                        this.AdvanceProgress(BrowserKind.System);

                        if (LicenseState.atz())
                        {
                            InvalidRegKeys.SectionCount++;

                            BadRegKeyGroupD section = new BadRegKeyGroupD();
                            section.SetMainForm(GetCurrentProfile());
                            section.SetIgnoreList(LicenseState.dbu());
                            section.SetSkipRemovable(LicenseState.auw());
                            section.AddKeyFoundListener(new BadRegKeyGroupD.KeyFoundHandler(this.OnItemFound));
                            section.AddInvalidKeyListener(new BadRegKeyGroupD.InvalidKeyHandler(this.TryAddRegistryItem));
                            this.RunSection(section);
                            messages.AddRange(section.SeenKeys);
                        }

                        this.AdvanceProgress(BrowserKind.System);

                        if (LicenseState.aty())
                        {
                            InvalidRegKeys.SectionCount++;

                            BadRegKeyGroupB section = new BadRegKeyGroupB();
                            section.SetMainForm(GetCurrentProfile());
                            section.SetIgnoreList(LicenseState.dbu());
                            section.SetSkipRemovable(LicenseState.auw());
                            section.AddKeyFoundListener(new BadRegKeyGroupB.KeyFoundHandler(this.OnItemFound));
                            section.AddInvalidKeyListener(new BadRegKeyGroupB.InvalidKeyHandler(this.TryAddRegistryItem));
                            this.RunSection(section);
                            messages.AddRange(section.SeenKeys);
                        }

                        this.AdvanceProgress(BrowserKind.System);

                        if (LicenseState.aua())
                        {
                            InvalidRegKeys.SectionCount++;

                            CurrentUserRunScanner section = new CurrentUserRunScanner();
                            section.SetMainForm(GetCurrentProfile());
                            section.SetIgnoreList(LicenseState.dbu());
                            section.SetSkipRemovable(LicenseState.auw());
                            section.AddKeyFoundListener(new CurrentUserRunScanner.KeyFoundHandler(this.OnItemFound));
                            section.AddInvalidKeyListener(new CurrentUserRunScanner.InvalidKeyHandler(this.TryAddRegistryItem));
                            this.RunSection(section);
                            messages.AddRange(section.SeenKeys);
                        }

                        this.AdvanceProgress(BrowserKind.System);

                        if (LicenseState.aub())
                        {
                            InvalidRegKeys.SectionCount++;

                            UninstallEntryScanner section = new UninstallEntryScanner();
                            section.SetMainForm(GetCurrentProfile());
                            section.SetIgnoreList(LicenseState.dbu());
                            section.SetSkipRemovable(LicenseState.auw());
                            section.AddNameFoundListener(new UninstallEntryScanner.NameFoundHandler(this.OnItemFound));
                            section.AddInvalidUninstallListener(new UninstallEntryScanner.InvalidUninstallHandler(this.TryAddRegistryItem));
                            this.RunSection(section);
                            messages.AddRange(section.SeenKeys);
                        }

                        this.AdvanceProgress(BrowserKind.System);

                        if (LicenseState.auc())
                        {
                            InvalidRegKeys.SectionCount++;
                            BadRegKeyGroupG section = new BadRegKeyGroupG();
                            section.SetMainForm(GetCurrentProfile());
                            section.SetIgnoreList(LicenseState.dbu());
                            section.SetSkipRemovable(LicenseState.auw());
                            section.AddKeyFoundListener(new BadRegKeyGroupG.KeyFoundHandler(this.OnItemFound));
                            section.AddInvalidKeyListener(new BadRegKeyGroupG.InvalidKeyHandler(this.TryAddRegistryItem));
                            this.RunSection(section);
                            messages.AddRange(section.SeenKeys);
                        }

                        this.AdvanceProgress(BrowserKind.System);

                        if (LicenseState.aud())
                        {
                            InvalidRegKeys.SectionCount++;

                            BadRegKeyGroupH section = new BadRegKeyGroupH();
                            section.SetMainForm(GetCurrentProfile());
                            section.SetIgnoreList(LicenseState.dbu());
                            section.SetSkipRemovable(LicenseState.auw());
                            section.AddKeyFoundListener(new BadRegKeyGroupH.KeyFoundHandler(this.OnItemFound));
                            section.AddInvalidKeyListener(new BadRegKeyGroupH.InvalidKeyHandler(this.TryAddRegistryItem));
                            this.RunSection(section);
                            messages.AddRange(section.SeenKeys);
                        }

                        TimeSpan elapsed = DateTime.Now.Subtract(sectionStart);
                        int seconds = (int) elapsed.TotalSeconds;

                        if (seconds < minimumSeconds)
                        {
                            this.CountdownDelay(minimumSeconds - seconds, messages);
                        }
                    }
                    // Registry counts are refreshed once after the last group, whichever groups
                    // ran.
                    this.UpdateScanCounts(BrowserKind.System);
                }

                // The queue is emptied before it is refilled, so scanners from an earlier run are
                // not analysed again.
                this.pendingScanners.Clear();

                // Temp scanners (aue, auf) are queued first, then the system cache scanners (aug
                // to auj), then the recycle bin scanner (atq), then the cookie scanners (auk to
                // aum); they are analysed in that order.
                if (LicenseState.atq() || LicenseState.aue() || LicenseState.auf() || LicenseState.aug() || LicenseState.auh() || LicenseState.aui() || LicenseState.auj())
                {
                    if (LicenseState.aue() || LicenseState.auf())
                    {
                        if (LicenseState.aue())
                        {
                            this.pendingScanners.Add(this.sysTempScanner);
                        }
                        if (LicenseState.auf())
                        {
                            this.pendingScanners.Add(this.ieTempFileScanner);
                        }
                    }

                    if (LicenseState.aug() || LicenseState.auh() || LicenseState.aui() || LicenseState.auj())
                    {
                        if (LicenseState.aug())
                        {
                            this.pendingScanners.Add(this.sysLogScanner);
                        }
                        if (LicenseState.auh())
                        {
                            this.pendingScanners.Add(this.memoryDumpScanner);
                        }
                        if (LicenseState.aui())
                        {
                            this.pendingScanners.Add(this.searchIndexScanner);
                        }
                        if (LicenseState.auj())
                        {
                            this.pendingScanners.Add(this.thumbCacheScanner);
                        }
                    }

                    if (LicenseState.atq())
                    {
                        this.pendingScanners.Add(this.recycleBinScanner);
                    }
                }

                if (LicenseState.auk() || LicenseState.aul() || LicenseState.aum())
                {
                    if (LicenseState.auk())
                    {
                        this.pendingScanners.Add(this.chromeCookieScanner);
                    }
                    if (LicenseState.aul())
                    {
                        this.pendingScanners.Add(this.firefoxCookieScanner);
                    }
                    if (LicenseState.aum())
                    {
                        this.pendingScanners.Add(this.edgeCookieScanner);
                    }
                }

                // As in the cookie-only branch, all queued scanners are reset before the first
                // Analyse call.
                foreach (FileScanner fileScanner in this.pendingScanners)
                {
                    fileScanner.Reset();
                }
                foreach (FileScanner fileScanner in this.pendingScanners)
                {
                    this.scanWorker = new BackgroundWorker();
                    fileScanner.Found -= new Scanner.FoundEventHandler(this.OnScannerFound);
                    fileScanner.ScanStarted -= new Scanner.ScanStartedEventHandler(this.OnScannerStarted);
                    fileScanner.Found += new Scanner.FoundEventHandler(this.OnScannerFound);
                    fileScanner.ScanStarted += new Scanner.ScanStartedEventHandler(this.OnScannerStarted);
                    // As in the deep cleaner, a failing scanner (the recycle bin without the shell) is
                    // logged and the scan goes on.
                    try
                    {
                        fileScanner.Analyse(this.scanWorker, null);
                    }
                    catch (Exception ex)
                    {
                        Logger.WriteErrorLog(ex.StackTrace);
                    }
                }
            }
        }
        catch (ThreadAbortException)
        {
            // On abort, the section thread and the countdown worker are stopped first. Then
            // StartScanning runs before the closing log line.
            GetCurrentProfile().LogLine(StringTable.Get(-1082053200));

            // Aborts the registry section thread if it is still running, so the next step does not
            // run beside it.
            if (this.sectionThread != null && this.sectionThread.IsAlive)
            {
                this.sectionThread.Abort();
            }
            // Cancellation is only requested; OnCountdownWorkerDoWork sees CancellationPending on
            // its next pass and leaves its loop.
            if (this.countdownWorker.IsBusy)
            {
                this.countdownWorker.CancelAsync();
            }
            // StartScanning runs between the two log lines written on abort.
            this.StartScanning();

            GetCurrentProfile().LogLine(StringTable.Get(-1082053300));
        }
        finally
        {
            // itemsScanned is the running total that OnItemFound increments for each registry
            // item examined.
            InvalidRegKeys.ItemsScanned = itemsScanned;

            TimeSpan elapsed = DateTime.Now.Subtract(started);
            GetCurrentProfile().LogLine(string.Format(StringTable.Get(-1082053283), elapsed.TotalSeconds));
            GetCurrentProfile().LogLine(string.Format(StringTable.Get(-1082053369), InvalidRegKeys.Count));
            GetCurrentProfile().LogLine(string.Format(StringTable.Get(-1082053337), InvalidRegKeys.ItemsScanned));
            GetCurrentProfile().LogLine(StringTable.Get(-1082053436) + DateTime.Now.ToString());

            // Runs on both the normal and the abort path, before the progress bar is completed.
            this.InvokeOnUiThread();
            // Posts completion to the UI thread, filling the bar and showing the registry total.
            this.FinishProgress(BrowserKind.System);
        }

        Thread.EndCriticalRegion();
    }

    /// <summary>
    /// Blocks the calling thread for about the given number of seconds while the countdown worker
    /// shows random entries from messages. If the worker is already busy it returns at once and no
    /// second countdown starts.
    /// </summary>
    private void CountdownDelay(int seconds, List<string> messages)
    {
        if (this.countdownWorker.IsBusy)
        {
            return;
        }

        // The worker reads this list by position, seconds first and messages second, so the order
        // must match OnCountdownWorkerDoWork.
        List<object> arguments = new List<object>();
        arguments.Add(seconds);
        arguments.Add(messages);

        this.countdownWorker.RunWorkerAsync(arguments);

        // Waits for the worker, pumping pending window messages with DoEvents and checking again
        // every 50 ms.
        while (this.countdownWorker.IsBusy)
        {
            Application.DoEvents();
            Thread.Sleep(50);
        }
    }

    /// <summary>
    /// Worker body for CountdownDelay; it ends when the time runs out, when cancellation is
    /// requested, or at once when messages is empty, so a group that saw no keys gets no padding.
    /// </summary>
    private void OnCountdownWorkerDoWork(object sender, DoWorkEventArgs e)
    {
        BackgroundWorker worker = sender as BackgroundWorker;

        List<object> arguments = e.Argument as List<object>;
        int seconds = (int) arguments[0];
        List<string> messages = arguments[1] as List<string>;

        DateTime started = DateTime.Now;
        Random rnd = new Random();

        // With no messages there is nothing to show, and rnd.Next(0, 0) would always give 0, an
        // index into an empty list.
        if (messages.Count == 0)
        {
            return;
        }

        // Runs while the whole elapsed seconds are at most seconds; since seconds stays below 60
        // here, Seconds equals the whole elapsed seconds. A value of 11 keeps the loop going until
        // 12 s have passed.
        while (seconds >= DateTime.Now.Subtract(started).Seconds)
        {
            if (worker.CancellationPending)
            {
                break;
            }

            // Next excludes its upper bound, so n is always a valid index into messages.
            int n = rnd.Next(0, messages.Count);

            if (this.IsHandleCreated)
            {
                // Posted without waiting, about every 50 ms, so the label changes roughly twenty
                // times a second; skipped while the control has no window handle.
                this.statusLabel.BeginInvoke(new Action<string>(this.ShowStatus), messages[n]);
            }

            Thread.Sleep(50);
        }
    }

    /// <summary>
    /// Runs on the UI thread, which owns the label; it shows the label each time in case it was
    /// hidden.
    /// </summary>
    private void ShowStatus(string text)
    {
        this.statusLabel.Visible = true;
        this.statusLabel.Text = text;
    }

    /// <summary>
    /// Handler for each scanner's Found event, raised off the UI thread. It runs UpdateCounts on
    /// the UI thread through Invoke, which blocks the scanner until each call returns.
    /// </summary>
    private void OnScannerFound(object sender, FoundEventArgs args)
    {
        if (!LicenseState.aun())
        {
            if (this.IsHandleCreated)
            {
                // Only the cookie label's Invoke is used when aun() is false, so UpdateCounts runs
                // once per found item.
                this.cookieCountLabel.Invoke(new Action<object, FoundEventArgs>(this.UpdateCounts), sender, args);
            }
        }
        else
        {
            if (this.IsHandleCreated)
            {
                // Each of these six Invoke calls runs UpdateCounts on the same UI thread, so every
                // found item runs it six times in a row.
                this.hintLabel.Invoke(new Action<object, FoundEventArgs>(this.UpdateCounts), sender, args);
                this.subHintLabel.Invoke(new Action<object, FoundEventArgs>(this.UpdateCounts), sender, args);
                this.groupLabel.Invoke(new Action<object, FoundEventArgs>(this.UpdateCounts), sender, args);
                this.footerLabel.Invoke(new Action<object, FoundEventArgs>(this.UpdateCounts), sender, args);
                this.recycleBinCountLabel.Invoke(new Action<object, FoundEventArgs>(this.UpdateCounts), sender, args);
                this.cookieCountLabel.Invoke(new Action<object, FoundEventArgs>(this.UpdateCounts), sender, args);
            }
        }
    }

    /// <summary>
    /// Handler for each scanner's ScanStarted event. It matches the scanner's Tag against
    /// StringTable entries and, on the UI thread, clears the status of the row that scanner belongs
    /// to.
    /// </summary>
    private void OnScannerStarted(object sender)
    {
        Scanner scanner = sender as Scanner;
        string tag = string.Empty;

        if (scanner != null)
        {
            tag = scanner.Tag as string;
        }

        if (!LicenseState.aun())
        {
            // The three tags compared here are the same ones UpdateCounts matches to the three
            // cookie scanners.
            if (!this.cookieRowCleared && (tag == StringTable.Get(-1082045855) || tag == StringTable.Get(-1082045835) || tag == StringTable.Get(-1082045938)))
            {
                this.Invoke(new Action(this.ClearRowStatusC));
            }
        }
        else
        {
            if (!this.tempRowCleared && (tag == StringTable.Get(-1082045821) || tag == StringTable.Get(-1082045713)))
            {
                this.Invoke(new Action(this.ClearTempRowStatus));
            }
            if (!this.systemRowCleared && (tag == StringTable.Get(-1082045802) || tag == StringTable.Get(-1082045787) || tag == StringTable.Get(-1082045767) || tag == StringTable.Get(-1082045873)))
            {
                this.Invoke(new Action(this.ClearSystemRowStatus));
            }
            // Unlike the other rows, the recycle bin row has no cleared flag guarding it, so it is
            // cleared each time that scanner starts.
            if (tag == StringTable.Get(-1082045731))
            {
                this.Invoke(new Action(this.ClearRecycleBinRowStatus));
            }
            if (!this.cookieRowCleared && (tag == StringTable.Get(-1082045855) || tag == StringTable.Get(-1082045835) || tag == StringTable.Get(-1082045938)))
            {
                this.Invoke(new Action(this.ClearRowStatusD));
            }
        }
    }

    /// <summary>
    /// Runs on the UI thread for each found item and rebuilds the totals. Only the scanner whose
    /// Tag matches, and whose flag is on, has its count refreshed; every group sum is then built
    /// from the stored per-scanner fields.
    /// </summary>
    private void UpdateCounts(object sender, FoundEventArgs args)
    {
        Scanner scanner = sender as Scanner;
        string tag = string.Empty;

        // Shows the found item's description, and hides the label when the description is null or
        // empty.
        this.statusLabel.Text = args.Item.Description;
        this.statusLabel.Visible = !string.IsNullOrEmpty(args.Item.Description);

        if (scanner != null)
        {
            tag = scanner.Tag as string;
        }

        // Count is the scanner's raw total; the Shown field is what ComputeRetainedCount derives
        // from it for the category, and that is what the group labels use.
        if (this.ieTempFileScanner != null && LicenseState.auf() && !string.IsNullOrEmpty(tag) && tag == StringTable.Get(-1082045821))
        {
            this.ieTempCount = this.ieTempFileScanner.Count;
            this.ieTempShown = this.ComputeRetainedCount(this.ieTempCount, CategoryKind.InternetTemp);
        }
        if (this.sysTempScanner != null && LicenseState.aue() && !string.IsNullOrEmpty(tag) && tag == StringTable.Get(-1082045713))
        {
            this.sysTempCount = this.sysTempScanner.Count;
            this.sysTempShown = this.ComputeRetainedCount(this.sysTempCount, CategoryKind.SystemTemp);
        }
        // && binds tighter than ||, so this reads as the Internet temp match or the system temp
        // match, the same two tests as above.
        if (this.ieTempFileScanner != null && LicenseState.auf() && !string.IsNullOrEmpty(tag) && tag == StringTable.Get(-1082045821) || this.sysTempScanner != null && LicenseState.aue() && !string.IsNullOrEmpty(tag) && tag == StringTable.Get(-1082045713))
        {
            this.tempTotal = this.sysTempCount + this.ieTempCount;
            this.tempShown = this.ieTempShown + this.sysTempShown;

            // The size text is recomputed only when the shown temp count has grown since the last
            // update, which saves a size sum for items that do not change the count.
            if (this.tempShown > this.previousTempTotal)
            {
                this.hintLabel.Text = this.GetTempTotalSize().ToString();
            }
            this.previousTempTotal = this.tempShown;

            // A count of zero or less shows the fallback string instead of a formatted number.
            this.groupLabel.Text = this.tempShown > 0 ? this.FormatItemCount(this.tempShown) : StringTable.Get(-1082037328);
        }

        if (this.sysLogScanner != null && LicenseState.aug() && !string.IsNullOrEmpty(tag) && tag == StringTable.Get(-1082045802))
        {
            this.logCount = this.sysLogScanner.Count;
            this.logShown = this.ComputeRetainedCount(this.logCount, CategoryKind.Logs);
        }
        if (this.memoryDumpScanner != null && LicenseState.auh() && !string.IsNullOrEmpty(tag) && tag == StringTable.Get(-1082045787))
        {
            this.memoryDumpCount = this.memoryDumpScanner.Count;
            this.memoryDumpShown = this.ComputeRetainedCount(this.memoryDumpCount, CategoryKind.MemoryDumps);
        }
        if (this.thumbCacheScanner != null && LicenseState.auj() && !string.IsNullOrEmpty(tag) && tag == StringTable.Get(-1082045767))
        {
            this.thumbCacheCount = this.thumbCacheScanner.Count;
            this.thumbCacheShown = this.ComputeRetainedCount(this.thumbCacheCount, CategoryKind.ThumbCache);
        }
        if (this.searchIndexScanner != null && LicenseState.aui() && !string.IsNullOrEmpty(tag) && tag == StringTable.Get(-1082045873))
        {
            this.searchIndexCount = this.searchIndexScanner.Count;
            this.searchIndexShown = this.ComputeRetainedCount(this.searchIndexCount, CategoryKind.Search);
        }
        // Same structure as the temp group: any of the four system cache scanners matching
        // rebuilds the system totals.
        if (this.sysLogScanner != null && LicenseState.aug() && !string.IsNullOrEmpty(tag) && tag == StringTable.Get(-1082045802) || this.memoryDumpScanner != null && LicenseState.auh() && !string.IsNullOrEmpty(tag) && tag == StringTable.Get(-1082045787) || this.thumbCacheScanner != null && LicenseState.auj() && !string.IsNullOrEmpty(tag) && tag == StringTable.Get(-1082045767) || this.searchIndexScanner != null && LicenseState.aui() && !string.IsNullOrEmpty(tag) && tag == StringTable.Get(-1082045873))
        {
            this.systemTotal = this.logCount + this.memoryDumpCount + this.thumbCacheCount + this.searchIndexCount;
            this.systemShown = this.logShown + this.memoryDumpShown + this.thumbCacheShown + this.searchIndexShown;

            if (this.systemShown > this.previousSystemTotal)
            {
                this.subHintLabel.Text = this.GetSystemTotalSize().ToString();
            }
            this.previousSystemTotal = this.systemShown;

            this.footerLabel.Text = this.systemShown > 0 ? this.FormatItemCount(this.systemShown) : StringTable.Get(-1082037328);
        }

        // The recycle bin updates its count, its byte total from SumSize, and both of its labels
        // in one step.
        if (this.recycleBinScanner != null && LicenseState.atq() && !string.IsNullOrEmpty(tag) && tag == StringTable.Get(-1082045731))
        {
            this.recycleBinCount = this.recycleBinScanner.Count;
            this.recycleBinBytes = this.recycleBinScanner.SumSize();
            this.recycleBinShown = this.ComputeRetainedCount(this.recycleBinCount, CategoryKind.RecycleBin);

            this.recycleBinCountLabel.Text = this.recycleBinShown > 0 ? this.FormatItemCount(this.recycleBinShown) : StringTable.Get(-1082037328);

            if (this.recycleBinShown > 0)
            {
                // The absolute value is taken before scaling, so a negative sum from SumSize is
                // shown as a positive size.
                this.recycleBinBytes = Math.Abs(this.recycleBinBytes);

                // The scaled value is formatted as a byte-size string such as "1.5 MB" by
                // StrFormatByteSize.
                long scaledBytes = this.ScaleToTenthLong(this.recycleBinBytes);
                this.recycleBinSizeLabel.Text = Mutual.StrFormatByteSize(scaledBytes);
            }
            else
            {
                this.recycleBinSizeLabel.Text = StringTable.Get(-1082037328);
            }
        }

        // A cookie scanner's selected flag is set once it reports, so the cookie total is shown
        // from then on even if its count is zero.
        if (this.chromeCookieScanner != null && LicenseState.auk() && !string.IsNullOrEmpty(tag) && tag == StringTable.Get(-1082045855))
        {
            this.chromeSelected = true;
            this.chromeCookieCount = this.chromeCookieScanner.Count;
        }
        if (this.firefoxCookieScanner != null && LicenseState.aul() && !string.IsNullOrEmpty(tag) && tag == StringTable.Get(-1082045835))
        {
            this.firefoxSelected = true;
            this.firefoxCookieCount = this.firefoxCookieScanner.Count;
        }
        if (this.edgeCookieScanner != null && LicenseState.aum() && !string.IsNullOrEmpty(tag) && tag == StringTable.Get(-1082045938))
        {
            this.edgeSelected = true;
            this.edgeCookieCount = this.edgeCookieScanner.Count;
        }

        // The cookie total is the plain sum of the three browser counts; no ComputeRetainedCount
        // is applied to cookies here.
        if (this.chromeSelected || this.firefoxSelected || this.edgeSelected)
        {
            this.cookieTotal = this.chromeCookieCount + this.firefoxCookieCount + this.edgeCookieCount;

            this.cookieCountLabel.Text = this.cookieTotal > 0 ? this.FormatItemCount(this.cookieTotal) : StringTable.Get(-1082037328);
        }

        // The grand total adds UpdateResultLabel's return value to the group totals. For example,
        // 5 from UpdateResultLabel, 3 temp, 0 system, 2 recycle bin and 0 cookies gives 10.
        int total = this.UpdateResultLabel() + this.tempShown + this.systemShown + this.recycleBinShown + this.cookieTotal;
        this.countLabel.Text = total > 0 ? this.FormatItemCount(total) : StringTable.Get(-1082037328);
    }

    /// <summary>
    /// Byte total of both temp scanners. When aun() is false each size is passed through
    /// ScaleSizeByRule with its count and category; otherwise the raw sizes are added.
    /// </summary>
    private RALNEZO.Size GetTempTotalSize()
    {
        long bytes = 0;

        if (!LicenseState.aun())
        {
            // Both scanner fields are dereferenced here without a null test, so the method relies
            // on both scanners existing.
            bytes = (long) (this.ScaleSizeByRule(this.ieTempCount, this.ieTempFileScanner.Size, CategoryKind.InternetTemp) + this.ScaleSizeByRule(this.sysTempCount, this.sysTempScanner.Size, CategoryKind.SystemTemp));
        }
        else
        {
            // Raw sizes are added, then converted to long for the Size constructor.
            bytes = (long) (this.ieTempFileScanner.Size + this.sysTempScanner.Size);
        }

        return new RALNEZO.Size(bytes);
    }

    /// <summary>
    /// One tenth of the byte count, rounded to a whole number.
    /// </summary>
    private RALNEZO.Size ApplyTenPercent(RALNEZO.Size size)
    {
        // Math.Round rounds halves to even, so 12345 becomes 1234.
        return new RALNEZO.Size((long) Math.Round(((long) size)*0.1));
    }

    /// <summary>
    /// Same rule as GetTempTotalSize, over the four system cache scanners.
    /// </summary>
    private RALNEZO.Size GetSystemTotalSize()
    {
        long bytes = 0;

        if (!LicenseState.aun())
        {
            bytes = (long) (this.ScaleSizeByRule(this.logCount, this.sysLogScanner.Size, CategoryKind.Logs) + this.ScaleSizeByRule(this.memoryDumpCount, this.memoryDumpScanner.Size, CategoryKind.MemoryDumps) + this.ScaleSizeByRule(this.thumbCacheCount, this.thumbCacheScanner.Size, CategoryKind.ThumbCache) + this.ScaleSizeByRule(this.searchIndexCount, this.searchIndexScanner.Size, CategoryKind.Search));
        }
        else
        {
            bytes = (long) (this.sysLogScanner.Size + this.memoryDumpScanner.Size + this.thumbCacheScanner.Size + this.searchIndexScanner.Size);
        }

        return new RALNEZO.Size(bytes);
    }

    /// <summary>
    /// Posts the completion step to the UI thread without waiting; nothing happens while the
    /// control has no window handle.
    /// </summary>
    private void FinishProgress(BrowserKind kind)
    {
        if (this.IsHandleCreated)
        {
            this.progressBar.BeginInvoke(new Action<bool, BrowserKind>(this.SetStepProgress), true, kind);
        }
    }

    /// <summary>
    /// With finished true, this completes the bar and the totals of the given kind. With finished
    /// false, it advances one step.
    /// </summary>
    private void SetStepProgress(bool finished, BrowserKind kind)
    {
        if (finished)
        {
            this.progressBar.Value = this.progressBar.Maximum;

            if (kind == BrowserKind.System)
            {
                this.ShowRegistryErrorTotal(true);
            }
            else if (kind == BrowserKind.Temporary)
            {
                this.ShowTempTotal(true);
            }
            else if (kind == BrowserKind.Caches)
            {
                this.ShowSystemTotal(true);
            }
            else if (kind == BrowserKind.Blue)
            {
                this.ShowRecycleBinTotal(true);
            }
            else if (kind == BrowserKind.Cookies)
            {
                this.ShowCookieTotal(true);
            }
        }
        else
        {
            // A step is taken only if it would not pass Maximum. For example, with Maximum 10,
            // Value 9 moves to 10, while Value 10 is left alone and the running total is not
            // refreshed.
            if (this.progressBar.Maximum >= this.progressBar.Value + 1)
            {
                if (kind == BrowserKind.System)
                {
                    this.ShowRegistryErrorTotal(false);
                }
                else if (kind == BrowserKind.Temporary)
                {
                    this.ShowTempTotal(false);
                }
                else if (kind == BrowserKind.Caches)
                {
                    this.ShowSystemTotal(false);
                }
                else if (kind == BrowserKind.Blue)
                {
                    this.ShowRecycleBinTotal(false);
                }
                else if (kind == BrowserKind.Cookies)
                {
                    this.ShowCookieTotal(false);
                }

                // The total for the kind is shown before the step, so the label and the bar change
                // in one UI-thread call.
                this.progressBar.Value += 1;
            }
        }
    }

    /// <summary>
    /// Posts a single step to the UI thread without waiting; like FinishProgress, it is skipped
    /// while the control has no window handle.
    /// </summary>
    private void AdvanceProgress(BrowserKind kind)
    {
        if (this.IsHandleCreated)
        {
            this.progressBar.BeginInvoke(new Action<bool, BrowserKind>(this.SetStepProgress), false, kind);
        }
    }

    /// <summary>
    /// Listener called from a section's scan thread for each candidate invalid key. It returns
    /// false at the first failed check, and true only after the key is added to currentSection,
    /// counted in Problems and logged.
    /// </summary>
    private bool TryAddRegistryItem(string name, string keyPath, string valueName, BrowserKind kind)
    {
        // Both the display name and the key path are required; an empty valueName means the key
        // itself is the item.
        if (string.IsNullOrEmpty(name) || string.IsNullOrEmpty(keyPath))
        {
            return false;
        }

        string rootKey = null;
        string subKey = null;
        // The key, or the named value under it, must still exist when it is checked.
        if (string.IsNullOrEmpty(valueName))
        {
            if (!Mutual.RegKeyExists(keyPath))
            {
                return false;
            }
        }
        else if (!Mutual.ValueNameExists(keyPath, valueName))
        {
            return false;
        }
        // Splits keyPath into root and subkey names, which the later checks and the BadRegKey node
        // use.
        if (!Mutual.ParseRegKeyPath(keyPath, ref rootKey, ref subKey))
        {
            return false;
        }
        // Entries on the ignore list from LicenseState.dbu() are skipped.
        if (Mutual.IsOnIgnoreList(keyPath, LicenseState.dbu()))
        {
            return false;
        }

        // The value is checked a second time through the parsed root and subkey.
        if (!string.IsNullOrEmpty(valueName))
        {
            if (!Mutual.ValueNameExists(rootKey, subKey, valueName))
            {
                return false;
            }
        }
        // Items found in cleanedItems by Mutual.IsFixedFiveDaysAgo are not reported again; the
        // check only runs when that list is present.
        if (this.cleanedItems != null && Mutual.IsFixedFiveDaysAgo(default(Mutual.TipOcisceneStavke), rootKey, subKey, valueName, this.cleanedItems))
        {
            return false;
        }

        // Demands full access to the key path under Code Access Security; a SecurityException
        // drops the item instead of letting it stop the scan.
        try
        {
            RegistryPermission permission = new RegistryPermission(RegistryPermissionAccess.AllAccess, keyPath);
            permission.Demand();
        }
        catch (SecurityException)
        {
            return false;
        }

        // currentSection is the section RunSection set before starting the scan thread, so the
        // node lands under the section being scanned.
        currentSection.RootNode.Nodes.Add(new BadRegKey(name, rootKey, subKey, valueName));
        InvalidRegKeys.Problems++;

        if (!string.IsNullOrEmpty(valueName))
        {
            GetCurrentProfile().LogLine(string.Format(StringTable.Get(-1082053412), name, keyPath, valueName));
        }
        else
        {
            GetCurrentProfile().LogLine(string.Format(StringTable.Get(-1082053463), name, keyPath));
        }

        // Counts are refreshed for the kind the section passed in.
        this.UpdateScanCounts(kind);
        return true;
    }

    /// <summary>
    /// Called from the section's scan thread. itemsScanned becomes the scanned total written out
    /// in RunScan.
    /// </summary>
    private void OnItemFound(string text)
    {
        itemsScanned++;
        // Posted to the UI thread, which owns the label, without waiting.
        if (this.IsHandleCreated)
        {
            this.statusLabel.BeginInvoke(new Action<string>(value => this.statusLabel.Text = value), text);
        }
    }

    /// <summary>
    /// Runs one registry section to completion on a background thread and blocks the caller until
    /// it ends. The section's root node is added to InvalidRegKeys only if the scan left at least
    /// one child node in it.
    /// </summary>
    public void RunSection(AppState section)
    {
        // Must be set before the thread starts, because TryAddRegistryItem adds its nodes to
        // currentSection.
        currentSection = section;
        GetCurrentProfile().LogLine(StringTable.Get(-1082053530) + section.GetDescription());
        section.RootNode.SectionName = section.GetDescription();
        GetCurrentProfile().LogLine(section.GetDescription());

        // The thread is kept in sectionThread so the abort handler in RunScan can stop it;
        // IsBackground keeps it from holding the process open.
        this.sectionThread = new Thread(currentSection.Scan);
        this.sectionThread.IsBackground = true;
        this.sectionThread.Start();
        // Join makes this call synchronous, so sections never run side by side and currentSection
        // stays the same for the whole scan.
        this.sectionThread.Join();

        // A short pause after the join, before the node count is read.
        Thread.Sleep(250);

        // A section that found nothing is not added, so InvalidRegKeys holds only non-empty
        // groups.
        if (section.RootNode.Nodes.Count > 0)
        {
            InvalidRegKeys.Add(section.RootNode);
        }

        GetCurrentProfile().LogLine(StringTable.Get(-1082053508) + section.GetDescription());
    }

    /// <summary>
    /// Sets the action button caption from the finished or the default resource, with surrounding
    /// whitespace trimmed.
    /// </summary>
    private void SetTitle(bool finished)
    {
        if (finished)
        {
            this.actionButton.Text = StringResources.ActionButtonFinishedText().Trim();
        }
        else
        {
            this.actionButton.Text = StringResources.ActionButtonText().Trim();
        }
    }

    /// <summary>
    /// Opens the results panel only when the results view's load worker is not busy.
    /// </summary>
    private void OnFooterNoteClick(object sender, EventArgs e)
    {
        if (!this.resultsView.loadWorker.IsBusy)
        {
            this.ShowPanel();
        }
    }

    /// <summary>
    /// Loads the results first, brings the view to the front and shows it, then keeps its tree in
    /// registryTree.
    /// </summary>
    public void ShowPanel()
    {
        this.resultsView.LoadResults();
        this.resultsView.BringToFront();
        this.resultsView.Visible = true;
        // The tree is read after LoadResults has run, so registryTree refers to the tree of the
        // view just loaded.
        this.registryTree = this.resultsView.GetTree();
    }

    /// <summary>
    /// Only hides the results view; registryTree and the loaded results are kept.
    /// </summary>
    public void HidePanel()
    {
        this.resultsView.Visible = false;
    }
}
