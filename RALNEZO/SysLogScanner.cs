/*
 * Sets up file scanners for per-user application data folders and hands the actual scan to the
 * inherited FileScanner logic. The constructor fills ScanPaths and FindWhat, and Analyse first
 * raises the scan-started notification and then defers to the base class, so a run reports its
 * start before any results.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;

namespace RALNEZO
{
    public class SysLogScanner : FileScanner
    {
        public SysLogScanner()
        {
            // When the AppData variable is unset, the null value concatenates as an empty string,
            // so entries below become paths such as "\\BitTorrent".
            string appData = System.Environment.GetEnvironmentVariable("AppData");
            // Most entries sit under roaming AppData; only the last one is under
            // LocalApplicationData. The boolean passed to each ScanPath is true for some folders
            // and false for others.
            this.ScanPaths.AddRange(new ScanPath[] {
                new ScanPath(appData, false),
                new ScanPath(appData + "\\BitTorrent", false),
                new ScanPath(appData + "\\Microsoft\\Windows\\Recent", true),
                new ScanPath(appData + "\\Microsoft\\Windows\\Start Menu", true),
                new ScanPath(appData + "\\Microsoft\\Windows\\Start Menu\\Programs\\Startup", false),
                // Vista AppData Recent Files
                new ScanPath(appData + "\\Microsoft\\Windows\\Recent\\AutomaticDestinations", true),
                new ScanPath(appData + "\\Nullsoft\\Winamp", false),
                new ScanPath(appData + "\\Vuze", true),
                new ScanPath(appData + "\\Macromedia", false),
                new ScanPath(appData + "\\Macromedia\\Flash Player\\#SharedObjects", false),
                new ScanPath(appData + "\\Adobe\\Flash Player\\NetConnection.localhost", true),
                new ScanPath(appData + "\\Adobe\\Flash Player\\NetConnectionDebug", false),
                new ScanPath(System.Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData) + "\\Adobe\\Flash Player", true)
            });
            // The pattern is the inherited EmptyFolder value, not the "*" wildcard used by the
            // temp and error-report scanners.
            this.FindWhat = EmptyFolder;
        }

        public override void Analyse(BackgroundWorker worker, DoWorkEventArgs e)
        {
            this.OnScanStarted(this);
            // OnScanStarted is raised before the base scan so listeners learn of the start ahead
            // of any results.
            base.Analyse(worker, e);
        }
    }
}
