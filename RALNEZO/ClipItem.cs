using System.Threading;
using System.Windows.Forms;

namespace RALNEZO
{
    /// <summary>
    /// The clipboard's current content; Count is the number of data formats it holds.
    /// </summary>
    public class ClipItem : IItem
    {
        public ClipItem()
        {
            OnStaThread(() =>
            {
                var data = Clipboard.GetDataObject();
                Count = data == null ? 0 : data.GetFormats().Length;
            });
        }

        public int Count { get; private set; }

        public Size Size
        {
            get { return new Size(0L); }
        }

        public bool IsExcluded { get; set; }

        public bool IsDeleted { get; set; }

        public string Description
        {
            get { return "Clipboard"; }
        }

        public int ImageIndex { get; set; }

        public bool DeleteTarget(bool wipeFreeSpace)
        {
            OnStaThread(Clipboard.Clear);
            return this.IsDeleted = true;
        }

        /// <summary>
        /// The clipboard answers only on an STA thread, while scans run on worker threads.
        /// </summary>
        private static void OnStaThread(ThreadStart action)
        {
            var thread = new Thread(action);
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            thread.Join();
        }

        public string Content { get { return null; } }
        public string CookieId { get { return null; } }
        public string CookieHost { get { return null; } }
        public string CookieName { get { return null; } }
        public string CookieDatabasePath { get { return null; } }
        public string FullName { get { return null; } }
    }
}
