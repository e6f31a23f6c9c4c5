/*
 * SysChkScanner collects the top-level folders matching a fixed pattern at the root of each ready
 * fixed or removable drive. It makes each one a scan path and hands the search for "CHKDSK*"
 * entries to FileScanner's Analyse.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;

namespace RALNEZO
{
    public class SysChkScanner : FileScanner
    {
        public SysChkScanner()
        {
            FindWhat= "CHKDSK*";
        }

        public override void Analyse(BackgroundWorker worker, DoWorkEventArgs e)
        {
            // Cleared on every run, so folders from an earlier run or from drives now gone are not
            // kept.
            ScanPaths.Clear();

            var dirs = new List<string>(32);
            foreach (var drive in DriveInfo.GetDrives())
            {
                // On cancellation, the base Analyse is never called and nothing is scanned.
                if (worker.CancellationPending) return;

                if (!drive.IsReady) continue;
                if (drive.DriveType != DriveType.Fixed && drive.DriveType != DriveType.Removable) continue;
                // An error from GetDirectories, such as access denied on a root, is not caught
                // here and ends Analyse.
                dirs.AddRange(Directory.GetDirectories(drive.Name, StringTable.Get(-963471185), SearchOption.TopDirectoryOnly));
            }
            foreach (var dir in dirs)
            {
                ScanPaths.Add(new ScanPath(dir, false));
            }
            base.Analyse(worker, e);
        }
    }
}
