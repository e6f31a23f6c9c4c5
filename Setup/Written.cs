using Microsoft.Win32;

namespace Setup
{
    /// <summary>
    /// Registration details as written to the program's settings key: the licence duration in
    /// months and the activation date as a unix timestamp. Null when not written.
    /// </summary>
    public static class Written
    {
        public static string Duration => Registry.GetValue(LicenseState.KeyName, "Duration", null) as string;
        public static string ActivationDate => Registry.GetValue(LicenseState.KeyName, "ActivationDate", null) as string;
    }
}
