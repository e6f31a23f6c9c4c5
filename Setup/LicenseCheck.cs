using System;
using Microsoft.Win32;

/// <summary>
/// The start-up check and the record of a running session.
/// </summary>
public static class LicenseCheck
{
    /// <summary>
    /// A copy may start when the licence state can be kept, i.e. its settings key opens for
    /// writing; a new, unregistered installation passes.
    /// </summary>
    public static bool avk()
    {
        try
        {
            using (var key = Registry.CurrentUser.CreateSubKey(LicenseState.SubKeyName))
                return key != null;
        }
        catch (Exception ex)
        {
            Setup.Logger.WriteErrorLog(ex.Message);
            return false;
        }
    }

    public static void avk(bool running)
    {
        LicenseState.Write("Running", running ? 1 : 0, RegistryValueKind.DWord);
    }
}
