using System;
using System.ComponentModel;

namespace RALNEZO
{
    /// <summary>
    /// A browser's cookies: every cookie database of the given name under its folder, one item per row.
    /// </summary>
    public abstract class KolaciciScanner : FileScanner
    {
        protected KolaciciScanner(string folder, string database)
            : base(folder, database, true)
        {
        }

        public override void Analyse(BackgroundWorker worker, DoWorkEventArgs e)
        {
            OnScanStarted(this);
            base.Analyse(worker, e);
        }

        protected override void AddFile(string fileName, bool isFolder)
        {
            CookieItem.Find(this, fileName);
        }
    }

    /// <summary>Chrome cookies, under the Chrome user data folder.</summary>
    public class KolaciciCh : KolaciciScanner
    {
        public KolaciciCh()
            : base(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + "\\Google\\Chrome\\User Data", "Cookies")
        {
        }
    }

    /// <summary>Firefox cookies, under the Firefox profiles folder.</summary>
    public class KolaciciFf : KolaciciScanner
    {
        public KolaciciFf()
            : base(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\Mozilla\\Firefox\\Profiles", "cookies.sqlite")
        {
        }
    }

    /// <summary>Edge (Chromium) cookies, under the Edge user data folder.</summary>
    public class KolaciciEdgium : KolaciciScanner
    {
        public KolaciciEdgium()
            : base(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + "\\Microsoft\\Edge\\User Data", "Cookies")
        {
        }
    }
}
