/*
 * Scans the user temp folder and the Windows Temp folder for every file. After a deletion that
 * removed something, it also prunes top-level subfolders of the user temp folder that hold no
 * files at any depth.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace RALNEZO
{
    public class SysTempScanner : FileScanner
    {
        public SysTempScanner()
        {
            this.ScanPaths.AddRange(new ScanPath[] {
                new ScanPath(Path.GetTempPath(),true),
                new ScanPath(System.Environment.GetEnvironmentVariable("Systemroot") + "\\Temp", false),
            });
            // "*" matches every file name.
            this.FindWhat = "*";
        }

        public override void Analyse(System.ComponentModel.BackgroundWorker worker, System.ComponentModel.DoWorkEventArgs e)
        {
            this.OnScanStarted(this);
            base.Analyse(worker, e);
        }

        public override int DeleteTargets(int howMany, bool wipeFreeSpace, System.ComponentModel.BackgroundWorker worker, System.ComponentModel.DoWorkEventArgs e, bool fromDeepClean)
        {
            base.DeleteTargets(howMany, wipeFreeSpace, worker, e, fromDeepClean);
            if (this.DeletedCount != 0)
            {
                // ScanPaths[0] is the Path.GetTempPath entry, so the Systemroot Temp folder is
                // never pruned.
                foreach (string subFolder in Directory.GetDirectories(this.ScanPaths[0].Path, "*", SearchOption.TopDirectoryOnly))
                {
                    try
                    {
                        // The search covers the whole subtree. A folder "a" holding only an empty
                        // "a\b" is removed, while "a\b\x.tmp" keeps it.
                        if (Directory.GetFiles(subFolder, "*", SearchOption.AllDirectories).Length == 0)
                        {
                            try
                            {
                                // Deletion must be recursive because empty folders may be nested.
                                // A failure is logged and the loop moves on. The outer catch
                                // handles errors while listing files, such as access being denied.
                                Directory.Delete(subFolder, true);
                            }
                            catch (Exception ex)
                            {
                                Setup.Logger.WriteErrorLog(ex.ToString());
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        Setup.Logger.WriteErrorLog(ex.ToString());
                    }
                }
            }
            return this.DeletedCount;
        }
    }
}
