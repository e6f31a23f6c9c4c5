using System;
using System.ComponentModel;

namespace RALNEZO
{
    /// <summary>
    /// Scans the Internet Explorer temporary internet files folder recursively, matching every file.
    /// </summary>
    public class IeTmpInternetFileScanner : FileScanner
    {
        public IeTmpInternetFileScanner()
            : base(Environment.GetFolderPath(Environment.SpecialFolder.InternetCache), "*", true)
        {
        }

        public override void Analyse(BackgroundWorker worker, DoWorkEventArgs e)
        {
            this.OnScanStarted(this);
            base.Analyse(worker, e);
        }
    }
}
