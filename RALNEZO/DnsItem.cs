namespace RALNEZO
{
    /// <summary>
    /// One cached DNS record; the scanner flushes the whole cache, so deleting only marks the item.
    /// </summary>
    public class DnsItem : IItem
    {
        public DnsItem(string recordType, string recordValue)
        {
            // For example, record type "CNAME" and value "www" give the description "CNAME www".
            this.Description = recordType + " " + recordValue;
        }

        public Size Size
        {
            get { return new Size(0L); }
        }

        public bool IsExcluded { get; set; }

        public bool IsDeleted { get; set; }

        public string Description { get; private set; }

        public int ImageIndex { get; set; }

        public bool DeleteTarget(bool wipeFreeSpace)
        {
            // Nothing is removed here; only the flag is set, and the result is always true.
            return this.IsDeleted = true;
        }

        public string Content { get { return null; } }
        public string CookieId { get { return null; } }
        public string CookieHost { get { return null; } }
        public string CookieName { get { return null; } }
        public string CookieDatabasePath { get { return null; } }
        public string FullName { get { return null; } }
    }
}
