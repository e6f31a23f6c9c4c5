namespace Setup
{
    /// <summary>
    /// The result rows of the cleaner page: registry, temporary files, caches, recycle bin and
    /// browser cookies.
    /// </summary>
    public enum BrowserKind
    {
        System,
        Temporary,
        Caches,
        Blue,
        Cookies
    }
}
