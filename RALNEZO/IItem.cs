using System;

namespace RALNEZO
{
    /// <summary>
    /// One target a scanner found: what the list shows, its size, and how it is removed.
    /// </summary>
    public interface IItem
    {
        Size Size { get; }
        bool IsExcluded { get; set; }
        bool IsDeleted { get; set; }
        string Description { get; }
        int ImageIndex { get; set; }
        bool DeleteTarget(bool wipeFreeSpace);
        string Content { get; }
        string CookieId { get; }
        string CookieHost { get; }
        string CookieName { get; }
        string CookieDatabasePath { get; }
        string FullName { get; }
    }

    public class FoundEventArgs : EventArgs
    {
        public FoundEventArgs(IItem item)
        {
            Item = item;
        }

        public IItem Item { get; private set; }
    }
}
