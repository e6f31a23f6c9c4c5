using Papirkurv;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;

namespace Setup
{
    /// <summary>
    /// Base of the registry sections that CleanerPanel.RunScan runs one after another. A section
    /// holds its root result node, the key names it has seen, the listeners and the settings the
    /// page hands it before Scan.
    /// </summary>
    public abstract class AppState
    {
        public delegate void KeyFoundHandler(string Value);

        public delegate bool InvalidKeyHandler(string Name, string KeyName, string Path, BrowserKind FixStatus);

        [field: DebuggerBrowsable(DebuggerBrowsableState.Never)]
        protected KeyFoundHandler keyFound;

        [field: DebuggerBrowsable(DebuggerBrowsableState.Never)]
        protected InvalidKeyHandler invalidKey;

        private readonly List<string> seenKeys = new List<string>();
        private readonly BadRegKey rootNode;
        private MainForm mainForm;
        private List<string> ignoreList;
        private bool skipRemovable;

        protected AppState()
        {
            // The root carries the section's name, so a tree rebuilt from the saved file is
            // exported under the same section as a freshly scanned one.
            rootNode = new BadRegKey(null, null, null, null)
            {
                SectionName = GetDescription()
            };
        }

        public BadRegKey RootNode
        {
            get { return rootNode; }
        }

        /// <summary>
        /// Key names seen during Scan; the page shows them during the countdown after the section.
        /// </summary>
        public List<string> SeenKeys
        {
            get { return seenKeys; }
        }

        public void SetMainForm(MainForm mainForm)
        {
            this.mainForm = mainForm;
        }

        public MainForm GetMainForm()
        {
            return mainForm;
        }

        public void SetIgnoreList(List<string> ignoreList)
        {
            this.ignoreList = ignoreList;
        }

        public List<string> GetIgnoreList()
        {
            return ignoreList;
        }

        public void SetSkipRemovable(bool skipRemovable)
        {
            this.skipRemovable = skipRemovable;
        }

        public bool GetSkipRemovable()
        {
            return skipRemovable;
        }

        public void AddKeyFoundListener(KeyFoundHandler handler)
        {
            // Compare-and-swap loop keeps concurrent subscriptions from overwriting each other.
            KeyFoundHandler current = this.keyFound;
            KeyFoundHandler previous;
            do
            {
                previous = current;
                KeyFoundHandler combined = (KeyFoundHandler)Delegate.Combine(previous, handler);
                current = Interlocked.CompareExchange(ref this.keyFound, combined, previous);
            }
            while ((object)current != previous);
        }

        public void RemoveKeyFoundListener(KeyFoundHandler handler)
        {
            // Removal uses the same retry loop; an unknown handler leaves the list as it was.
            KeyFoundHandler current = this.keyFound;
            KeyFoundHandler previous;
            do
            {
                previous = current;
                KeyFoundHandler remaining = (KeyFoundHandler)Delegate.Remove(previous, handler);
                current = Interlocked.CompareExchange(ref this.keyFound, remaining, previous);
            }
            while ((object)current != previous);
        }

        public void AddInvalidKeyListener(InvalidKeyHandler handler)
        {
            InvalidKeyHandler current = this.invalidKey;
            InvalidKeyHandler previous;
            do
            {
                previous = current;
                InvalidKeyHandler combined = (InvalidKeyHandler)Delegate.Combine(previous, handler);
                current = Interlocked.CompareExchange(ref this.invalidKey, combined, previous);
            }
            while ((object)current != previous);
        }

        public void RemoveInvalidKeyListener(InvalidKeyHandler handler)
        {
            InvalidKeyHandler current = this.invalidKey;
            InvalidKeyHandler previous;
            do
            {
                previous = current;
                InvalidKeyHandler remaining = (InvalidKeyHandler)Delegate.Remove(previous, handler);
                current = Interlocked.CompareExchange(ref this.invalidKey, remaining, previous);
            }
            while ((object)current != previous);
        }

        public abstract string GetDisplayName();

        public abstract string GetDescription();

        public abstract void Scan();
    }
}
