/// <summary>
/// The result categories whose retained counts CleanerPanel computes.
/// </summary>
public enum CategoryKind
{
    Registry,
    RecycleBin,
    SystemTemp,
    Logs,
    MemoryDumps,
    InternetTemp,
    ThumbCache,
    Search,
    ChromeCookies,
    FirefoxCookies,
    EdgeCookies
}
