using System;
using System.ComponentModel;

namespace RALNEZO
{
    /// <summary>
    /// Scans the Explorer folder of the user's local application data for thumbnail cache files.
    /// </summary>
    public class ExplorerThumbCacheScanner : FileScanner
    {
        public ExplorerThumbCacheScanner()
            : base(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + "\\Microsoft\\Windows\\Explorer", "thumbcache_*.db", false)
        {
        }

        public override void Analyse(BackgroundWorker worker, DoWorkEventArgs e)
        {
            this.OnScanStarted(this);
            base.Analyse(worker, e);
        }
    }
}
