using System;
using System.ComponentModel;

namespace RALNEZO
{
    /// <summary>
    /// Scans the Windows Search data folder recursively, matching every file; files the search
    /// service holds open fail to delete and are skipped.
    /// </summary>
    public class WinSearchScanner : FileScanner
    {
        public WinSearchScanner()
            : base(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\Microsoft\\Search\\Data", "*", true)
        {
        }

        public override void Analyse(BackgroundWorker worker, DoWorkEventArgs e)
        {
            this.OnScanStarted(this);
            base.Analyse(worker, e);
        }
    }
}
