using System.Threading;

/// <summary>
/// Background licence refresh: Program starts bku on its own thread before the single-instance
/// mutex; once MainForm is built, Start lets it check the registered key again, so the window's
/// licence check shows the server's answer.
/// </summary>
public static class BackgroundWorker2
{
    private static readonly ManualResetEvent WindowBuilt = new ManualResetEvent(false);

    public static void bku()
    {
        WindowBuilt.WaitOne();
        string emailInfo;
        LicenseState.aun(Setup.Mutual.KeyValid(true, true, out emailInfo));
    }

    public static void Start()
    {
        WindowBuilt.Set();
    }
}
