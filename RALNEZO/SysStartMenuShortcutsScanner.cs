using System;

namespace RALNEZO
{
    /// <summary>
    /// Finds shortcuts under the all-users start menu programs folder whose targets no longer
    /// exist.
    /// </summary>
    public class SysStartMenuShortcutsScanner : FileScanner
    {
        public SysStartMenuShortcutsScanner()
            : base(System.Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData) + "\\Microsoft\\Windows\\Start Menu\\Programs", "*.lnk", true)
        {
        }

        /// <summary>
        /// Override the default behavior of the Validate scanner
        /// to "TRUE" if the link target does not exist.
        /// </summary>
        /// <param name="shortcutFilename"></param>
        /// <returns></returns>
        protected override bool Validate(string shortcutFilename)
        {
            // Inverted so that a broken link counts as a match to delete.
            return !Win32.DoesShortcutTargetExist(shortcutFilename);
        }
    }
}
