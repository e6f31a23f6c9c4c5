/*
 * Two scanners built on FileScanner. MmediaAdobeFlashScanner lists each folder under a fixed
 * folder in the roaming application data as a cookie item, then lets the base class scan the
 * #SharedObjects folder below it. Its delete pass runs the base deletion first and then removes
 * the recorded folders recursively. Analyse must run before DeleteTargets, because deletion reads
 * the folder list that Analyse stores. RecycleQuick lists the shell Recycle Bin through Shell32
 * items and keeps a running size total. It empties the whole bin with SHEmptyRecycleBin, and when
 * that call returns non-zero it falls back to removing the bin folder on drive C with cmd.exe.
 */
using System;
using System.ComponentModel;
using System.IO;
using Setup;

namespace RALNEZO
{
    public class MmediaAdobeFlashScanner : FileScanner
    {
        /// <summary>
        /// Set by Analyse and read by DeleteTargets. It stays null until Analyse finds the base
        /// folder, and while it is null DeleteTargets skips the folder removal.
        /// </summary>
        private string[] userFolders;
        /// <summary>
        /// Hands the base scanner the #SharedObjects folder, a match-all pattern and true as the
        /// third argument; what that flag means is decided by FileScanner.
        /// </summary>
        public MmediaAdobeFlashScanner()
            : base(
                Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) +
                     "\\MacromediaFlacCookies\\#SharedObjects", "*.*", true)
        {
        }

        public override void Analyse(BackgroundWorker worker, DoWorkEventArgs e)
        {
            var baseFolder =
                Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) +
                     "\\MacromediaFlacCookies";
            // Without the base folder, nothing is listed and base.Analyse is skipped too, so no
            // files are collected at all.
            if (!Directory.Exists(baseFolder))
                return;
            userFolders = Directory.GetDirectories(baseFolder);
            for (var i = 0; i < userFolders.Length; i++)
            {
                // Drops the first character of each folder's name, so a folder named "Xuser"
                // yields "user"; a one-character name yields an empty string.
                var userName = Path.GetFileName(userFolders[i]).Substring(1);
                // The item's first argument is the folder's index in userFolders. The description
                // is fixed text, and the last argument is null.
                var item = new CookieItem(i, userName,
                    "[macromedia flash cookies with IsMembers values]",
                    null);
                // Each folder item is stored and then reported through OnFound, ahead of the file
                // items that the base scan adds afterwards.
                AddItem(item);
                OnFound(this, new FoundEventArgs(item));
            }
            base.Analyse(worker, e);
        }

        public override int DeleteTargets(int howMany, bool wipeFreeSpace, BackgroundWorker worker, DoWorkEventArgs e, bool fromDeepClean)
        {
            // The base deletion runs first and its count is kept as the result; removing the
            // folders below adds nothing to DeletedCount.
            DeletedCount = base.DeleteTargets(howMany, wipeFreeSpace, worker, e, fromDeepClean);
            //then remove other files/folders
            if (userFolders != null)
            {
                for (var j = 0; j < userFolders.Length; j++)
                {
                    // The existence check skips a folder that is already gone, for example one
                    // emptied and removed by the base pass. Delete with true removes all of its
                    // contents, and an IO error there propagates to the caller.
                    if (Directory.Exists(userFolders[j]))
                        Directory.Delete(userFolders[j], true);
                }
            }
            
            return DeletedCount;
        }
    }

    public class RecycleQuick : FileScanner
    {
        /// <summary>
        /// Sum of the item sizes added by StartCollecting. Only Reset sets it back to zero, so
        /// collecting twice without a Reset counts the bin twice.
        /// </summary>
        private long totalSize;

        /// <summary>
        /// With a null root path, SHEmptyRecycleBin empties the recycle bins on all drives; a
        /// return value of 0 means success.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("Shell32.dll", CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
        private static extern int SHEmptyRecycleBin(IntPtr hwnd, string pszRootPath, EmptyRecycleFlags dwFlags);
        /// <summary>
        /// Refreshes the shell's recycle bin icon after the bin folder was removed outside the
        /// shell.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("Shell32.dll")]
        private static extern IntPtr SHUpdateRecycleBinIcon();

        public RecycleQuick()
        {
        }

        /// <summary>
        /// Collects items with their real sizes; passing true for zeroSizes would record every size as
        /// zero.
        /// </summary>
        public override void Analyse(BackgroundWorker worker, DoWorkEventArgs e)
        {
            // Unlike the flash scanner, this never calls base.Analyse, so FileScanner's own folder
            // scan does not run for this class.
            OnScanStarted(this);
            StartCollecting(worker, false);
        }

        public override int DeleteTargets(int howMany, bool wipeFreeSpace, BackgroundWorker worker, DoWorkEventArgs e, bool fromDeepClean)
        {

            DeletedCount = 0;
            // A pending cancellation or a zero count returns 0 without touching the bin. Otherwise
            // the result is whatever DeleteFiles returns.
            if (worker.CancellationPending || howMany == 0) return DeletedCount;
            DeletedCount += DeleteFiles(worker, howMany);
            return DeletedCount;
        }


        /// <summary>
        /// Adds one FileItem per top-level bin entry, and each entry may be a file or a folder.
        /// worker may be null; a pending cancellation stops the loop and keeps the items collected
        /// so far.
        /// </summary>
        public void StartCollecting(BackgroundWorker worker, bool zeroSizes)
        {
            var recycleBin = Win32.GetRecycleBin();

            foreach (Shell32.FolderItem2 item in recycleBin.Items())
            {
                if (worker != null && worker.CancellationPending)
                {
                    break;
                }
                //item could also be folder

                var path = item.Path;
                // Passing true skips the recursive size walk entirely.
                var itemSize = zeroSizes ? 0 : GetItemSize(item);
                var fileItem = new FileItem(path, itemSize, item.IsFolder);

                // Items are added straight to base.Items rather than through AddItem, then
                // reported through OnFound.
                base.Items.Add(fileItem);

                OnFound(this, new FoundEventArgs(fileItem));
                totalSize += itemSize;
            }

            // Releases the COM object for the bin once the loop has finished.
            System.Runtime.InteropServices.Marshal.ReleaseComObject(recycleBin);
        }

        /// <summary>
        /// Sizes an entry in two stages. First, any non-folder, and any folder whose shell size is
        /// non-zero, is measured with FileInfo on its path, and any exception there gives 0.
        /// Second, the remaining folders return 0 if they are links, or their shell size if the
        /// type text matches; otherwise the sizes of their children are summed recursively.
        /// </summary>
        private long GetItemSize(Shell32.FolderItem item)
        {
            try
            {
                // For example, a folder whose shell Size is 0 fails this test and goes on to the
                // type check and recursive walk below.
                if (!item.IsFolder || item.Size != 0)
                {
                    return new FileInfo(item.Path).Length;
                }
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
                return 0;
            }

            long itemSize = 0;
            try
            {
                if (item.IsLink)
                    return 0;

                // Reaching this point means the item is a folder whose shell size was 0. The type
                // text is lower-cased before the match.
                if (item.Type.ToLower().Contains("file") ||
                    item.Type.ToLower().Contains("datei") ||
                    item.Size > 0)
                    return item.Size;

                //recurse folder

                var targetFolder = (Shell32.Folder) item.GetFolder;
                foreach (Shell32.FolderItem2 relativeItem in targetFolder.Items())
                {
                    // Each child is sized by the same two-stage rule. If an exception occurs
                    // partway through, the loop stops and the sum gathered so far is returned.
                    itemSize += GetItemSize(relativeItem);
                }

            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
            }

            return itemSize;
        }

        /// <summary>
        /// Returns the total gathered since the last Reset; it does not query the bin again.
        /// </summary>
        public long SumSize()
        {
            return totalSize;
        }

        /// <summary>
        /// Empties the whole bin whatever howMany is, and returns howMany as the deleted count, or 0
        /// when the shell call and the fallback both failed.
        /// </summary>
        public int DeleteFiles(BackgroundWorker worker, int howMany)
        {
            try
            {
                // The flags suppress the confirmation dialog, the progress window and the sound.
                // The null root path covers every drive.
                int retval = SHEmptyRecycleBin(IntPtr.Zero, null,
                                               EmptyRecycleFlags.SHERB_NOCONFIRMATION |
                                               EmptyRecycleFlags.SHERB_NOPROGRESSUI |
                                               EmptyRecycleFlags.SHERB_NOSOUND);
                if (retval != 0)
                {
                    Logger.WriteErrorLog("inBuild Fix didn't release recycle bin, code " + retval.ToString());
                    // Runs rd /s /q on the fixed c:\$Recycle.Bin path without a window; bins on
                    // other drives are not touched by this step.
                    var info = new System.Diagnostics.ProcessStartInfo
                    {
                        Arguments = "/C rd /s /q c:\\$Recycle.Bin /Q",
                        FileName = "cmd.exe",
                        CreateNoWindow = true
                    };
                    try
                    {
                        using (var proc = System.Diagnostics.Process.Start(info))
                        {
                            // Waits for the command to finish, but its exit code is not read;
                            // starting and waiting without an exception is enough to return
                            // howMany.
                            proc.WaitForExit();
                        }
                        SHUpdateRecycleBinIcon();

                    }
                    catch (Exception e)
                    {
                        Logger.WriteErrorLog(e.ToString());
                        // Only an exception while starting or waiting for the process gives 0.
                        return 0;
                    }

                    return howMany;
                }

            }
            catch (AccessViolationException e)
            {
                // An access violation is caught apart from other exceptions only for its log text.
                // Both catch paths fall through to return howMany.
                Logger.WriteErrorLog("rescue Fix didn't release recycle bin, \r\n" + e.ToString());
            }
            catch (Exception e)
            {
                Logger.WriteErrorLog(e.ToString());
            }
            return howMany;
            
        }

        /// <summary>
        /// Deletes up to howMany non-folder entries from the bin, one at a time, with File.Delete,
        /// and raises OnDelete after each one. Skipped folders and failed deletes do not count
        /// toward the limit. With howMany 0, the method returns on the first entry; a negative
        /// value never equals count, so every file is attempted.
        /// </summary>
        public void FixSome(int howMany)
        {
            var recycleBin = Win32.GetRecycleBin();
            var items = recycleBin.Items();
            var count = 0;

            foreach (Shell32.FolderItem item in items)
            {
                if (count == howMany)
                    return;

                try
                {
                    if (item.IsFolder)
                        continue;

                    File.Delete(item.Path);

                    // Pauses 100 ms per file when howMany is above 10 and 500 ms otherwise; for
                    // example, howMany 5 takes at least 2.5 s.
                    System.Threading.Thread.Sleep(howMany > 10 ? 100 : 500);
                    OnDelete(this, 0);
                    count++;
                }
                catch (Exception e)
                {
                    Logger.WriteErrorLog(string.Format(Resources.RecycleQuickFixDeleteError, e.Message), 0);
                    Console.WriteLine(e.Message);
                }
                
            }
        }

        /// <summary>
        /// Clears both the total and Items, so the next collection starts from zero.
        /// </summary>
        public override void Reset()
        {
            totalSize = 0;
            Items.Clear();
        }
    }
}
