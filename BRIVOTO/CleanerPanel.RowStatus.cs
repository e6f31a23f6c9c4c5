/*
 * Declares the panel's public delegate types for progress, found-file, completion, value-change
 * and per-category count callbacks, plus private delegates for status text, flag changes and
 * per-browser row updates. The Update*Row methods refresh one total row each by calling its
 * Show*Total method with false. The Clear methods reset a row's labels to one shared StringTable
 * text and, for the cookie, temp and system rows, also set that row's cleared flag.
 */
using System.Diagnostics;
using System.Threading;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;
using Setup;
using ThreadState = System.Threading.ThreadState;
using RALNEZO;

public sealed partial class CleanerPanel : UserControl
{
    /// <summary>
    /// Receives the sender together with a single float value named leftPercent.
    /// </summary>
    public delegate void ProgressChangedHandler(object sender, float leftPercent);

    public delegate void FileFoundHandler(object sender, FoundEventArgs foundEventArgs);

    public delegate void CompletedHandler();

    public delegate void ValueChangedHandler(object sender);

    /// <summary>
    /// The count callbacks take no arguments and return nothing, so a receiver gets no count value
    /// through the call itself.
    /// </summary>
    public delegate void BlueCountCallback();

    public delegate void TemporaryCountCallback();

    public delegate void CookiesCountCallback();

    public delegate void CachesCountCallback();

    public delegate void SystemCountCallback();

    private delegate void StatusMessageHandler(string text);

    private delegate void FlagChangedHandler(bool value);

    /// <summary>
    /// Carries a flag together with the BrowserKind the row belongs to.
    /// </summary>
    private delegate void RowUpdateHandler(bool value, BrowserKind browser);

    /// <summary>
    /// Each Update*Row method refreshes one total row through the Show method it calls, passing
    /// false.
    /// </summary>
    private void UpdateRegistryRow()
    {
        ShowRegistryErrorTotal(false);
    }

    private void UpdateTempRow()
    {
        ShowTempTotal(false);
    }

    private void UpdateSystemRow()
    {
        ShowSystemTotal(false);
    }

    private void UpdateRecycleBinRow()
    {
        ShowRecycleBinTotal(false);
    }

    private void UpdateCookieRow()
    {
        ShowCookieTotal(false);
    }

    /// <summary>
    /// Sets cookieRowCleared before resetting cookieCountLabel; ClearRowStatusD below does the same
    /// two steps.
    /// </summary>
    private void ClearRowStatusC()
    {
        cookieRowCleared = true;
        cookieCountLabel.Text = StringTable.Get(-1082037328
            );
    }

    /// <summary>
    /// Sets tempRowCleared, then puts the shared StringTable text into both groupLabel and
    /// hintLabel.
    /// </summary>
    private void ClearTempRowStatus()
    {
        tempRowCleared = true;
        groupLabel.Text = StringTable.Get(-1082037328
            );
        hintLabel.Text = StringTable.Get(-1082037328
            );
    }

    /// <summary>
    /// Sets systemRowCleared, then puts the shared text into footerLabel and subHintLabel.
    /// </summary>
    private void ClearSystemRowStatus()
    {
        systemRowCleared = true;
        footerLabel.Text = StringTable.Get(-1082037328
            );
        subHintLabel.Text = StringTable.Get(-1082037328
            );
    }

    /// <summary>
    /// Resets both the count and size labels of the recycle-bin row to the shared text.
    /// </summary>
    private void ClearRecycleBinRowStatus()
    {
        recycleBinCountLabel.Text = StringTable.Get(-1082037328
            );
        recycleBinSizeLabel.Text = StringTable.Get(-1082037328
            );
    }

    private void ClearRowStatusD()
    {
        cookieRowCleared = true;
        cookieCountLabel.Text = StringTable.Get(-1082037328
            );
    }
}
