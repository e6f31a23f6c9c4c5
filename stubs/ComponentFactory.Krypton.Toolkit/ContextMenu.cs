// Stand-in for the Krypton Toolkit context menu (ComponentFactory.Krypton.Toolkit): Show builds a
// Windows Forms ContextMenuStrip from the visible items and each strip item raises its item's Click.
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ComponentFactory.Krypton.Toolkit
{
    public class KryptonContextMenuCollection : Collection<KryptonContextMenuItemBase>
    {
        public void AddRange(KryptonContextMenuItemBase[] items)
        {
            foreach (var item in items) Add(item);
        }
    }

    public abstract class KryptonContextMenuItemBase : Component
    {
        public bool Visible { get; set; } = true;

        internal abstract void AddTo(ToolStripItemCollection strip);
    }

    public class KryptonContextMenuItem : KryptonContextMenuItemBase
    {
        public string Text { get; set; }

        public event EventHandler Click;

        internal override void AddTo(ToolStripItemCollection strip)
        {
            if (Visible) strip.Add(new ToolStripMenuItem(Text, null, (s, e) => Click?.Invoke(this, e)));
        }
    }

    public class KryptonContextMenuSeparator : KryptonContextMenuItemBase
    {
        internal override void AddTo(ToolStripItemCollection strip)
        {
            if (Visible) strip.Add(new ToolStripSeparator());
        }
    }

    public class KryptonContextMenuItems : KryptonContextMenuItemBase
    {
        public KryptonContextMenuCollection Items { get; } = new KryptonContextMenuCollection();

        internal override void AddTo(ToolStripItemCollection strip)
        {
            if (!Visible) return;
            foreach (var item in Items) item.AddTo(strip);
        }
    }

    public class KryptonContextMenu : Component
    {
        private ContextMenuStrip strip;

        public KryptonContextMenuCollection Items { get; } = new KryptonContextMenuCollection();
        /// <summary>
        /// Only stored in this stub, and the strip draws with Windows Forms defaults. Krypton draws
        /// its context menu with the palette this selects.
        /// </summary>
        public PaletteMode PaletteMode { get; set; }
        public object Caller { get; private set; }

        public event CancelEventHandler Opening;
        public event ToolStripDropDownClosedEventHandler Closed;

        public bool Show(object caller)
        {
            return Show(caller, Control.MousePosition);
        }

        public bool Show(object caller, Point screenPt)
        {
            Caller = caller;
            var args = new CancelEventArgs();
            Opening?.Invoke(this, args);
            if (args.Cancel) return false;
            strip?.Dispose();
            strip = new ContextMenuStrip();
            foreach (var item in Items) item.AddTo(strip.Items);
            strip.Closed += (s, e) => Closed?.Invoke(this, e);
            strip.Show(screenPt);
            return true;
        }

        public void Close()
        {
            strip?.Close();
        }
    }
}
