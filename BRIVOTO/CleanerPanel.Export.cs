/*
 * Turns the results of a finished scan into counts, tables and on-screen state. RefreshState runs
 * after a scan. It adds found registry sections to registryTree and calls ExportRegistryErrors and
 * then ExportScanResults. Each of those builds DataTables, passes them to Mutual.EncryptFile and
 * returns per-category counts. The counts go through ComputeCleanableCount, which reads Retained
 * and Limit values stored on MainForm by an earlier run and writes new ones back. When
 * LicenseState.aun() is false, the later labels, links and progress steps differ, and
 * OnUpgradeClicked and ShowClearLink handle the clear link.
 */
using RALNEZO;
using Papirkurv;
using Setup;
using System;
using System.Data;
using System.Drawing;
using System.IO;
using System.Media;
using System.Windows.Forms;

public sealed partial class CleanerPanel : UserControl {
    /// <summary>
    /// Builds three tables: one summary row of per-category counts, one row per file item, and one
    /// row per cookie item. Each table is written through Mutual.EncryptFile to its own path. The
    /// out counts sum categories into four groups: recycle bin alone, two temp categories, four
    /// system categories and three cookie sources. A null scanner adds 0 to its group.
    /// </summary>
    private void ExportScanResults(out int recycleCount, out int tempCount, out int systemCount, out int cookieCount) {
        recycleCount = 0;
        tempCount = 0;
        systemCount = 0;
        cookieCount = 0;
        // The summary table has a timestamp column plus 30 int columns. These are the cleanable
        // count, retained value and limit for each of the ten categories filled below, so every
        // column gets a value before the row is added.
        var dataTable = new DataTable(StringTable.Get(-1082053931));
        dataTable.Columns.Add(StringTable.Get(-1082053910), typeof(DateTime));
        dataTable.Columns.Add(StringTable.Get(-1082053898), typeof(int));
        dataTable.Columns.Add(StringTable.Get(-1082054015), typeof(int));
        dataTable.Columns.Add(StringTable.Get(-1082053994), typeof(int));
        dataTable.Columns.Add(StringTable.Get(-1082053974), typeof(int));
        dataTable.Columns.Add(StringTable.Get(-1082053959), typeof(int));
        dataTable.Columns.Add(StringTable.Get(-1082054068), typeof(int));
        dataTable.Columns.Add(StringTable.Get(-1082054051), typeof(int));
        dataTable.Columns.Add(StringTable.Get(-1082054030), typeof(int));
        dataTable.Columns.Add(StringTable.Get(-1082054137), typeof(int));
        dataTable.Columns.Add(StringTable.Get(-1082054119), typeof(int));
        dataTable.Columns.Add(StringTable.Get(-1082046064), typeof(int));
        dataTable.Columns.Add(StringTable.Get(-1082046042), typeof(int));
        dataTable.Columns.Add(StringTable.Get(-1082046022), typeof(int));
        dataTable.Columns.Add(StringTable.Get(-1082046131), typeof(int));
        dataTable.Columns.Add(StringTable.Get(-1082046105), typeof(int));
        dataTable.Columns.Add(StringTable.Get(-1082046087), typeof(int));
        dataTable.Columns.Add(StringTable.Get(-1082046195), typeof(int));
        dataTable.Columns.Add(StringTable.Get(-1082046175), typeof(int));
        dataTable.Columns.Add(StringTable.Get(-1082046151), typeof(int));
        dataTable.Columns.Add(StringTable.Get(-1082046250), typeof(int));
        dataTable.Columns.Add(StringTable.Get(-1082046226), typeof(int));
        dataTable.Columns.Add(StringTable.Get(-1082046212), typeof(int));
        dataTable.Columns.Add(StringTable.Get(-1082046320), typeof(int));
        dataTable.Columns.Add(StringTable.Get(-1082046293), typeof(int));
        dataTable.Columns.Add(StringTable.Get(-1082046275), typeof(int));
        dataTable.Columns.Add(StringTable.Get(-1082046377), typeof(int));
        dataTable.Columns.Add(StringTable.Get(-1082046357), typeof(int));
        dataTable.Columns.Add(StringTable.Get(-1082046337), typeof(int));
        dataTable.Columns.Add(StringTable.Get(-1082046441), typeof(int));
        dataTable.Columns.Add(StringTable.Get(-1082046420), typeof(int));
        var dataRow = dataTable.NewRow();
        dataRow[StringTable.Get(-1082053910)] = DateTime.Now;
        // Retained and limit start at 0 so that the row and the MainForm setters still get a value
        // when the scanner is null and ComputeCleanableCount is not called.
        var recycleBinRetained = 0;
        var recycleBinLimit = 0;
        // When a scanner is null, its category counts as 0 and the call is skipped. Its retained
        // and limit values then stay 0 and are still written and stored.
        recycleCount += recycleBinScanner == null ? 0 : ComputeCleanableCount(recycleBinScanner.Count, out recycleBinRetained, out recycleBinLimit, ScanKind.RecycleBin);
        dataRow[StringTable.Get(-1082053898)] = recycleCount;
        dataRow[StringTable.Get(-1082046064)] = recycleBinRetained;
        dataRow[StringTable.Get(-1082046226)] = recycleBinLimit;
        // These setters store the values that GetTargetCount and GetTargetLimit read back on the
        // next call of ComputeCleanableCount for the same ScanKind, so each export feeds the rule
        // used by the following one.
        MainForm.SetRecycleBinRetained(recycleBinRetained);
        MainForm.SetRecycleBinLimit(recycleBinLimit);
        var sysTempRetained = 0;
        var sysTempLimit = 0;
        // The ScanKind passed here decides which stored Retained and Limit pair is read and
        // rewritten, so it must stay matched with the setters called just below.
        var sysTempCleanable = sysTempScanner == null ? 0 : ComputeCleanableCount(sysTempScanner.Count, out sysTempRetained, out sysTempLimit, ScanKind.IEWindowsTemp);
        tempCount += sysTempCleanable;
        dataRow[StringTable.Get(-1082054015)] = sysTempCleanable;
        dataRow[StringTable.Get(-1082046042)] = sysTempRetained;
        dataRow[StringTable.Get(-1082046212)] = sysTempLimit;
        MainForm.SetIEWindowsTempRetained(sysTempRetained);
        MainForm.SetIEWindowsTempLimit(sysTempLimit);
        var ieTempRetained = 0;
        var ieTempLimit = 0;
        var ieTempCleanable = ieTempFileScanner == null ? 0 : ComputeCleanableCount(ieTempFileScanner.Count, out ieTempRetained, out ieTempLimit, ScanKind.WindowsTemp);
        tempCount += ieTempCleanable;
        dataRow[StringTable.Get(-1082053994)] = ieTempCleanable;
        dataRow[StringTable.Get(-1082046022)] = ieTempRetained;
        dataRow[StringTable.Get(-1082046320)] = ieTempLimit;
        MainForm.SetWindowsTempRetained(ieTempRetained);
        MainForm.SetWindowsTempLimit(ieTempLimit);
        var logRetained = 0;
        var logLimit = 0;
        var logCleanable = sysLogScanner == null ? 0 : ComputeCleanableCount(sysLogScanner.Count, out logRetained, out logLimit, ScanKind.WindowsLogFile);
        // Log, memory dump, thumbnail cache and search index counts all add into systemCount, so
        // the caller only sees their sum.
        systemCount += logCleanable;
        dataRow[StringTable.Get(-1082053974)] = logCleanable;
        dataRow[StringTable.Get(-1082046131)] = logRetained;
        dataRow[StringTable.Get(-1082046293)] = logLimit;
        MainForm.SetWindowsLogFileRetained(logRetained);
        MainForm.SetWindowsLogFileLimit(logLimit);
        var memoryDumpRetained = 0;
        var memoryDumpLimit = 0;
        var memoryDumpCleanable = memoryDumpScanner == null ? 0 : ComputeCleanableCount(memoryDumpScanner.Count, out memoryDumpRetained, out memoryDumpLimit, ScanKind.MemoryDumpFile);
        systemCount += memoryDumpCleanable;
        dataRow[StringTable.Get(-1082053959)] = memoryDumpCleanable;
        dataRow[StringTable.Get(-1082046105)] = memoryDumpRetained;
        dataRow[StringTable.Get(-1082046275)] = memoryDumpLimit;
        MainForm.SetMemoryDumpFileRetained(memoryDumpRetained);
        MainForm.SetMemoryDumpFileLimit(memoryDumpLimit);
        var thumbCacheRetained = 0;
        var thumbCacheLimit = 0;
        var thumbCacheCleanable = thumbCacheScanner == null ? 0 : ComputeCleanableCount(thumbCacheScanner.Count, out thumbCacheRetained, out thumbCacheLimit, ScanKind.ThumbCache);
        systemCount += thumbCacheCleanable;
        dataRow[StringTable.Get(-1082054068)] = thumbCacheCleanable;
        dataRow[StringTable.Get(-1082046087)] = thumbCacheRetained;
        dataRow[StringTable.Get(-1082046377)] = thumbCacheLimit;
        MainForm.SetThumbCacheRetained(thumbCacheRetained);
        MainForm.SetThumbCacheLimit(thumbCacheLimit);
        var searchIndexRetained = 0;
        var searchIndexLimit = 0;
        var searchIndexCleanable = searchIndexScanner == null ? 0 : ComputeCleanableCount(searchIndexScanner.Count, out searchIndexRetained, out searchIndexLimit, ScanKind.WindowsSearch);
        systemCount += searchIndexCleanable;
        dataRow[StringTable.Get(-1082054051)] = searchIndexCleanable;
        dataRow[StringTable.Get(-1082046195)] = searchIndexRetained;
        dataRow[StringTable.Get(-1082046357)] = searchIndexLimit;
        MainForm.SetWindowsSearchRetained(searchIndexRetained);
        MainForm.SetWindowsSearchLimit(searchIndexLimit);
        var chromeRetained = 0;
        var chromeLimit = 0;
        // Cookie sources skip ComputeCleanableCount: the raw Count is added to cookieCount, and
        // retained and limit are written as 0 both to the row and to the MainForm setters.
        var chromeCount = chromeCookieScanner == null ? 0 : chromeCookieScanner.Count;
        cookieCount += chromeCount;
        dataRow[StringTable.Get(-1082054030)] = chromeCount;
        dataRow[StringTable.Get(-1082046175)] = chromeRetained;
        dataRow[StringTable.Get(-1082046337)] = chromeLimit;
        MainForm.SetChromeCookiesRetained(chromeRetained);
        MainForm.SetChromeCookiesLimit(chromeLimit);
        var firefoxRetained = 0;
        var firefoxLimit = 0;
        var firefoxCount = firefoxCookieScanner == null ? 0 : firefoxCookieScanner.Count;
        cookieCount += firefoxCount;
        dataRow[StringTable.Get(-1082054137)] = firefoxCount;
        dataRow[StringTable.Get(-1082046151)] = firefoxRetained;
        dataRow[StringTable.Get(-1082046441)] = firefoxLimit;
        MainForm.SetFirefoxCookiesRetained(firefoxRetained);
        MainForm.SetFirefoxCookiesLimit(firefoxLimit);
        var edgeRetained = 0;
        var edgeLimit = 0;
        var edgeCount = edgeCookieScanner == null ? 0 : edgeCookieScanner.Count;
        cookieCount += edgeCount;
        dataRow[StringTable.Get(-1082054119)] = edgeCount;
        dataRow[StringTable.Get(-1082046250)] = edgeRetained;
        dataRow[StringTable.Get(-1082046420)] = edgeLimit;
        MainForm.SetEdgeCookiesRetained(edgeRetained);
        MainForm.SetEdgeCookiesLimit(edgeLimit);
        // The row is added only after all ten categories are filled, so the saved summary always
        // holds exactly one row per export.
        dataTable.Rows.Add(dataRow);
        // ReadRecycleBinCount, ReadTempCount, ReadSystemCount and ReadCookieCount in RefreshState
        // read this file when a scan was cancelled, so its column names and path must stay in step
        // with those readers.
        Mutual.EncryptFile(dataTable, Mutual.XmlFileErrorsPath);
        // The second table lists every item each file scanner holds, not just the cleanable count,
        // with a category label, description and a long size column.
        dataTable = new DataTable(StringTable.Get(-1082054094));
        dataTable.Columns.Add(StringTable.Get(-1082045481));
        dataTable.Columns.Add(StringTable.Get(-1082045500));
        dataTable.Columns.Add(StringTable.Get(-1082053177), typeof(long));
        // Each item has its own try/catch, so one item that throws is written to the console and
        // skipped while the rest are still added. If the throw comes after NewRow, that row is
        // never added.
        if (recycleBinScanner != null) {
            // Recycle bin items are read as FileItem and their Size is cast to long. The other
            // scanners give IItem, whose Size.SizeInBytes is stored directly.
            foreach (FileItem fileItem in recycleBinScanner.Items) {
                try {
                    dataRow = dataTable.NewRow();
                    dataRow[StringTable.Get(-1082045481)] = StringTable.Get(-1082045471);
                    dataRow[StringTable.Get(-1082045500)] = fileItem.Description;
                    dataRow[StringTable.Get(-1082053177)] = (long)fileItem.Size;
                    dataTable.Rows.Add(dataRow);
                } catch (Exception ex) {
                    Console.WriteLine(ex.Message);
                }
            }
        }
        if (sysTempScanner != null) {
            foreach (IItem item in sysTempScanner.Items) {
                try {
                    dataRow = dataTable.NewRow();
                    dataRow[StringTable.Get(-1082045481)] = StringTable.Get(-1082045453);
                    dataRow[StringTable.Get(-1082045500)] = item.Description;
                    dataRow[StringTable.Get(-1082053177)] = item.Size.SizeInBytes;
                    dataTable.Rows.Add(dataRow);
                } catch (Exception ex) {
                    Console.WriteLine(ex.Message);
                }
            }
        }
        if (ieTempFileScanner != null) {
            foreach (IItem item in ieTempFileScanner.Items) {
                try {
                    dataRow = dataTable.NewRow();
                    dataRow[StringTable.Get(-1082045481)] = StringTable.Get(-1082045565);
                    dataRow[StringTable.Get(-1082045500)] = item.Description;
                    dataRow[StringTable.Get(-1082053177)] = item.Size.SizeInBytes;
                    dataTable.Rows.Add(dataRow);
                } catch (Exception ex) {
                    Console.WriteLine(ex.Message);
                }
            }
        }
        if (sysLogScanner != null) {
            foreach (IItem item in sysLogScanner.Items) {
                try {
                    dataRow = dataTable.NewRow();
                    dataRow[StringTable.Get(-1082045481)] = StringTable.Get(-1082045546);
                    dataRow[StringTable.Get(-1082045500)] = item.Description;
                    dataRow[StringTable.Get(-1082053177)] = item.Size.SizeInBytes;
                    dataTable.Rows.Add(dataRow);
                } catch (Exception ex) {
                    Console.WriteLine(ex.Message);
                }
            }
        }
        if (memoryDumpScanner != null) {
            foreach (IItem item in memoryDumpScanner.Items) {
                try {
                    dataRow = dataTable.NewRow();
                    dataRow[StringTable.Get(-1082045481)] = StringTable.Get(-1082045532);
                    dataRow[StringTable.Get(-1082045500)] = item.Description;
                    dataRow[StringTable.Get(-1082053177)] = item.Size.SizeInBytes;
                    dataTable.Rows.Add(dataRow);
                } catch (Exception ex) {
                    Console.WriteLine(ex.Message);
                }
            }
        }
        if (thumbCacheScanner != null) {
            foreach (IItem item in thumbCacheScanner.Items) {
                try {
                    dataRow = dataTable.NewRow();
                    dataRow[StringTable.Get(-1082045481)] = StringTable.Get(-1082045510);
                    dataRow[StringTable.Get(-1082045500)] = item.Description;
                    dataRow[StringTable.Get(-1082053177)] = item.Size.SizeInBytes;
                    dataTable.Rows.Add(dataRow);
                } catch (Exception ex) {
                    Console.WriteLine(ex.Message);
                }
            }
        }
        if (searchIndexScanner != null) {
            foreach (IItem item in searchIndexScanner.Items) {
                try {
                    dataRow = dataTable.NewRow();
                    dataRow[StringTable.Get(-1082045481)] = StringTable.Get(-1082045622);
                    dataRow[StringTable.Get(-1082045500)] = item.Description;
                    dataRow[StringTable.Get(-1082053177)] = item.Size.SizeInBytes;
                    dataTable.Rows.Add(dataRow);
                } catch (Exception ex) {
                    Console.WriteLine(ex.Message);
                }
            }
        }
        // The item table goes to XmlFileErrorsDataPath, separate from the summary file written
        // above.
        Mutual.EncryptFile(dataTable, Mutual.XmlFileErrorsDataPath);
        // The cookie table has only untyped string columns: a category label, then the id, host,
        // name and database path of each cookie item.
        dataTable = new DataTable(StringTable.Get(-1082053162));
        dataTable.Columns.Add(StringTable.Get(-1082045481));
        dataTable.Columns.Add(StringTable.Get(-1082045586));
        dataTable.Columns.Add(StringTable.Get(-1082045575));
        dataTable.Columns.Add(StringTable.Get(-1082045682));
        dataTable.Columns.Add(StringTable.Get(-1082045665));
        if (chromeCookieScanner != null) {
            foreach (IItem item in chromeCookieScanner.Items) {
                try {
                    dataRow = dataTable.NewRow();
                    dataRow[StringTable.Get(-1082045481)] = StringTable.Get(-1082045606);
                    dataRow[StringTable.Get(-1082045586)] = item.CookieId;
                    dataRow[StringTable.Get(-1082045575)] = item.CookieHost;
                    dataRow[StringTable.Get(-1082045682)] = item.CookieName;
                    dataRow[StringTable.Get(-1082045665)] = item.CookieDatabasePath;
                    dataTable.Rows.Add(dataRow);
                } catch (Exception ex) {
                    Console.WriteLine(ex.Message);
                }
            }
        }
        if (firefoxCookieScanner != null) {
            foreach (IItem item in firefoxCookieScanner.Items) {
                try {
                    dataRow = dataTable.NewRow();
                    dataRow[StringTable.Get(-1082045481)] = StringTable.Get(-1082045644);
                    dataRow[StringTable.Get(-1082045586)] = item.CookieId;
                    dataRow[StringTable.Get(-1082045575)] = item.CookieHost;
                    dataRow[StringTable.Get(-1082045682)] = item.CookieName;
                    dataRow[StringTable.Get(-1082045665)] = item.CookieDatabasePath;
                    dataTable.Rows.Add(dataRow);
                } catch (Exception ex) {
                    Console.WriteLine(ex.Message);
                }
            }
        }

        if (edgeCookieScanner != null) {
            foreach (IItem item in edgeCookieScanner.Items) {
                try {
                    dataRow = dataTable.NewRow();
                    dataRow[StringTable.Get(-1082045481)] = StringTable.Get(-1082045751);
                    dataRow[StringTable.Get(-1082045586)] = item.CookieId;
                    dataRow[StringTable.Get(-1082045575)] = item.CookieHost;
                    dataRow[StringTable.Get(-1082045682)] = item.CookieName;
                    dataRow[StringTable.Get(-1082045665)] = item.CookieDatabasePath;
                    dataTable.Rows.Add(dataRow);
                } catch (Exception ex) {
                    Console.WriteLine(ex.Message);
                }
            }
        }

        // The cookie table is written even when all three cookie scanners are null. In that case
        // it holds only its columns.
        Mutual.EncryptFile(dataTable, Mutual.XmlCookiesErrorsDataPath);

    }

    /// <summary>
    /// Writes a one-row registry summary and a table of registry entries taken from registryTree.
    /// registryTree must already hold the sections, which is why RefreshState fills it first.
    /// </summary>
    private void ExportRegistryErrors(out int registryCount) {
        registryCount = 0;
        // With no invalid keys, the saved registry data is handled by
        // Mutual.ClearAndSaveAsNoRegistryErrors instead, and registryCount stays 0. The Retained
        // and Limit setters are not called, so the values from the earlier run stay as they were.
        if (InvalidRegKeys.Count == 0) {
            Mutual.ClearAndSaveAsNoRegistryErrors();
            return;
        }

        var dataTable = new DataTable(StringTable.Get(-1082053141));
        dataTable.Columns.Add(StringTable.Get(-1082053910), typeof(DateTime));
        dataTable.Columns.Add(StringTable.Get(-1082053125), typeof(int));
        dataTable.Columns.Add(StringTable.Get(-1082045972), typeof(int));
        dataTable.Columns.Add(StringTable.Get(-1082046078), typeof(int));

        var dataRow = dataTable.NewRow();
        dataRow[StringTable.Get(-1082053910)] = DateTime.Now;

        int registryRetained = 0, registryLimit = 0;
        // RegistryErrorCount goes through the same licence rule as file categories. Its retained
        // and limit values are stored in RegistryRetained and RegistryLimit for the next scan.
        registryCount = ComputeCleanableCount(RegistryErrorCount, out registryRetained, out registryLimit, ScanKind.Registry);
        dataRow[StringTable.Get(-1082053125)] = registryCount;
        dataRow[StringTable.Get(-1082045972)] = registryRetained;
        dataRow[StringTable.Get(-1082046078)] = registryLimit;

        MainForm.SetRegistryRetained(registryRetained);
        MainForm.SetRegistryLimit(registryLimit);

        dataTable.Rows.Add(dataRow);
        Mutual.EncryptFile(dataTable, Mutual.XmlRegistryErrorsPath);

        // The entry table has one row per exported key: section name, problem text, base key,
        // subkey and value name.
        dataTable = new DataTable(StringTable.Get(-1082053243));
        dataTable.Columns.Add(StringTable.Get(-1082045918));
        dataTable.Columns.Add(StringTable.Get(-1082045908));
        dataTable.Columns.Add(StringTable.Get(-1082045890));
        dataTable.Columns.Add(StringTable.Get(-1082044984));
        dataTable.Columns.Add(StringTable.Get(-1082044971));

        // counter runs across all sections, so only the first registryCount entries in tree order
        // are written. Example: with registryCount 3 and sections of 2 and 4 entries, both entries
        // of the first section and one of the second are exported.
        int counter = 0;
        int takeItems = registryCount;
        bool done = false;
        foreach (BadRegKey section in this.registryTree.Nodes) {
            foreach (BadRegKey entry in section.Nodes) {
                counter++;
                // The inner break ends only the current section. done then breaks the outer loop
                // so that later sections are not visited.
                if (counter > takeItems) {
                    done = true;
                    break;
                }

                dataRow = dataTable.NewRow();
                dataRow[StringTable.Get(-1082045918)] = section.SectionName;
                dataRow[StringTable.Get(-1082045908)] = entry.Problem;
                dataRow[StringTable.Get(-1082045890)] = entry.baseRegKey;
                dataRow[StringTable.Get(-1082044984)] = entry.subRegKey;
                dataRow[StringTable.Get(-1082044971)] = entry.ValueName;
                dataTable.Rows.Add(dataRow);
            }
            if (done) {
                break;
            }
        }
        Mutual.EncryptFile(dataTable, Mutual.XmlRegistryErrorsDataPath);

    }

    /// <summary>
    /// Updates the panel after a scan ends. It hooks buttons and the help link, then either returns
    /// home when isCanceled is set or works out totals. It then sets labels, panels, progress
    /// steps, an optional sound and the clear link from those totals and from LicenseState.aun().
    /// </summary>
    private void RefreshState() {
        this.HookActionButtons();
        this.SubscribeLinkClick();
        this.actionButton.BoldText = false;
        // When isCanceled is set, nothing is exported or shown here. The profile navigates to the
        // Home page and the method returns.
        if (this.isCanceled) {
            this.GetCurrentProfile().NavigateToPage(ActionKind.Home, null, null);
            return;
        }
        var flag = false;
        var flag2 = false;
        var registryTotal = 0;
        var fileTotal = 0;
        // In a normal finish, totals come from the exports run just now. When isCancelRequested is
        // set, nothing is exported and totals are read back from the file the last export saved.
        if (!this.isCancelRequested) {
            if (InvalidRegKeys.Count > 0) {
                // Found keys are checked by default and added to registryTree before
                // ExportRegistryErrors, which reads its entries from that tree.
                foreach (BadRegKey section in InvalidRegKeys) {
                    section.CheckState = CheckState.Checked;
                    this.registryTree.Nodes.Add(section);
                }
            }
            var registryCount = 0;
            var recycleCount = 0;
            var tempCount = 0;
            var systemCount = 0;
            var cookieCount = 0;
            // The registry export runs before the file export. Both update stored Retained and
            // Limit values, and neither reads the other's.
            this.ExportRegistryErrors(out registryCount);
            this.ExportScanResults(out recycleCount, out tempCount, out systemCount, out cookieCount);
            registryTotal = registryCount;
            fileTotal = recycleCount + tempCount + systemCount + cookieCount;
            // When LicenseState.aun() is false, fileTotal keeps only the cookie count. This total
            // then decides flag2, the action button, the footer note and the clear link.
            if (!LicenseState.aun()) {
                fileTotal = cookieCount;
            }
            flag2 = (fileTotal > 0);
            flag = (registryTotal > 0);

            // LicenseState.atq is called with the current time only on this path, so a cancel
            // request does not call it.
            LicenseState.atq(DateTime.Now);
        } else {
            // registryTotal stays 0 here, so flag is false and only saved file counts can enable
            // the action button.
            var recycleCount = 0;
            var tempCount = 0;
            var systemCount = 0;
            var cookieCount = 0;
            registryTotal = 0;
            // A group is read back from the saved summary file only when at least one of its
            // scanners is null and the file exists. Otherwise that group stays 0.
            if (recycleBinScanner == null) {
                if (File.Exists(Mutual.XmlFileErrorsPath))
                {
                    recycleCount = this.ReadRecycleBinCount();
                }
                
            }
            if (sysTempScanner == null || ieTempFileScanner == null) {
                if (File.Exists(Mutual.XmlFileErrorsPath))
                {
                    tempCount = this.ReadTempCount();
                }
                
            }
            if (sysLogScanner == null || memoryDumpScanner == null || thumbCacheScanner == null || searchIndexScanner == null) {
                if (File.Exists(Mutual.XmlFileErrorsPath))
                {
                    systemCount = this.ReadSystemCount();
                }
                
            }
            if (chromeCookieScanner == null || firefoxCookieScanner == null || edgeCookieScanner == null)
            {
                if (File.Exists(Mutual.XmlFileErrorsPath))
                {
                    cookieCount = this.ReadCookieCount();
                }
                
            }

            fileTotal = recycleCount + tempCount + systemCount + cookieCount;
            flag2 = (fileTotal > 0);
            flag = (registryTotal > 0);
        }
        // From here the steps run for both paths. actionButton.Enabled is set from the totals, and
        // the branch below may override it.
        this.SetTitle(false);
        this.statusLabel.Visible = false;
        this.actionButton.Enabled = (flag || flag2);
        this.statusLabel.Text = StringResources.ScanCompletedStatus();
        this.detailsLabel.Visible = false;
        // num17 is the combined registry and file total. It feeds the text labels and the
        // nothing-found check further down.
        var num17 = registryTotal + fileTotal;
        if (!LicenseState.aun()) {
            this.noticeLabel.Text = StringResources.UnlicensedResultNotice();
            // With LicenseState.aun() false, normalLabel shows num17, while countLabel shows the
            // cookie count read back from the saved file. The action button is enabled whatever
            // the totals are.
            this.normalLabel.Text = string.Format(StringTable.Get(-1082047858), this.FormatItemCount(num17));
            // The shown count comes from the saved file through ReadCookieCount rather
            // than from num17.
            var cookieCount = this.ReadCookieCount();
            this.countLabel.Text = this.FormatItemCount(cookieCount);
            this.actionButton.Enabled = true;
            this.detailsLabel.Visible = true;
        } else {
            // With LicenseState.aun() true, noticeLabel holds the combined count. Most secondary
            // panels are hidden and only the cookie count label gets a value.
            this.noticeLabel.Text = string.Format(StringTable.Get(-1082043264), StringResources.ResultNoticeCaption(), string.Format(StringResources.ResultCountFormat(), this.FormatItemCount(num17)));
            var cookieCount = this.ReadCookieCount();
            this.cookieCountLabel.Text = this.FormatItemCount(cookieCount);
            normalLabel.Visible = false;
            detailsLabel.Visible = false;   
            cookieSection.Visible = false;
            itemRowThree.Visible = false;
            detailsPanel.Visible = false;
            footerPanel.Visible = false;
            buttonPanel.Visible = false;
            helpGroup.Visible = false;
        }
        // A chained assignment: bottomSeparator, panelOne, noticeLabel and middleSeparator all
        // take the value of LicenseState.aun().
        var flag3 = this.bottomSeparator.Visible = this.panelOne.Visible = LicenseState.aun();
        this.noticeLabel.Visible = this.middleSeparator.Visible = flag3;
        this.contentPanel.Visible = true;
        this.footerNoteLabel.Visible = (flag || flag2);
        // When LicenseState.aun() is false, only the Cookies step is marked done. Otherwise all
        // five steps are marked.
        if (!LicenseState.aun()) {
            this.SetStepProgress(true, BrowserKind.Cookies);
        } else {
            this.SetStepProgress(true, BrowserKind.System);
            this.SetStepProgress(true, BrowserKind.Temporary);
            this.SetStepProgress(true, BrowserKind.Caches);
            this.SetStepProgress(true, BrowserKind.Blue);
            this.SetStepProgress(true, BrowserKind.Cookies);
        }
        // The sound plays only when every one of these holds: LicenseState.aux() is true,
        // something was found, no cancel was requested, the culture string matches, and detailed
        // mode is off.
        if (LicenseState.aux() && (flag || flag2) && !this.isCancelRequested && Mutual.MyCultureInfo() == StringTable.Get(-1082053940) && !this.isDetailedMode) {
            var soundPlayer = new SoundPlayer(MediaResources.ResourceStream());
            soundPlayer.Play();
        }
        // The upgrade link is shown only when LicenseState.aun() is false and file items were
        // counted.
        if (!LicenseState.aun() && flag2) {
            this.ShowClearLink();
        }
        // When LicenseState.aun() is false and nothing was found, the clear link turns into plain
        // bold nothing-found text with its click handler removed. The method returns before
        // RunStartupCheck can run.
        if (!LicenseState.aun() && num17 == 0) {
            this.clearLink.Click -= this.OnUpgradeClicked;
            this.clearPanel.Visible = true;
            this.clearLink.Font = new Font(StringTable.Get(-1082034130), 10.25f, FontStyle.Bold);
            this.clearLink.Text = StringResources.NothingFoundText();
            this.normalLabel.Visible = false;
            return;
        }
        // RunStartupCheck runs last, and only in detailed mode or when acceptedFlag is true.
        if (this.isDetailedMode || this.acceptedFlag == true) {
            this.RunStartupCheck();
        }
    }

    /// <summary>
    /// Turns the clear link into an underlined upgrade link. clearPanel is hidden and normalLabel
    /// is shown.
    /// </summary>
    private void ShowClearLink() {
        // The handler is removed before it is added, so repeated calls leave one subscription
        // rather than several. Removing a handler that is not attached does nothing.
        this.clearLink.Click -= this.OnUpgradeClicked;
        this.clearPanel.Visible = false;
        this.clearLink.Font = new Font(StringTable.Get(-1082034130), 10.25f, FontStyle.Bold | FontStyle.Underline);
        this.clearLink.Text = StringResources.UpgradeLinkText();
        this.clearLink.Click += this.OnUpgradeClicked;
        this.normalLabel.Visible = true;
    }

    /// <summary>
    /// While a scan or section thread is alive, a click stops both workers and does nothing else. The
    /// buy link opens only when idle, unlicensed and configured.
    /// </summary>
    private void OnUpgradeClicked(object sender, EventArgs e) {
        // flag is true when either worker thread exists and is still running. A null thread counts
        // as not running.
        var flag = (this.scanThread != null && this.scanThread.IsAlive) || (this.sectionThread != null && this.sectionThread.IsAlive);
        if (flag) {
            this.StopScanThread();
            this.StopSectionThread();
            return;
        }
        if (this.GetCurrentProfile() != null) {
            this.GetCurrentProfile().TopMost = true;
        }
        if (!LicenseState.aun() && !string.IsNullOrEmpty(this.GetCurrentProfile().Config.Buylink)) {
            Reviver.OpenReviverUrl(ReviverType.buyLink, this.GetCurrentProfile().Config.Buylink, false, false);
        }
        // RunStartupCheck runs after the idle path whether or not the buy link was opened.
        this.RunStartupCheck();
    }

    /// <summary>
    /// Formats a count with the format string from StringTable. FormatItemCount supplies every
    /// count label in RefreshState.
    /// </summary>
    private string FormatItemCount(int count) {
        return string.Format(StringTable.Get(-1082053223), count);
    }

    /// <summary>
    /// Returns a tenth of the value, using Math.Round's default round-half-to-even: 47 gives 5, 44
    /// gives 4, 25 gives 2.
    /// </summary>
    private int ScaleToTenth(int value) {
        return (int)Math.Round(value * 0.1);
    }

    private long ScaleToTenthLong(long value) {
        return (long)Math.Round(value * 0.1);
    }

    /// <summary>
    /// Follows the same branch order as ComputeCleanableCount but takes its pair from the
    /// CategoryKind getters and writes nothing back. When LicenseState.aun() is true, count is
    /// returned unchanged.
    /// </summary>
    private int ComputeRetainedCount(int count, CategoryKind kind) {
        int result;
        if (!LicenseState.aun()) {
            var num = GetSecondaryCategoryTotal(kind);
            var num2 = GetPrimaryCategoryTotal(kind);
            if (num == 0 || num2 == 0) {
                count = (int)Math.Round(count * 0.1);
                result = count;
            } else if (count > num && count < num2) {
                count -= num;
                result = count;
            } else if (count > num && count > num2) {
                count = (int)Math.Round(count * 0.1);
                result = count;
            } else if (count <= num) {
                result = 0;
            } else if (count == num2) {
                result = (int)Math.Round(num2 * 0.1);
            } else {
                result = count;
            }
        } else {
            result = count;
        }
        return result;
    }

    /// <summary>
    /// When LicenseState.aun() is false, the raw count is checked against the stored retained and
    /// limit values. Example with nothing stored and count 57: result is round(5.7) = 6, retained
    /// becomes 51 and limit becomes 57. Next time, count 55 lies between them and gives 55 - 51 =
    /// 4. Count 51 or less gives 0. Count 57 gives 6. Count 60 gives 6 and resets retained to 54
    /// and limit to 60. The caller must store the out values for this to carry over.
    /// </summary>
    private static int ComputeCleanableCount(int count, out int retained, out int limit, ScanKind kind) {
        retained = GetTargetCount(kind);
        limit = GetTargetLimit(kind);
        int result;
        if (!LicenseState.aun()) {
            if (retained == 0 || limit == 0) {
                retained = count - (int)Math.Round(count * 0.1);
                limit = count;
                count = (int)Math.Round(count * 0.1);
                result = count;
            } else if (count > retained && count < limit) {
                count -= retained;
                result = count;
            } else if (count > retained && count > limit) {
                retained = count - (int)Math.Round(count * 0.1);
                limit = count;
                count = (int)Math.Round(count * 0.1);
                result = count;
            } else if (count <= retained) {
                result = 0;
            } else if (count == limit) {
                result = (int)Math.Round(limit * 0.1);
            } else {
                result = count;
            }
        } else {
            result = count;
        }
        return result;
    }

    /// <summary>
    /// Returns a stored Limit value chosen by CategoryKind. A kind matched by no branch returns 0,
    /// which ComputeRetainedCount and ScaleSizeByRule treat the same as nothing stored.
    /// </summary>
    private static int GetPrimaryCategoryTotal(CategoryKind kind) {
        var result = 0;
        if (kind == CategoryKind.Registry) {
            result = MainForm.GetRegistryLimit();
        } else if (kind == CategoryKind.RecycleBin) {
            result = MainForm.GetWindowsTempLimit();
        } else if (kind == CategoryKind.SystemTemp) {
            result = MainForm.GetIEWindowsTempLimit();
        } else if (kind == CategoryKind.Logs) {
            result = MainForm.GetMemoryDumpFileLimit();
        } else if (kind == CategoryKind.MemoryDumps) {
            result = MainForm.GetThumbCacheLimit();
        } else if (kind == CategoryKind.InternetTemp) {
            result = MainForm.GetWindowsLogFileLimit();
        } else if (kind == CategoryKind.ThumbCache) {
            result = MainForm.GetWindowsSearchLimit();
        } else if (kind == CategoryKind.Search) {
            result = MainForm.GetRecycleBinLimit();
        } else if (kind == CategoryKind.ChromeCookies) {
            result = MainForm.GetChromeCookiesLimit();
        } else if (kind == CategoryKind.FirefoxCookies) {
            result = MainForm.GetFirefoxCookiesLimit();
        } else if (kind == CategoryKind.EdgeCookies) {
            result = MainForm.GetEdgeCookiesLimit();
        }
        return result;
    }

    /// <summary>
    /// The Retained counterpart of GetPrimaryCategoryTotal, with the same CategoryKind to getter
    /// mapping. An unmatched kind gives 0.
    /// </summary>
    private static int GetSecondaryCategoryTotal(CategoryKind kind) {
        var result = 0;
        if (kind == CategoryKind.Registry) {
            result = MainForm.GetRegistryRetained();
        } else if (kind == CategoryKind.RecycleBin) {
            result = MainForm.GetWindowsTempRetained();
        } else if (kind == CategoryKind.SystemTemp) {
            result = MainForm.GetIEWindowsTempRetained();
        } else if (kind == CategoryKind.Logs) {
            result = MainForm.GetMemoryDumpFileRetained();
        } else if (kind == CategoryKind.MemoryDumps) {
            result = MainForm.GetThumbCacheRetained();
        } else if (kind == CategoryKind.InternetTemp) {
            result = MainForm.GetWindowsLogFileRetained();
        } else if (kind == CategoryKind.ThumbCache) {
            result = MainForm.GetWindowsSearchRetained();
        } else if (kind == CategoryKind.Search) {
            result = MainForm.GetRecycleBinRetained();
        } else if (kind == CategoryKind.ChromeCookies) {
            result = MainForm.GetChromeCookiesRetained();
        } else if (kind == CategoryKind.FirefoxCookies) {
            result = MainForm.GetFirefoxCookiesRetained();
        } else if (kind == CategoryKind.EdgeCookies) {
            result = MainForm.GetEdgeCookiesRetained();
        }
        return result;
    }

    /// <summary>
    /// Returns the stored Retained value for a ScanKind, which ComputeCleanableCount uses as its
    /// lower threshold. An unmatched kind gives 0.
    /// </summary>
    private static int GetTargetCount(ScanKind kind) {
        var result = 0;
        if (kind == ScanKind.Registry) {
            result = MainForm.GetRegistryRetained();
        } else if (kind == ScanKind.RecycleBin) {
            result = MainForm.GetRecycleBinRetained();
        } else if (kind == ScanKind.IEWindowsTemp) {
            result = MainForm.GetIEWindowsTempRetained();
        } else if (kind == ScanKind.WindowsTemp) {
            result = MainForm.GetWindowsTempRetained();
        } else if (kind == ScanKind.MemoryDumpFile) {
            result = MainForm.GetMemoryDumpFileRetained();
        } else if (kind == ScanKind.ThumbCache) {
            result = MainForm.GetThumbCacheRetained();
        } else if (kind == ScanKind.WindowsLogFile) {
            result = MainForm.GetWindowsLogFileRetained();
        } else if (kind == ScanKind.WindowsSearch) {
            result = MainForm.GetWindowsSearchRetained();
        } else if (kind == ScanKind.ChromeCookies) {
            result = MainForm.GetChromeCookiesRetained();
        } else if (kind == ScanKind.FirefoxCookies) {
            result = MainForm.GetFirefoxCookiesRetained();
        } else if (kind == ScanKind.EdgeCookies) {
            result = MainForm.GetEdgeCookiesRetained();
        }
        return result;
    }

    /// <summary>
    /// Stored limit value per ScanKind. It pairs with GetTargetCount through the Retained and Limit
    /// counters of each kind.
    /// </summary>
    private static int GetTargetLimit(ScanKind kind) {
        var result = 0;
        if (kind == ScanKind.Registry) {
            result = MainForm.GetRegistryLimit();
        } else if (kind == ScanKind.RecycleBin) {
            result = MainForm.GetRecycleBinLimit();
        } else if (kind == ScanKind.IEWindowsTemp) {
            result = MainForm.GetIEWindowsTempLimit();
        } else if (kind == ScanKind.WindowsTemp) {
            result = MainForm.GetWindowsTempLimit();
        } else if (kind == ScanKind.MemoryDumpFile) {
            result = MainForm.GetMemoryDumpFileLimit();
        } else if (kind == ScanKind.ThumbCache) {
            result = MainForm.GetThumbCacheLimit();
        } else if (kind == ScanKind.WindowsLogFile) {
            result = MainForm.GetWindowsLogFileLimit();
        } else if (kind == ScanKind.WindowsSearch) {
            result = MainForm.GetWindowsSearchLimit();
        } else if (kind == ScanKind.ChromeCookies) {
            result = MainForm.GetChromeCookiesLimit();
        } else if (kind == ScanKind.FirefoxCookies) {
            result = MainForm.GetFirefoxCookiesLimit();
        } else if (kind == ScanKind.EdgeCookies) {
            result = MainForm.GetEdgeCookiesLimit();
        }
        return result;
    }

    /// <summary>
    /// When LicenseState.aun() is false, the size becomes a tenth of its byte count in every branch
    /// but one: a count at or below the stored secondary total gives a zero size. When
    /// LicenseState.aun() is true, or a count matches no branch, the size passes through unchanged.
    /// </summary>
    private RALNEZO.Size ScaleSizeByRule(int count, RALNEZO.Size size, CategoryKind kind) {
        if (!LicenseState.aun()) {
            var num = GetSecondaryCategoryTotal(kind);
            var num2 = GetPrimaryCategoryTotal(kind);
            if (num == 0 || num2 == 0) {
                size = new RALNEZO.Size((long)((int)Math.Round((long)size * 0.1)));
                return size;
            }
            if (count > num && count < num2) {
                size = new RALNEZO.Size((long)((int)Math.Round((long)size * 0.1)));
                return size;
            }
            if (count > num && count > num2) {
                size = new RALNEZO.Size((long)((int)Math.Round((long)size * 0.1)));
                return size;
            }
            if (count <= num) {
                return new RALNEZO.Size(0L);
            }
            if (count == num2) {
                size = new RALNEZO.Size((long)((int)Math.Round((long)size * 0.1)));
                return size;
            }
        }
        return size;
    }

    private void SubscribeLinkClick() {
        // Each call adds one more subscription, and RefreshState calls this every time it runs.
        // UnsubscribeLinkClick removes one subscription, since a new delegate for the same target
        // and method compares equal.
        ActionLink.LinkClicked += new EventHandler(this.OnHelpLinkClick);
    }

    private void UnsubscribeLinkClick() {
        ActionLink.LinkClicked -= new EventHandler(this.OnHelpLinkClick);
    }

    private MainForm GetCurrentProfile() {
        return currentProfile;
    }

    /// <summary>
    /// Sets currentProfile before any GetCurrentProfile call, since each scanner field below is
    /// read through it. BuildScannerList and HookActionButtons run last, after all ten scanner
    /// fields are assigned.
    /// </summary>
    public void BindProfile(MainForm profile) {
        resultsView.SetMainForm(profile);
        currentProfile = profile;
        ieTempFileScanner = GetCurrentProfile().InternetCacheScanner;
        thumbCacheScanner = GetCurrentProfile().ThumbCacheScanner;
        sysTempScanner = GetCurrentProfile().TempScanner;
        memoryDumpScanner = GetCurrentProfile().MemoryDumpScanner;
        sysLogScanner = GetCurrentProfile().LogScanner;
        searchIndexScanner = GetCurrentProfile().SearchIndexScanner;
        recycleBinScanner = GetCurrentProfile().RecycleBinScanner;
        chromeCookieScanner = GetCurrentProfile().ChromeCookieScanner;
        firefoxCookieScanner = GetCurrentProfile().FirefoxCookieScanner;
        edgeCookieScanner = GetCurrentProfile().EdgeCookieScanner;
        this.BuildScannerList();
        this.HookActionButtons();
    }
}
