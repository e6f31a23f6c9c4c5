/// <summary>
///     Upsell shown unregistered when saved scan results hold problems
/// </summary>
public sealed class ErrorDialog : ChoiceDialog<ErrorDialog.ErrorDialogResult>
{
    /// <summary>
    /// Same order as the global ErrorDialogResult, which names the same choices for WhatToDoNext.
    /// </summary>
    public enum ErrorDialogResult
    {
        Close,
        Breakdown,
        CleanDownload,
        GoToHub,
        OneTimes
    }

    public ErrorDialog(int errorCount, bool needsRenewal, MainForm owner)
        : base(string.Format("{0} problems found. Registration is needed to fix them.", errorCount),
            ErrorDialogResult.Close,
            needsRenewal ? ("Renew", ErrorDialogResult.CleanDownload) : ("Fix", ErrorDialogResult.Breakdown),
            ("Buy", ErrorDialogResult.GoToHub),
            ("Results", ErrorDialogResult.OneTimes),
            ("Close", ErrorDialogResult.Close))
    {
    }

    public ErrorDialogResult GetResult()
    {
        return Choice;
    }

    public global::ErrorDialogResult WhatToDoNext()
    {
        return (global::ErrorDialogResult)Choice;
    }
}

/// <summary>
/// ErrorDialog's choices under the names CleanerPanel uses.
/// </summary>
public enum ErrorDialogResult
{
    ModifyPreferences,
    ClearErrorsNow,
    RenewLicenseThenClear,
    NewLicense,
    NotFreeContinue
}
