/*
 * Adds a single ClipItem and reports it, but only when its Count is above zero.
 */
using System.ComponentModel;
namespace RALNEZO
{
	public class SysClipboardScanner : Scanner
	{
        public SysClipboardScanner()
        {
        }

        public override void Analyse(BackgroundWorker worker, DoWorkEventArgs e)
        {
            var item = new ClipItem();
            if (item.Count > 0)
            {
                AddItem(item);
                OnFound(this, new FoundEventArgs(item));
            }
        }
	}

}
