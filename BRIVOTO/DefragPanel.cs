using ComponentFactory.Krypton.Toolkit;

/// <summary>
/// The file, recycle bin and cookie categories that a scan runs, named as on the results page.
/// </summary>
public sealed class DefragPanel : SettingsPanel
{
    public DefragPanel(params KryptonWrapLabel[] sideLabels)
        : base(TabKind.Export, sideLabels)
    {
        // One box per ScannerNames entry, indexes 0 to 9, so that array needs at least ten names.
        // Each box passes the same LicenseState value as both its second and third argument.
        AddCheckBox(ScanPanel.ScannerNames[0], LicenseState.atq, LicenseState.atq);
        AddCheckBox(ScanPanel.ScannerNames[1], LicenseState.aue, LicenseState.aue);
        AddCheckBox(ScanPanel.ScannerNames[2], LicenseState.auf, LicenseState.auf);
        AddCheckBox(ScanPanel.ScannerNames[3], LicenseState.aug, LicenseState.aug);
        AddCheckBox(ScanPanel.ScannerNames[4], LicenseState.auh, LicenseState.auh);
        AddCheckBox(ScanPanel.ScannerNames[5], LicenseState.auj, LicenseState.auj);
        AddCheckBox(ScanPanel.ScannerNames[6], LicenseState.aui, LicenseState.aui);
        AddCheckBox(ScanPanel.ScannerNames[7], LicenseState.auk, LicenseState.auk);
        AddCheckBox(ScanPanel.ScannerNames[8], LicenseState.aul, LicenseState.aul);
        AddCheckBox(ScanPanel.ScannerNames[9], LicenseState.aum, LicenseState.aum);
    }
}
