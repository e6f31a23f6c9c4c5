using System;
using System.Diagnostics;
using Microsoft.Win32;

namespace Setup
{
    public enum ReviverType
    {
        Web,
        Post,
        Local,
        Uninstall,
        Terms,
        Hyperlink,
        Free,
        buyLink,
        DeepCleaner
    }

    public static class Reviver
    {
        public static string GetKeyFromRegister => Mutual.RegisteredKey;

        /// <summary>
        /// Written by GetReviverConfig; null before that has run or when it found no adapter.
        /// </summary>
        public static string GetMacFromRegistry => Registry.GetValue(LicenseState.KeyName, "Mac", null) as string;

        // Opens the page in the default browser; where none can be started the page stays closed.
        public static void OpenReviverUrl(ReviverType type, string url, bool a = false, bool b = false)
        {
            try
            {
                // Only url is used; type and the two flags change nothing.
                Process.Start(url);
            }
            catch (Exception ex)
            {
                Logger.WriteErrorLog(ex.Message);
            }
        }
    }
}
