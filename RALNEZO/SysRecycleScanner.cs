/*
 * Lists the recycle bin through the Shell COM folder, wrapping each entry in a BinItem that is
 * added and announced one by one. Deletion does not remove entries individually. It empties every
 * bin with a single SHEmptyRecycleBin call. If that returns nonzero, it falls back to removing the
 * system drive's $Recycle.Bin folder through cmd. On success it reports the full listed count as
 * deleted.
 */
using System;
using System.Security.Permissions;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.ComponentModel;

namespace RALNEZO
{
    public partial class SysRecycleScanner : Scanner
    {
        [DllImport("Shell32.dll", CharSet = CharSet.Unicode)]
        private static extern int SHEmptyRecycleBin(IntPtr hwnd, string pszRootPath, EmptyRecycleFlags dwFlags);

        [DllImport("Shell32.dll")]
        private static extern IntPtr SHUpdateRecycleBinIcon();


        public SysRecycleScanner()
        {
        }

        public override void Analyse(BackgroundWorker worker, DoWorkEventArgs e)
        {
            // The folder is a COM object, released after the loop.
            Shell32.Folder recycleBin = Win32.GetRecycleBin();

            foreach (Shell32.FolderItem2 item in recycleBin.Items())
            {
                // Leaving the loop still runs the release below.
                if (worker.CancellationPending)
                    break;

                // Each shell item is wrapped, stored with AddItem, then announced through OnFound,
                // in that order.
                BinItem binItem = new BinItem(item);

                this.AddItem(binItem);
                this.OnFound(this, new FoundEventArgs(binItem));
            }

            System.Runtime.InteropServices.Marshal.ReleaseComObject(recycleBin);
        }

        /// <summary>
        /// Empties every drive's recycle bin silently; a null root path covers all drives. Returns
        /// false when emptying failed.
        /// </summary>
        internal bool EmptyRecycleBinWrapper()
        {
            try
            {
                // The flags suppress the confirmation dialog, the progress window and the sound.
                // Any nonzero result counts as failure and triggers the fallback.
                int result = SHEmptyRecycleBin(IntPtr.Zero, null, EmptyRecycleFlags.SHERB_NOCONFIRMATION | EmptyRecycleFlags.SHERB_NOPROGRESSUI | EmptyRecycleFlags.SHERB_NOSOUND);
                if (result != 0)
                {
                    Setup.Logger.WriteErrorLog("SHEmptyRecycleBin: result= " + result);

                    ProcessStartInfo startInfo = new ProcessStartInfo();
                    // "echo y|" answers the prompt that rd /s raises. Only the system drive's bin
                    // is touched.
                    startInfo.Arguments = "/c echo y|rd /s %systemdrive%\\$Recycle.Bin";
                    startInfo.FileName = "cmd";
                    startInfo.CreateNoWindow = true;
                    try
                    {
                        using (Process process = Process.Start(startInfo))
                        {
                            // The method waits for cmd to exit so the icon refresh follows the
                            // removal. The exit code is not checked, so this path returns true.
                            process.WaitForExit();
                        }
                        SHUpdateRecycleBinIcon();
                    }
                    catch (Exception e)
                    {
                        Setup.Logger.WriteErrorLog(e.ToString());
                        return false;
                    }
                }
                return true;
            }
            catch (AccessViolationException e)
            {
                // The native call's access violations are logged here, and the method ends by
                // returning false.
                Setup.Logger.WriteErrorLog("AccessViolationException: Trying another method to empty the recycle bin. " + e.ToString());
            }
            catch (Exception e)
            {
                Setup.Logger.WriteErrorLog(e.ToString());
            }
            return false;
        }

        public override int DeleteTargets(int howMany, bool wipeFreeSpace, BackgroundWorker worker, DoWorkEventArgs e, bool fromDeepClean)
        {
            // Reports every listed item as deleted once emptying succeeded, and none when it failed.
            this.DeletedCount = EmptyRecycleBinWrapper() ? this.Count : 0;
            return this.DeletedCount;
        }
    }
}
