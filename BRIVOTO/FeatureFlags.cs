namespace BRIVOTO
{
    /// <summary>
    /// One flag per deep-cleaner category, numbered as the 53 option boxes: 01 to 08 are the
    /// first group (chk_Windows to chk_WinInstaller), 09 to 53 are chk_Feature09 to chk_Feature53.
    /// </summary>
    public class FeatureFlags
    {
        public bool FeatureFlag01, FeatureFlag02, FeatureFlag03, FeatureFlag04, FeatureFlag05, FeatureFlag06,
            FeatureFlag07, FeatureFlag08, FeatureFlag09, FeatureFlag10, FeatureFlag11, FeatureFlag12,
            FeatureFlag13, FeatureFlag14, FeatureFlag15, FeatureFlag16, FeatureFlag17, FeatureFlag18,
            FeatureFlag19, FeatureFlag20, FeatureFlag21, FeatureFlag22, FeatureFlag23, FeatureFlag24,
            FeatureFlag25, FeatureFlag26, FeatureFlag27, FeatureFlag28, FeatureFlag29, FeatureFlag30,
            FeatureFlag31, FeatureFlag32, FeatureFlag33, FeatureFlag34, FeatureFlag35, FeatureFlag36,
            FeatureFlag37, FeatureFlag38, FeatureFlag39, FeatureFlag40, FeatureFlag41, FeatureFlag42,
            FeatureFlag43, FeatureFlag44, FeatureFlag45, FeatureFlag46, FeatureFlag47, FeatureFlag48,
            FeatureFlag49, FeatureFlag50, FeatureFlag51, FeatureFlag52, FeatureFlag53;
    }
}
