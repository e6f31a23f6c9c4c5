using System.Windows.Forms;

/// <summary>
///     Prompt shown when the unregistered program exits: buy (the close is cancelled and the key
///     dialog follows), exit, or stay
/// </summary>
public sealed class PurchaseDialog : ChoiceDialog<DialogResult>
{
    private readonly string _buyLink;

    public PurchaseDialog(int errorCount, bool a, string buyLink, bool needsRenewal, long size)
        : base(string.Format("{0} problems ({1}) are not fixed yet.", errorCount, Setup.Mutual.StrFormatByteSize(size)),
            DialogResult.Cancel,
            (needsRenewal ? "Renew" : "Buy", DialogResult.Yes),
            ("Exit", DialogResult.OK),
            ("Cancel", DialogResult.Cancel))
    {
        _buyLink = buyLink;
    }

    public void SetSelectedItem(MainForm owner)
    {
        Owner = owner;
    }

    public bool IsDismissed()
    {
        return Choice == DialogResult.OK;
    }

    public bool IsPurchased()
    {
        return Choice == DialogResult.Yes;
    }

    protected override void OnFormClosed(FormClosedEventArgs e)
    {
        base.OnFormClosed(e);
        if (IsPurchased())
        {
            Setup.Reviver.OpenReviverUrl(Setup.ReviverType.Web, _buyLink, false, false);
        }
    }
}
