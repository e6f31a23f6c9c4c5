/*
 * Scans the Windows Error Reporting archive folders under both ProgramData and per-user local
 * AppData for every file, then removes subfolders after each deletion.
 */
using System;

namespace RALNEZO
{
    public class SysWinErrorScanner : FileScanner
    {
        public SysWinErrorScanner()
            : base(
                new ScanPath[] {
                new ScanPath(System.Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData) + "\\Microsoft\\Windows\\WER\\ReportArchive",true),
                new ScanPath(System.Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData) + "\\Microsoft\\Windows\\WER\\ReportArchive",true)
                }, "*")
        {

        }

        public override int DeleteTargets(int howMany, bool wipeFreeSpace, System.ComponentModel.BackgroundWorker worker, System.ComponentModel.DoWorkEventArgs e, bool fromDeepClean)
        {
            base.DeleteTargets(howMany, wipeFreeSpace, worker, e, fromDeepClean);
            // Unlike the memory dump scanner, this calls DeleteSubFolders even when no file was
            // deleted.
            this.DeleteSubFolders();
            return this.DeletedCount;
        }
    }
}
