using System;
using System.ComponentModel;

namespace RALNEZO
{
    /// <summary>
    /// Chrome cookies: every Cookies database under the Chrome user data folder, one item per row.
    /// </summary>
    public class KolaciciCh : FileScanner
    {
        public KolaciciCh()
            : base(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + "\\Google\\Chrome\\User Data", "Cookies", true)
        {
        }

        public override void Analyse(BackgroundWorker worker, DoWorkEventArgs ea)
        {
            OnScanStarted(this);
            base.Analyse(worker, ea);
        }

        protected override void AddFile(string fileName, bool isFolder)
        {
            CookieItem.Find(this, fileName);
        }
    }

    /// <summary>
    /// Firefox cookies: every cookies.sqlite under the Firefox profiles folder, one item per row.
    /// </summary>
    public class KolaciciFf : FileScanner
    {
        public KolaciciFf()
            : base(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\Mozilla\\Firefox\\Profiles", "cookies.sqlite", true)
        {
        }

        public override void Analyse(BackgroundWorker worker, DoWorkEventArgs ea)
        {
            OnScanStarted(this);
            base.Analyse(worker, ea);
        }

        protected override void AddFile(string fileName, bool isFolder)
        {
            CookieItem.Find(this, fileName);
        }
    }

    /// <summary>
    /// Edge (Chromium) cookies: every Cookies database under the Edge user data folder, one item
    /// per row.
    /// </summary>
    public class KolaciciEdgium : FileScanner
    {
        public KolaciciEdgium()
            : base(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + "\\Microsoft\\Edge\\User Data", "Cookies", true)
        {
        }

        public override void Analyse(BackgroundWorker worker, DoWorkEventArgs ea)
        {
            OnScanStarted(this);
            base.Analyse(worker, ea);
        }

        protected override void AddFile(string fileName, bool isFolder)
        {
            CookieItem.Find(this, fileName);
        }
    }
}
