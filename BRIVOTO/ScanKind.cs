/// <summary>
/// The scan categories whose cleanable counts CleanerPanel stores.
/// </summary>
public enum ScanKind
{
    Registry,
    RecycleBin,
    IEWindowsTemp,
    WindowsTemp,
    WindowsLogFile,
    MemoryDumpFile,
    ThumbCache,
    WindowsSearch,
    ChromeCookies,
    FirefoxCookies,
    EdgeCookies
}
