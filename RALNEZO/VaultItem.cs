namespace RALNEZO
{
    /// <summary>
    /// A saved web login found by a scan. Identity holds the user name and Url the site address.
    /// </summary>
    public class VaultItem : IItem
    {
        private string identity;
        private string url;
        private bool isExcluded;
        private bool isDeleted;
        private int imageIndex;
        private string content;
        private string cookieId;
        private string cookieHost;
        private string cookieName;
        private string cookieDatabasePath;
        private string fullName;

        /// <summary>
        /// Neither argument is checked, so either may be null; Description then shows that slot as
        /// empty text.
        /// </summary>
        public VaultItem(string url, string userName)
        {
            this.Identity = userName;
            this.Url = url;
        }

        public string Identity
        {
            get { return this.identity; }
            set { this.identity = value; }
        }

        public string Url
        {
            get { return this.url; }
            set { this.url = value; }
        }

        public Size Size
        {
            // Always zero bytes, because a saved login takes no disk space of its own.
            get { return new Size(0L); }
        }

        public bool IsExcluded
        {
            get { return this.isExcluded; }
            set { this.isExcluded = value; }
        }

        public bool IsDeleted
        {
            get { return this.isDeleted; }
            set { this.isDeleted = value; }
        }

        public string Description
        {
            get
            {
                // Arguments go in the order user name, then site address, and the format slots
                // must match that order.
                return string.Format(StringTable.Get(-963472755), this.Identity, this.Url);
            }
        }

        public int ImageIndex
        {
            get { return this.imageIndex; }
            set { this.imageIndex = value; }
        }

        public bool DeleteTarget(bool wipeFreeSpace)
        {
            // Only flags the item as removed and always returns true; wipeFreeSpace has no effect
            // here.
            return this.IsDeleted = true;
        }

        public string Content
        {
            get { return this.content; }
        }

        private void SetContent(string value)
        {
            this.content = value;
        }

        public string CookieId
        {
            get { return this.cookieId; }
        }

        private void SetCookieId(string value)
        {
            this.cookieId = value;
        }

        public string CookieHost
        {
            get { return this.cookieHost; }
        }

        private void SetCookieHost(string value)
        {
            this.cookieHost = value;
        }

        public string CookieName
        {
            get { return this.cookieName; }
        }

        private void SetCookieName(string value)
        {
            this.cookieName = value;
        }

        public string CookieDatabasePath
        {
            get { return this.cookieDatabasePath; }
        }

        private void SetCookieDatabasePath(string value)
        {
            this.cookieDatabasePath = value;
        }

        public string FullName
        {
            get { return this.fullName; }
        }

        private void SetFullName(string value)
        {
            this.fullName = value;
        }
    }
}
