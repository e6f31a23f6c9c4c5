/*
 * Scans the two per-user Windows Error Reporting folders for every file, matched by "*". Deletion
 * runs the base file deletion and then clears subfolders, but only if at least one file was
 * removed.
 */
using System;
using System.ComponentModel;

namespace RALNEZO
{
    public class SysMemoryDumpScanner : FileScanner
    {
        public SysMemoryDumpScanner()
            : base(
                new ScanPath[] {
                new ScanPath(System.Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData) + "\\Microsoft\\Windows\\WER\\ReportArchive",true),
                new ScanPath(System.Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData) + "\\Microsoft\\Windows\\WER\\ReportQueue",true)
                }, "*")
        {

        }

        public override int DeleteTargets(int howMany, bool wipeFreeSpace, BackgroundWorker worker, DoWorkEventArgs e, bool fromDeepClean)
        {
            base.DeleteTargets(howMany, wipeFreeSpace, worker, e, fromDeepClean);
            // DeletedCount is read as the base call left it. With zero deletions, DeleteSubFolders
            // is skipped and the folder tree stays as it was.
            if (this.DeletedCount != 0)
                this.DeleteSubFolders();
            return this.DeletedCount;
        }

        public override void Analyse(BackgroundWorker worker, DoWorkEventArgs e)
        {
            this.OnScanStarted(this);
            base.Analyse(worker, e);
        }
    }
}
