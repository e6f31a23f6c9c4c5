/// <summary>
///     Upsell shown unregistered before restore points or found items are handled
/// </summary>
public sealed class CreatePointDialog : ChoiceDialog<CreatePointDialog.CreatePointChoice>
{
    /// <summary>
    /// The same four choices under the names of its three callers (restore page, main form, deep
    /// cleaner): register, renew, buy, cancel.
    /// </summary>
    public enum CreatePointChoice
    {
        No, Cancel = No, cDoNotDelete = No,
        Ok, Register = Ok, cUpdateSize = Ok,
        YesCpp, Activate = YesCpp, cClose = YesCpp,
        YesBuy, BuyPremium = YesBuy, cBuy = YesBuy
    }

    public CreatePointDialog(int count, string size, bool needsRenewal, bool a = false, bool b = false, bool c = true, object d = null)
        : base(count > 0 ? string.Format("Registration is needed for this. Items: {0} {1}", count, size) : "Registration is needed for this.",
            CreatePointChoice.No,
            needsRenewal ? ("Renew", CreatePointChoice.YesCpp) : ("Register", CreatePointChoice.Ok),
            ("Buy", CreatePointChoice.YesBuy),
            ("Cancel", CreatePointChoice.No))
    {
    }

    public CreatePointChoice GetChoice()
    {
        return Choice;
    }
}
