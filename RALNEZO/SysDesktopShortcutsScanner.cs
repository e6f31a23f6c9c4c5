/*
 * SysDesktopShortcutsScanner scans the desktop folder for files matching a fixed pattern and keeps
 * only the shortcuts whose target no longer exists.
 */
using System;
namespace RALNEZO
{
    public class SysDesktopShortcutsScanner : FileScanner
    {
        public SysDesktopShortcutsScanner()
            : base(Environment.GetFolderPath(Environment.SpecialFolder.Desktop), StringTable.Get(-963462047), true)
        {
        }

        /// <summary>
        /// Returns true only when the shortcut's target is missing.
        /// </summary>
        protected override bool Validate(string shortcutFilename)
        {
            return !Win32.DoesShortcutTargetExist(shortcutFilename);
        }
    }
}
