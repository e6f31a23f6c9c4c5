/*
 * Decides at startup whether the cleaner panel shows scan results at once or first walks an
 * unlicensed user through issue, renewal and purchase dialogs. It also keeps a count label in sync
 * with a detail label. It rescales child controls from size factors whenever the panel resizes,
 * and switches licence-dependent sections and the clear link. Most branches read licence state
 * through LicenseState.IsLicensed and act on the profile returned by GetCurrentProfile. Dialog
 * branches show the profile's overlay first and hide it in each handled outcome.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

public sealed partial class CleanerPanel : UserControl
{
    private void RunStartupCheck()
    {
        // Licensed users skip all prompts and reach the results call in the else branch, with its
        // final argument false.
        if (!LicenseState.IsLicensed())
        {

            // An unlicensed user with acceptedFlag equal to true gets the same results call as a
            // licensed one.
            if (acceptedFlag != null && acceptedFlag.Equals(true))
            {
                this.GetCurrentProfile().ShowScanResults(MainForm.BuildBadRegKeyTree(), GetCurrentProfile().RecycleBinScanner, GetCurrentProfile().TempScanner, GetCurrentProfile().InternetCacheScanner, GetCurrentProfile().LogScanner, GetCurrentProfile().MemoryDumpScanner, GetCurrentProfile().ThumbCacheScanner, GetCurrentProfile().SearchIndexScanner, GetCurrentProfile().ChromeCookieScanner, GetCurrentProfile().FirefoxCookieScanner, GetCurrentProfile().EdgeCookieScanner, false);
            }
            else
            {

                try
                {
                    var res = 0;
                    // When neither saved error file exists, res stays 0, and the dialog block
                    // below is skipped.
                    bool blFile = System.IO.File.Exists(Setup.Mutual.XmlRegistryErrorsPath) || System.IO.File.Exists(Setup.Mutual.XmlFileErrorsPath);

                    if (blFile)
                    {
                        res = this.ReadCookieCount();
                    }


                    // The overlay goes up before any modal dialog is created, so it covers the
                    // profile while the dialogs are open.
                    this.GetCurrentProfile().ShowOverlay();



                    bool flag1 = res > 0;

                    if (flag1)
                    {
                        // Ask User About issues found

                        var confirm_Issues = new ErrorDialog(res, GetCurrentProfile().Config.NeedsRenewal, GetCurrentProfile());

                        // The dialog is modal and owned by the profile, so WhatToDoNext is read
                        // only after the user closes it.
                        confirm_Issues.ShowDialog(GetCurrentProfile());



                        switch (confirm_Issues.WhatToDoNext())
                        {
                            case ErrorDialogResult.ClearErrorsNow:
                            case ErrorDialogResult.RenewLicenseThenClear:


                                var bPanel = new RenewalDialog(GetCurrentProfile().Config.NeedsRenewal);
                                bPanel.SetHost(this.GetCurrentProfile());


                                bPanel.ShowDialog(GetCurrentProfile());


                                this.GetCurrentProfile().HideOverlay();


                                break;

                            case ErrorDialogResult.NewLicense:

                                // The purchase link opens first; then the same renewal dialog as
                                // above is shown, reusing the bPanel variable declared in the
                                // earlier case.
                                Setup.Reviver.OpenReviverUrl(default(Setup.ReviverType), this.GetCurrentProfile().Config.Buylink, false, false);

                                bPanel = new RenewalDialog(GetCurrentProfile().Config.NeedsRenewal);
                                bPanel.SetHost(this.GetCurrentProfile());


                                bPanel.ShowDialog(GetCurrentProfile());


                                this.GetCurrentProfile().HideOverlay();

                                break;

                            case ErrorDialogResult.NotFreeContinue:



                                // Only this outcome passes true as the final argument to
                                // ShowScanResults.
                                this.GetCurrentProfile().ShowScanResults(MainForm.BuildBadRegKeyTree(), GetCurrentProfile().RecycleBinScanner, GetCurrentProfile().TempScanner, GetCurrentProfile().InternetCacheScanner, GetCurrentProfile().LogScanner, GetCurrentProfile().MemoryDumpScanner, GetCurrentProfile().ThumbCacheScanner, GetCurrentProfile().SearchIndexScanner, GetCurrentProfile().ChromeCookieScanner, GetCurrentProfile().FirefoxCookieScanner, GetCurrentProfile().EdgeCookieScanner, true);
                                this.GetCurrentProfile().HideOverlay();
                                break;

                            case ErrorDialogResult.ModifyPreferences:
                                this.GetCurrentProfile().HideOverlay();
                                break;

                            default:
                                // An unrecognised outcome throws, and the catch below handles it
                                // like any other failure in this block.
                                throw new ArgumentOutOfRangeException();


                        }
                    }

                }
                catch (Exception ex)
                {


                    // Any exception hides the overlay and returns to the main page, so the overlay
                    // does not stay up after a failed dialog flow.
                    this.GetCurrentProfile().HideOverlay();
                    this.GetCurrentProfile().ShowMainPage(false);
                    Console.WriteLine(ex.Message);



                }


            }
        }
        else
        {


            this.GetCurrentProfile().ShowScanResults(MainForm.BuildBadRegKeyTree(), GetCurrentProfile().RecycleBinScanner, GetCurrentProfile().TempScanner, GetCurrentProfile().InternetCacheScanner, GetCurrentProfile().LogScanner, GetCurrentProfile().MemoryDumpScanner, GetCurrentProfile().ThumbCacheScanner, GetCurrentProfile().SearchIndexScanner, GetCurrentProfile().ChromeCookieScanner, GetCurrentProfile().FirefoxCookieScanner, GetCurrentProfile().EdgeCookieScanner, false);

        }
    }


    void OnHelpLinkClick(object sender, EventArgs e)
    {
        // The profile's context menu opens anchored to ActionLink.
        this.GetCurrentProfile().ContextMenu.Show(this.ActionLink);
    }

    void OnInputChanged(object sender, EventArgs e)
    {
        this.UpdateResultLabel();
    }
    /// <summary>
    /// Returns the number shown in detailLabel, or 0 when the text is not an int. For example, "12"
    /// yields 12 and FormatItemCount(12); "abc" yields 0; "-5" yields -5, and the count label then
    /// gets a fixed table string.
    /// </summary>
    int UpdateResultLabel()
    {
        this.detailLabel.Invalidate();

        // If the text in the label is a number, it is parsed and returned

        var text = this.detailLabel.Text;
        int count = 0;

        if (IsNumeric(text))
        {
            // the number 0 is now replaced with the parsed labelvalue
            count = ParseIntOrZero(text);
        }
        this.countLabel.Text = count >= 0 ? this.FormatItemCount(count) : StringTable.Get(-1082037328);
        countLabel.Invalidate();
        return count;
    }

    // Check if the input is a number
    private static bool IsNumeric(string text)
    {
        // Text outside the int range fails to parse, so "99999999999" counts as 0.
        return int.TryParse(text, out var _);
    }

    // Parse user input value
    private int ParseIntOrZero(string text)
    {
        try
        {
            // Null text, bad format and overflow all make int.Parse throw, and each of these
            // returns 0.
            return int.Parse(text);
        }
        catch
        {
            return 0;
        }
    }

    void OnResize(object sender, EventArgs e)
    {
        this.RescaleLayout();
    }

    // Scales the child controls relative to the panel's size
    private void RescaleLayout()
    {



        // Both scale factors come from a LabelSetup built from the panel's current Size.
        var layout = new Setup.LabelSetup(this.Size, null);

        var forX = layout.RelativeX;
        var forY = layout.RelativeY;


        // Direct children whose Name matches any of the listed table strings keep their bounds.
        // The rest are multiplied; with forX 1.5, X 100 becomes 150 and width 136 becomes 204, and
        // the int casts truncate.
        foreach (Control c in this.Controls)
        {
            bool keepsBounds = c.Name == StringTable.Get(-1082044328) || c.Name == StringTable.Get(-1082044319) || c.Name == StringTable.Get(-1082044306) || c.Name == StringTable.Get(-1082044297) || c.Name == StringTable.Get(-1082044292) || c.Name == StringTable.Get(-1082044411) || c.Name == StringTable.Get(-1082044389) || c.Name == StringTable.Get(-1082044370) || c.Name == StringTable.Get(-1082044355) || c.Name == StringTable.Get(-1082043443) || c.Name == StringTable.Get(-1082043418);

            if (keepsBounds) { continue; }
            // Scaling multiplies the control's current bounds, so each resize starts from whatever
            // the previous call left.
            c.Location = new Point((int)(forX * c.Location.X), (int)(forY * c.Location.Y));
            c.Size = new Size((int)(forX * c.Size.Width), (int)(forY * c.Size.Height));
        }


        // Children of contentPanel are scaled with no exclusion list.
        foreach (Control c in contentPanel.Controls)
        {
            c.Location = new Point((int)(forX * c.Location.X), (int)(forY * c.Location.Y));
            c.Size = new Size((int)(forX * c.Size.Width), (int)(forY * c.Size.Height));

        }


        // These buttons are placed from fixed base values, not from their current bounds, so
        // repeated resizes do not compound. At factor 1, close sits at (480, 392) with size 136 by
        // 31.
        resultsView.closeButton.Location = new Point((int)(forX * 480), (int)(forY * 392));
        resultsView.exportButton.Location = new Point((int)(forX * 337), (int)(forY * 392));
        resultsView.closeButton.Size = new Size((int)(forX * 136), (int)(forY * 31));
        resultsView.exportButton.Size = new Size((int)(forX * 136), (int)(forY * 31));
        var res = 0;

        bool resultsExist = System.IO.File.Exists(Setup.Mutual.XmlRegistryErrorsPath) || System.IO.File.Exists(Setup.Mutual.XmlFileErrorsPath);

        if (resultsExist)
        {
            res = Setup.Mutual.LoadErrors;
        }

        // For unlicensed users, the cookie-issue count from file replaces any value loaded above.
        if (!LicenseState.IsLicensed())
        {
            res = Setup.Mutual.LoadCookiesIssuesFromFile();
        }

        if (!LicenseState.IsLicensed() && res > 0)
        {
            // Removing the handler before the conditional add keeps at most one subscription
            // across repeated resizes; removing a handler that was never added does nothing.
            this.clearLink.Click -= new EventHandler(this.OnUpgradeClicked);
            this.clearPanel.Visible = false;
            this.clearLink.Font = new System.Drawing.Font(StringTable.Get(-1082034130), 10.25f, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline);
            this.clearLink.Text = StringResources.UpgradeLinkText();
            // The upgrade handler is attached only while actionButton is enabled.
            if (actionButton.Enabled) { this.clearLink.Click += new EventHandler(this.OnUpgradeClicked); }
        }


        // Licensed users see none of these six sections.
        if (LicenseState.IsLicensed())
        {
            cookieSection.Visible = false;
            itemRowThree.Visible = false;
            detailsPanel.Visible = false;
            footerPanel.Visible = false;
            buttonPanel.Visible = false;
            helpGroup.Visible = false;
        }

        // The chained assignment makes all four controls visible only when licensed.
        this.noticeLabel.Visible = this.middleSeparator.Visible = this.bottomSeparator.Visible = this.panelOne.Visible = LicenseState.IsLicensed();
    }
    protected override void Dispose(bool disposing)
    {
        // Components are released only on an explicit dispose, not during finalisation.
        if (disposing && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }
}
