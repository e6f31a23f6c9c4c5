using ComponentFactory.Krypton.Toolkit;
using Papirkurv;

/// <summary>
/// The registry sections that a scan runs, in RunScan's order, each named by its own description.
/// </summary>
public sealed class BackupPanel : SettingsPanel
{
    public BackupPanel(params KryptonWrapLabel[] sideLabels)
        : base(TabKind.Import, sideLabels)
    {
        // Each scanner is created only to read its description. The same LicenseState member is
        // passed for both flags of a row.
        AddCheckBox(new BadRegKeyGroupA().GetDescription(), LicenseState.att, LicenseState.att);
        AddCheckBox(new BadRegKeyGroupI().GetDescription(), LicenseState.atv, LicenseState.atv);
        AddCheckBox(new LocalMachineRunScanner().GetDescription(), LicenseState.atw, LicenseState.atw);
        AddCheckBox(new BadRegKeyGroupC().GetDescription(), LicenseState.atx, LicenseState.atx);
        AddCheckBox(new BadRegKeyGroupD().GetDescription(), LicenseState.atz, LicenseState.atz);
        // GroupB is added after GroupD, so reordering these lines changes the displayed order.
        AddCheckBox(new BadRegKeyGroupB().GetDescription(), LicenseState.aty, LicenseState.aty);
        AddCheckBox(new CurrentUserRunScanner().GetDescription(), LicenseState.aua, LicenseState.aua);
        AddCheckBox(new UninstallEntryScanner().GetDescription(), LicenseState.aub, LicenseState.aub);
        AddCheckBox(new BadRegKeyGroupG().GetDescription(), LicenseState.auc, LicenseState.auc);
        AddCheckBox(new BadRegKeyGroupH().GetDescription(), LicenseState.aud, LicenseState.aud);
    }
}
