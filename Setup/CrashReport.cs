using System;
using System.Collections.Specialized;
using Setup;

// Sends an unhandled exception to the backoffice before the process ends.
public class CrashReport
{
    public CrashReport(Exception ex)
    {
        try
        {
            Backoffice.Send("crash", new NameValueCollection { { "report", ex.ToString() } });
        }
        catch (Exception sendError)
        {
            Logger.WriteErrorLog(sendError.Message);
        }
    }
}
