/*
 * Represents one URL as a scan item. It always reports a zero-byte size and uses the URL itself as
 * its description. Deleting the item only sets its IsDeleted flag. The cookie properties can be
 * set only from inside the class.
 */
namespace RALNEZO
{
    public class UrlItem : IItem
    {
        private string url;

        /// <summary>
        /// Id stays 0 when the single-argument constructor is used.
        /// </summary>
        public long Id; // Used in SQLite databases.

        private bool isExcluded, isDeleted;
        private int imageIndex;

        private string cookieContent;
        private string cookieId;
        private string cookieHost;
        private string cookieName;
        private string cookieDatabasePath;
        private string fullName;

        /// <summary>
        /// The URL constructor runs first, then Id is assigned.
        /// </summary>
        public UrlItem(long id, string url)
            : this(url)
        {
            this.Id = id;
        }

        public UrlItem(string url)
        {
            this.Url = url;
        }

        public string Url
        {
            get { return url; }
            set { this.url = value; }
        }

        public Size Size
        {
            // Each call builds a new zero-byte Size.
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
            // Description shows the same text as Url.
            get { return this.Url; }
        }

        public int ImageIndex
        {
            get { return this.imageIndex; }
            set { this.imageIndex = value; }
        }

        public bool DeleteTarget(bool wipeFreeSpace)
        {
            // Nothing is removed here. The assignment sets IsDeleted and returns true, and
            // wipeFreeSpace is ignored.
            return this.IsDeleted = true;
        }

        /// <summary>
        /// Content returns the cookie content field and can be changed only within the class.
        /// </summary>
        public string Content
        {
            get { return this.cookieContent; }
            private set { this.cookieContent = value; }
        }

        public string CookieId
        {
            get { return this.cookieId; }
            private set { this.cookieId = value; }
        }

        public string CookieHost
        {
            get { return this.cookieHost; }
            private set { this.cookieHost = value; }
        }

        public string CookieName
        {
            get { return this.cookieName; }
            private set { this.cookieName = value; }
        }

        public string CookieDatabasePath
        {
            get { return this.cookieDatabasePath; }
            private set { this.cookieDatabasePath = value; }
        }

        public string FullName
        {
            get { return this.fullName; }
            private set { this.fullName = value; }
        }
    }
}
