/*
 * Turns the option checkboxes, or a tag string, into a FeatureFlags set, picks the scanners to run
 * from it, and runs analysis and deletion through analysisWorker. StartAnalysis reads the
 * checkboxes through ParseOptions(null) and fills _ScanList in SelectScanners. It then resets
 * those scanners and starts the worker. OnAnalysisDoWork runs each scanner's Analyse and stores
 * the run time in _Elapsed; OnAnalysisCompleted lists the findings, shows the totals and writes
 * them to a file. CleanFoundItems deletes from the same _ScanList, so it acts on the last
 * analysis. The menu handlers share CurrentBox and DefaultColor to highlight a checkbox and
 * restore it.
 */
using System;
using System.IO;
using System.Data;
using System.Linq;
using RALNEZO;
using System.Drawing;
using Setup;
using Papirkurv;
using System.Drawing.Imaging;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;

namespace BRIVOTO {
    public sealed partial class DeepCleaner : UserControl {
        #region // Celanje
        /// <summary>
        /// Rebuilds _ScanList from scratch. A scanner is added only when its flag is set and its
        /// checkbox is ticked, so both must agree. The order of the list is the order in which
        /// OnAnalysisDoWork analyses the scanners and OnAnalysisCompleted lists their findings.
        /// </summary>
        private void SelectScanners(FeatureFlags flags) {
            _ScanList.Clear();
            // The first eight flags belong to the checkboxes of kpl_Windows, the same group that
            // ReadPanelOptions reads for that panel.
            if (flags.FeatureFlag01 && chk_Windows.Checked) _ScanList.Add(WinTempScanner);
            if (flags.FeatureFlag02 && chk_WinSystemTemp.Checked) _ScanList.Add(WinSysTempScanner);
            if (flags.FeatureFlag03 && chk_WinPrefetch.Checked) _ScanList.Add(PrefetchScanner);
            if (flags.FeatureFlag04 && chk_RecycleBin.Checked) _ScanList.Add(RecycleScanner);
            if (flags.FeatureFlag05 && chk_WinLogs.Checked) _ScanList.Add(WinLogsScanner);
            if (flags.FeatureFlag06 && chk_MSOffice.Checked) _ScanList.Add(MsOfficeScanner);
            if (flags.FeatureFlag07 && chk_WinUserLogs.Checked) _ScanList.Add(WinUserLogsScanner);
            if (flags.FeatureFlag08 && chk_WinInstaller.Checked) _ScanList.Add(WinInstallerScanner);

            // Each following block matches one panel group in ReadPanelOptions. Flags 09–13 come
            // first, then 14–24 below.
            if (flags.FeatureFlag09 && chk_Feature09.Checked) _ScanList.Add(Feature09Scanner);
            if (flags.FeatureFlag10 && chk_Feature10.Checked) _ScanList.Add(Feature10Scanner);
            if (flags.FeatureFlag11 && chk_Feature11.Checked) _ScanList.Add(Feature11Scanner);
            if (flags.FeatureFlag12 && chk_Feature12.Checked) _ScanList.Add(Feature12Scanner);
            if (flags.FeatureFlag13 && chk_Feature13.Checked) _ScanList.Add(Feature13Scanner);

            if (flags.FeatureFlag14 && chk_Feature14.Checked) _ScanList.Add(Feature14Scanner);
            if (flags.FeatureFlag15 && chk_Feature15.Checked) _ScanList.Add(Feature15Scanner);
            if (flags.FeatureFlag16 && chk_Feature16.Checked) _ScanList.Add(Feature16Scanner);
            if (flags.FeatureFlag17 && chk_Feature17.Checked) _ScanList.Add(Feature17Scanner);
            if (flags.FeatureFlag18 && chk_Feature18.Checked) _ScanList.Add(Feature18Scanner);
            if (flags.FeatureFlag19 && chk_Feature19.Checked) _ScanList.Add(Feature19Scanner);
            if (flags.FeatureFlag20 && chk_Feature20.Checked) _ScanList.Add(Feature20Scanner);
            if (flags.FeatureFlag21 && chk_Feature21.Checked) _ScanList.Add(Feature21Scanner);
            if (flags.FeatureFlag22 && chk_Feature22.Checked) _ScanList.Add(Feature22Scanner);
            if (flags.FeatureFlag23 && chk_Feature23.Checked) _ScanList.Add(Feature23Scanner);
            if (flags.FeatureFlag24 && chk_Feature24.Checked) _ScanList.Add(Feature24Scanner);

            // Flag 27 is left out of this block and handled at the end of the method, so its
            // scanner always runs after every other selected scanner.
            if (flags.FeatureFlag25 && chk_Feature25.Checked) _ScanList.Add(Feature25Scanner);
            if (flags.FeatureFlag26 && chk_Feature26.Checked) _ScanList.Add(Feature26Scanner);
            if (flags.FeatureFlag28 && chk_Feature28.Checked) _ScanList.Add(Feature28Scanner);

            if (flags.FeatureFlag29 && chk_Feature29.Checked) _ScanList.Add(Feature29Scanner);
            if (flags.FeatureFlag30 && chk_Feature30.Checked) _ScanList.Add(Feature30Scanner);
            if (flags.FeatureFlag31 && chk_Feature31.Checked) _ScanList.Add(Feature31Scanner);
            if (flags.FeatureFlag32 && chk_Feature32.Checked) _ScanList.Add(Feature32Scanner);
            if (flags.FeatureFlag33 && chk_Feature33.Checked) _ScanList.Add(Feature33Scanner);
            if (flags.FeatureFlag34 && chk_Feature34.Checked) _ScanList.Add(Feature34Scanner);
            if (flags.FeatureFlag35 && chk_Feature35.Checked) _ScanList.Add(Feature35Scanner);
            if (flags.FeatureFlag36 && chk_Feature36.Checked) _ScanList.Add(Feature36Scanner);
            if (flags.FeatureFlag37 && chk_Feature37.Checked) _ScanList.Add(Feature37Scanner);

            if (flags.FeatureFlag38 && chk_Feature38.Checked) _ScanList.Add(Feature38Scanner);
            if (flags.FeatureFlag39 && chk_Feature39.Checked) _ScanList.Add(Feature39Scanner);
            if (flags.FeatureFlag40 && chk_Feature40.Checked) _ScanList.Add(Feature40Scanner);
            if (flags.FeatureFlag41 && chk_Feature41.Checked) _ScanList.Add(Feature41Scanner);
            if (flags.FeatureFlag42 && chk_Feature42.Checked) _ScanList.Add(Feature42Scanner);
            if (flags.FeatureFlag43 && chk_Feature43.Checked) _ScanList.Add(Feature43Scanner);
            if (flags.FeatureFlag44 && chk_Feature44.Checked) _ScanList.Add(Feature44Scanner);
            if (flags.FeatureFlag45 && chk_Feature45.Checked) _ScanList.Add(Feature45Scanner);
            if (flags.FeatureFlag46 && chk_Feature46.Checked) _ScanList.Add(Feature46Scanner);

            // This one flag adds two scanners. Both are appended together, one right after the
            // other, so unticking its checkbox drops both.
            if (flags.FeatureFlag47 && chk_Feature47.Checked)
            {
                _ScanList.Add(Feature47Scanner);
                _ScanList.Add(Feature47ExtraScanner);
            }

            if (flags.FeatureFlag48 && chk_Feature48.Checked) _ScanList.Add(Feature48Scanner);
            if (flags.FeatureFlag49 && chk_Feature49.Checked) _ScanList.Add(Feature49Scanner);
            if (flags.FeatureFlag50 && chk_Feature50.Checked) _ScanList.Add(Feature50Scanner);

            if (flags.FeatureFlag51 && chk_Feature51.Checked) _ScanList.Add(Feature51Scanner);
            if (flags.FeatureFlag52 && chk_Feature52.Checked) _ScanList.Add(Feature52Scanner);
            if (flags.FeatureFlag53 && chk_Feature53.Checked) _ScanList.Add(Feature53Scanner);

            // Placed last on purpose in list order. SelectPendingScanners keeps Feature27Scanner
            // at the end in the same way.
            if (flags.FeatureFlag27 && chk_Feature27.Checked) _ScanList.Add(Feature27Scanner);
        }
        /// <summary>
        /// Maps a tag to the matching set of flags, or reads the checkboxes when tag is null. Each
        /// comparison casts tag to string, so a non-null tag of another type throws
        /// InvalidCastException. A string that matches no entry returns the fresh, unchanged
        /// FeatureFlags.
        /// </summary>
        public FeatureFlags ParseOptions(object tag)
        {
            // Starting value. It is returned unchanged for an unknown tag, or for a null tag when
            // no checkbox in any panel is ticked.
            FeatureFlags _flags = new FeatureFlags();
            // A non-null tag ignores the checkboxes completely. Each group tag turns on a whole
            // group, and each single tag turns on exactly one flag.
            if (tag != null)
            {
                // The comparisons are separate ifs, not else-ifs, so every one is evaluated. If
                // two entries ever matched the same string, the later one would overwrite _flags.
                if ((string)tag == "BRIVOTO_DC_ALL") _flags = new FeatureFlags { FeatureFlag01 = true, FeatureFlag02 = true, FeatureFlag03 = true, FeatureFlag04 = true, FeatureFlag05 = true, FeatureFlag06 = true, FeatureFlag07 = true, FeatureFlag08 = true };
                if ((string)tag == "BRIVOTO_DC_Windows") _flags = new FeatureFlags { FeatureFlag01 = true };
                if ((string)tag == "BRIVOTO_DC_WinSystemTemp") _flags = new FeatureFlags { FeatureFlag02 = true };
                if ((string)tag == "BRIVOTO_DC_WinPrefetch") _flags = new FeatureFlags { FeatureFlag03 = true };
                if ((string)tag == "BRIVOTO_DC_RecycleBin") _flags = new FeatureFlags { FeatureFlag04 = true };
                if ((string)tag == "BRIVOTO_DC_WinLogs") _flags = new FeatureFlags { FeatureFlag05 = true };
                if ((string)tag == "BRIVOTO_DC_MSOffice") _flags = new FeatureFlags { FeatureFlag06 = true };
                if ((string)tag == "BRIVOTO_DC_WinUsersLogs") _flags = new FeatureFlags { FeatureFlag07 = true };
                if ((string)tag == "BRIVOTO_DC_WinInstaller") _flags = new FeatureFlags { FeatureFlag08 = true };

                // Tags for groups 2 to 6 come from StringTable lookups instead of literals. Each
                // group tag comes first and sets all the flags of its group, as the group-7 and
                // group-8 literals below show.
                if ((string)tag == StringTable.Get(-1082047291)) _flags = new FeatureFlags { FeatureFlag09 = true, FeatureFlag10 = true, FeatureFlag11 = true, FeatureFlag12 = true, FeatureFlag13 = true };
                if ((string)tag == StringTable.Get(-1082046535)) _flags = new FeatureFlags { FeatureFlag09 = true };
                if ((string)tag == StringTable.Get(-1082046634)) _flags = new FeatureFlags { FeatureFlag10 = true };
                if ((string)tag == StringTable.Get(-1082046621)) _flags = new FeatureFlags { FeatureFlag11 = true };
                if ((string)tag == StringTable.Get(-1082046603)) _flags = new FeatureFlags { FeatureFlag12 = true };
                if ((string)tag == StringTable.Get(-1082046707)) _flags = new FeatureFlags { FeatureFlag13 = true };

                if ((string)tag == StringTable.Get(-1082047267)) _flags = new FeatureFlags { FeatureFlag14 = true, FeatureFlag15 = true, FeatureFlag16 = true, FeatureFlag17 = true, FeatureFlag18 = true, FeatureFlag19 = true, FeatureFlag20 = true, FeatureFlag21 = true, FeatureFlag22 = true, FeatureFlag23 = true, FeatureFlag24 = true };
                if ((string)tag == StringTable.Get(-1082046677)) _flags = new FeatureFlags { FeatureFlag14 = true };
                if ((string)tag == StringTable.Get(-1082046784)) _flags = new FeatureFlags { FeatureFlag15 = true };
                if ((string)tag == StringTable.Get(-1082046760)) _flags = new FeatureFlags { FeatureFlag16 = true };
                if ((string)tag == StringTable.Get(-1082046737)) _flags = new FeatureFlags { FeatureFlag17 = true };
                if ((string)tag == StringTable.Get(-1082046848)) _flags = new FeatureFlags { FeatureFlag18 = true };
                if ((string)tag == StringTable.Get(-1082046819)) _flags = new FeatureFlags { FeatureFlag19 = true };
                if ((string)tag == StringTable.Get(-1082046790)) _flags = new FeatureFlags { FeatureFlag20 = true };
                if ((string)tag == StringTable.Get(-1082046891)) _flags = new FeatureFlags { FeatureFlag21 = true };
                if ((string)tag == StringTable.Get(-1082046869)) _flags = new FeatureFlags { FeatureFlag22 = true };
                if ((string)tag == StringTable.Get(-1082046850)) _flags = new FeatureFlags { FeatureFlag23 = true };
                if ((string)tag == StringTable.Get(-1082046950)) _flags = new FeatureFlags { FeatureFlag24 = true };

                // This group tag sets flag 27 together with 25, 26 and 28, even though
                // SelectScanners runs scanner 27 last.
                if ((string)tag == StringTable.Get(-1082047252)) _flags = new FeatureFlags { FeatureFlag25 = true, FeatureFlag26 = true, FeatureFlag27 = true, FeatureFlag28 = true };
                if ((string)tag == StringTable.Get(-1082046928)) _flags = new FeatureFlags { FeatureFlag25 = true };
                if ((string)tag == StringTable.Get(-1082050098)) _flags = new FeatureFlags { FeatureFlag26 = true };
                if ((string)tag == StringTable.Get(-1082050073)) _flags = new FeatureFlags { FeatureFlag27 = true };
                if ((string)tag == StringTable.Get(-1082050050)) _flags = new FeatureFlags { FeatureFlag28 = true };

                if ((string)tag == StringTable.Get(-1082047235)) _flags = new FeatureFlags { FeatureFlag29 = true, FeatureFlag30 = true, FeatureFlag31 = true, FeatureFlag32 = true, FeatureFlag33 = true, FeatureFlag34 = true, FeatureFlag35 = true, FeatureFlag36 = true, FeatureFlag37 = true };
                if ((string)tag == StringTable.Get(-1082050157)) _flags = new FeatureFlags { FeatureFlag29 = true };
                if ((string)tag == StringTable.Get(-1082050134)) _flags = new FeatureFlags { FeatureFlag30 = true };
                if ((string)tag == StringTable.Get(-1082050237)) _flags = new FeatureFlags { FeatureFlag31 = true };
                if ((string)tag == StringTable.Get(-1082050213)) _flags = new FeatureFlags { FeatureFlag32 = true };
                if ((string)tag == StringTable.Get(-1082050192)) _flags = new FeatureFlags { FeatureFlag33 = true };
                if ((string)tag == StringTable.Get(-1082050303)) _flags = new FeatureFlags { FeatureFlag34 = true };
                if ((string)tag == StringTable.Get(-1082050274)) _flags = new FeatureFlags { FeatureFlag35 = true };
                if ((string)tag == StringTable.Get(-1082050245)) _flags = new FeatureFlags { FeatureFlag36 = true };
                if ((string)tag == StringTable.Get(-1082050350)) _flags = new FeatureFlags { FeatureFlag37 = true };

                if ((string)tag == StringTable.Get(-1082047347)) _flags = new FeatureFlags { FeatureFlag38 = true, FeatureFlag39 = true, FeatureFlag40 = true, FeatureFlag41 = true, FeatureFlag42 = true, FeatureFlag43 = true, FeatureFlag44 = true, FeatureFlag45 = true, FeatureFlag46 = true };
                if ((string)tag == StringTable.Get(-1082050328)) _flags = new FeatureFlags { FeatureFlag38 = true };
                if ((string)tag == StringTable.Get(-1082050432)) _flags = new FeatureFlags { FeatureFlag39 = true };
                if ((string)tag == StringTable.Get(-1082050402)) _flags = new FeatureFlags { FeatureFlag40 = true };
                if ((string)tag == StringTable.Get(-1082050388)) _flags = new FeatureFlags { FeatureFlag41 = true };
                if ((string)tag == StringTable.Get(-1082050486)) _flags = new FeatureFlags { FeatureFlag42 = true };
                if ((string)tag == StringTable.Get(-1082050472)) _flags = new FeatureFlags { FeatureFlag43 = true };
                if ((string)tag == StringTable.Get(-1082050437)) _flags = new FeatureFlags { FeatureFlag44 = true };
                if ((string)tag == StringTable.Get(-1082050539)) _flags = new FeatureFlags { FeatureFlag45 = true };
                if ((string)tag == StringTable.Get(-1082050515)) _flags = new FeatureFlags { FeatureFlag46 = true };

                // The group-7 tag sets flags 47 to 50. Flag 47 by itself later brings in two
                // scanners in SelectScanners.
                if ((string)tag == "BRIVOTO_DC_ALLC6") _flags = new FeatureFlags { FeatureFlag47 = true, FeatureFlag50 = true, FeatureFlag48 = true, FeatureFlag49 = true };
                if ((string)tag == "BRIVOTO_DC_Class_45") _flags = new FeatureFlags { FeatureFlag47 = true };
                if ((string)tag == "BRIVOTO_DC_Class_46") _flags = new FeatureFlags { FeatureFlag48 = true };
                if ((string)tag == "BRIVOTO_DC_Class_47") _flags = new FeatureFlags { FeatureFlag49 = true };
                if ((string)tag == "BRIVOTO_DC_Class_48") _flags = new FeatureFlags { FeatureFlag50 = true };

                // The group-8 tag sets flags 51 to 53. Note that the single tags use the names
                // Class_49, Class_52 and Class_53.
                if ((string)tag == "BRIVOTO_DC_ALLC7") _flags = new FeatureFlags { FeatureFlag51 = true, FeatureFlag52 = true, FeatureFlag53 = true };
                if ((string)tag == "BRIVOTO_DC_Class_49") _flags = new FeatureFlags { FeatureFlag51 = true };
                if ((string)tag == "BRIVOTO_DC_Class_52") _flags = new FeatureFlags { FeatureFlag52 = true };
                if ((string)tag == "BRIVOTO_DC_Class_53") _flags = new FeatureFlags { FeatureFlag53 = true };

            }
            else
            {
                // Looks only at checkboxes that sit directly inside a KryptonPanel that sits
                // directly inside kpl_Main, and keeps the ticked ones. Each ticked box triggers
                // ReadCheckStates, which reads all checkboxes each time. So one ticked box or ten
                // give the same flags, and zero ticked boxes leave _flags untouched.
                foreach (Control c in kpl_Main.Controls.Cast<Control>().Where(x => x is KryptonPanel).SelectMany(y => y.Controls.Cast<Control>(), (x, y) => new { x, y })
                    .Where(z => z.y is KryptonCheckBox).Where(z => ((KryptonCheckBox)z.y).Checked).Select(z => z.y))
                    ReadCheckStates(c, _flags);
            }
            // The same object is returned that ReadCheckStates filled in place, when that path
            // ran.
            return _flags;
        }
        /// <summary>
        /// Copies the Checked state of all 53 checkboxes into the given flags object, overwriting
        /// every flag, ticked or not. The result depends only on the checkboxes, so calling it
        /// repeatedly with different boxes gives the same flags.
        /// </summary>
        private void ReadCheckStates(Control box, FeatureFlags _flags)
        {
            _flags.FeatureFlag01 = chk_Windows.Checked;
            _flags.FeatureFlag02 = chk_WinSystemTemp.Checked;
            _flags.FeatureFlag03 = chk_WinPrefetch.Checked;
            _flags.FeatureFlag04 = chk_RecycleBin.Checked;
            _flags.FeatureFlag05 = chk_WinLogs.Checked;
            _flags.FeatureFlag06 = chk_MSOffice.Checked;
            _flags.FeatureFlag07 = chk_WinUserLogs.Checked;
            _flags.FeatureFlag08 = chk_WinInstaller.Checked;
            _flags.FeatureFlag09 = chk_Feature09.Checked;
            _flags.FeatureFlag10 = chk_Feature10.Checked;
            _flags.FeatureFlag11 = chk_Feature11.Checked;
            _flags.FeatureFlag12 = chk_Feature12.Checked;
            _flags.FeatureFlag13 = chk_Feature13.Checked;
            _flags.FeatureFlag14 = chk_Feature14.Checked;
            _flags.FeatureFlag15 = chk_Feature15.Checked;
            _flags.FeatureFlag16 = chk_Feature16.Checked;
            _flags.FeatureFlag17 = chk_Feature17.Checked;
            _flags.FeatureFlag18 = chk_Feature18.Checked;
            _flags.FeatureFlag19 = chk_Feature19.Checked;
            _flags.FeatureFlag20 = chk_Feature20.Checked;
            _flags.FeatureFlag21 = chk_Feature21.Checked;
            _flags.FeatureFlag22 = chk_Feature22.Checked;
            _flags.FeatureFlag23 = chk_Feature23.Checked;
            _flags.FeatureFlag24 = chk_Feature24.Checked;
            _flags.FeatureFlag25 = chk_Feature25.Checked;
            _flags.FeatureFlag26 = chk_Feature26.Checked;
            _flags.FeatureFlag27 = chk_Feature27.Checked;
            _flags.FeatureFlag28 = chk_Feature28.Checked;
            _flags.FeatureFlag29 = chk_Feature29.Checked;
            _flags.FeatureFlag30 = chk_Feature30.Checked;
            _flags.FeatureFlag31 = chk_Feature31.Checked;
            _flags.FeatureFlag32 = chk_Feature32.Checked;
            _flags.FeatureFlag33 = chk_Feature33.Checked;
            _flags.FeatureFlag34 = chk_Feature34.Checked;
            _flags.FeatureFlag35 = chk_Feature35.Checked;
            _flags.FeatureFlag36 = chk_Feature36.Checked;
            _flags.FeatureFlag37 = chk_Feature37.Checked;
            _flags.FeatureFlag38 = chk_Feature38.Checked;
            _flags.FeatureFlag39 = chk_Feature39.Checked;
            _flags.FeatureFlag40 = chk_Feature40.Checked;
            _flags.FeatureFlag41 = chk_Feature41.Checked;
            _flags.FeatureFlag42 = chk_Feature42.Checked;
            _flags.FeatureFlag43 = chk_Feature43.Checked;
            _flags.FeatureFlag44 = chk_Feature44.Checked;
            _flags.FeatureFlag45 = chk_Feature45.Checked;
            _flags.FeatureFlag46 = chk_Feature46.Checked;
            _flags.FeatureFlag47 = chk_Feature47.Checked;
            _flags.FeatureFlag48 = chk_Feature48.Checked;
            _flags.FeatureFlag49 = chk_Feature49.Checked;
            _flags.FeatureFlag50 = chk_Feature50.Checked;
            _flags.FeatureFlag51 = chk_Feature51.Checked;
            _flags.FeatureFlag52 = chk_Feature52.Checked;
            _flags.FeatureFlag53 = chk_Feature53.Checked;
        }
        /// <summary>
        /// Returns flags only for the checkbox group of the given panel. Flags of other groups stay
        /// as a new FeatureFlags leaves them. A panel that is not one of the eight known panels
        /// returns a fresh, unfilled set.
        /// </summary>
        private FeatureFlags ReadPanelOptions(KryptonPanel panel, Control control)
        {
            FeatureFlags _flags = new FeatureFlags();
            // Panels are compared by reference, so only these exact panel instances are matched.
            if (panel == kpl_Windows)
            {
                _flags.FeatureFlag01 = chk_Windows.Checked;
                _flags.FeatureFlag02 = chk_WinSystemTemp.Checked;
                _flags.FeatureFlag03 = chk_WinPrefetch.Checked;
                _flags.FeatureFlag04 = chk_RecycleBin.Checked;
                _flags.FeatureFlag05 = chk_WinLogs.Checked;
                _flags.FeatureFlag06 = chk_MSOffice.Checked;
                _flags.FeatureFlag07 = chk_WinUserLogs.Checked;
                _flags.FeatureFlag08 = chk_WinInstaller.Checked;
            }
            else if (panel == kpl_Group2)
            {
                _flags.FeatureFlag09 = chk_Feature09.Checked;
                _flags.FeatureFlag10 = chk_Feature10.Checked;
                _flags.FeatureFlag11 = chk_Feature11.Checked;
                _flags.FeatureFlag12 = chk_Feature12.Checked;
                _flags.FeatureFlag13 = chk_Feature13.Checked;
            }
            else if (panel == kpl_Group3)
            {
                _flags.FeatureFlag14 = chk_Feature14.Checked;
                _flags.FeatureFlag15 = chk_Feature15.Checked;
                _flags.FeatureFlag16 = chk_Feature16.Checked;
                _flags.FeatureFlag17 = chk_Feature17.Checked;
                _flags.FeatureFlag18 = chk_Feature18.Checked;
                _flags.FeatureFlag19 = chk_Feature19.Checked;
                _flags.FeatureFlag20 = chk_Feature20.Checked;
                _flags.FeatureFlag21 = chk_Feature21.Checked;
                _flags.FeatureFlag22 = chk_Feature22.Checked;
                _flags.FeatureFlag23 = chk_Feature23.Checked;
                _flags.FeatureFlag24 = chk_Feature24.Checked;
            }
            else if (panel == kpl_Group4)
            {
                _flags.FeatureFlag25 = chk_Feature25.Checked;
                _flags.FeatureFlag26 = chk_Feature26.Checked;
                _flags.FeatureFlag27 = chk_Feature27.Checked;
                _flags.FeatureFlag28 = chk_Feature28.Checked;
            }
            else if (panel == kpl_Group5)
            {
                _flags.FeatureFlag29 = chk_Feature29.Checked;
                _flags.FeatureFlag30 = chk_Feature30.Checked;
                _flags.FeatureFlag31 = chk_Feature31.Checked;
                _flags.FeatureFlag32 = chk_Feature32.Checked;
                _flags.FeatureFlag33 = chk_Feature33.Checked;
                _flags.FeatureFlag34 = chk_Feature34.Checked;
                _flags.FeatureFlag35 = chk_Feature35.Checked;
                _flags.FeatureFlag36 = chk_Feature36.Checked;
                _flags.FeatureFlag37 = chk_Feature37.Checked;
            }
            else if (panel == kpl_Group6)
            {
                _flags.FeatureFlag38 = chk_Feature38.Checked;
                _flags.FeatureFlag39 = chk_Feature39.Checked;
                _flags.FeatureFlag40 = chk_Feature40.Checked;
                _flags.FeatureFlag41 = chk_Feature41.Checked;
                _flags.FeatureFlag42 = chk_Feature42.Checked;
                _flags.FeatureFlag43 = chk_Feature43.Checked;
                _flags.FeatureFlag44 = chk_Feature44.Checked;
                _flags.FeatureFlag45 = chk_Feature45.Checked;
                _flags.FeatureFlag46 = chk_Feature46.Checked;
            }
            else if (panel == kpl_Group7)
            {
                // Flags 47 to 50 are assigned out of order here. Each line is independent, so the
                // order does not change the result.
                _flags.FeatureFlag47 = chk_Feature47.Checked;
                _flags.FeatureFlag49 = chk_Feature49.Checked;
                _flags.FeatureFlag50 = chk_Feature50.Checked;
                _flags.FeatureFlag48 = chk_Feature48.Checked;
            }
            else if (panel == kpl_Group8)
            {
                _flags.FeatureFlag51 = chk_Feature51.Checked;
                _flags.FeatureFlag52 = chk_Feature52.Checked;
                _flags.FeatureFlag53 = chk_Feature53.Checked;
            }
            // A new object is made on every call, so callers can keep or change it without
            // affecting later calls.
            return _flags;
        }
        /// <summary>
        /// The reverse of SelectScanners. It fills _PendingList with the scanners whose flag is
        /// clear, and ignores the checkboxes. For example, flags with only 01 set put every scanner
        /// except WinTempScanner into the list.
        /// </summary>
        private void SelectPendingScanners(FeatureFlags flags)
        {
            // A local worker created on each call. The CancellationPending check in each condition
            // below reads this object.
            System.ComponentModel.BackgroundWorker _worker = new System.ComponentModel.BackgroundWorker();
            // The list is cleared first, so repeated calls never accumulate duplicates.
            _PendingList.Clear();
            if (!flags.FeatureFlag01 && !_worker.CancellationPending) _PendingList.Add(WinTempScanner);
            if (!flags.FeatureFlag02 && !_worker.CancellationPending) _PendingList.Add(WinSysTempScanner);
            if (!flags.FeatureFlag03 && !_worker.CancellationPending) _PendingList.Add(PrefetchScanner);
            if (!flags.FeatureFlag04 && !_worker.CancellationPending) _PendingList.Add(RecycleScanner);
            if (!flags.FeatureFlag05 && !_worker.CancellationPending) _PendingList.Add(WinLogsScanner);
            if (!flags.FeatureFlag06 && !_worker.CancellationPending) _PendingList.Add(MsOfficeScanner);
            if (!flags.FeatureFlag07 && !_worker.CancellationPending) _PendingList.Add(WinUserLogsScanner);
            if (!flags.FeatureFlag08 && !_worker.CancellationPending) _PendingList.Add(WinInstallerScanner);

            if (!flags.FeatureFlag09 && !_worker.CancellationPending) _PendingList.Add(Feature09Scanner);
            if (!flags.FeatureFlag10 && !_worker.CancellationPending) _PendingList.Add(Feature10Scanner);
            if (!flags.FeatureFlag11 && !_worker.CancellationPending) _PendingList.Add(Feature11Scanner);
            if (!flags.FeatureFlag12 && !_worker.CancellationPending) _PendingList.Add(Feature12Scanner);
            if (!flags.FeatureFlag13 && !_worker.CancellationPending) _PendingList.Add(Feature13Scanner);

            if (!flags.FeatureFlag14 && !_worker.CancellationPending) _PendingList.Add(Feature14Scanner);
            if (!flags.FeatureFlag15 && !_worker.CancellationPending) _PendingList.Add(Feature15Scanner);
            if (!flags.FeatureFlag16 && !_worker.CancellationPending) _PendingList.Add(Feature16Scanner);
            if (!flags.FeatureFlag17 && !_worker.CancellationPending) _PendingList.Add(Feature17Scanner);
            if (!flags.FeatureFlag18 && !_worker.CancellationPending) _PendingList.Add(Feature18Scanner);
            if (!flags.FeatureFlag19 && !_worker.CancellationPending) _PendingList.Add(Feature19Scanner);
            if (!flags.FeatureFlag20 && !_worker.CancellationPending) _PendingList.Add(Feature20Scanner);
            if (!flags.FeatureFlag21 && !_worker.CancellationPending) _PendingList.Add(Feature21Scanner);
            if (!flags.FeatureFlag22 && !_worker.CancellationPending) _PendingList.Add(Feature22Scanner);
            if (!flags.FeatureFlag23 && !_worker.CancellationPending) _PendingList.Add(Feature23Scanner);
            if (!flags.FeatureFlag24 && !_worker.CancellationPending) _PendingList.Add(Feature24Scanner);

            if (!flags.FeatureFlag25 && !_worker.CancellationPending) _PendingList.Add(Feature25Scanner);
            if (!flags.FeatureFlag26 && !_worker.CancellationPending) _PendingList.Add(Feature26Scanner);
            // Flag 27 is again left out of this group and added at the very end, matching the
            // order in SelectScanners.
            if (!flags.FeatureFlag28 && !_worker.CancellationPending) _PendingList.Add(Feature28Scanner);

            if (!flags.FeatureFlag29 && !_worker.CancellationPending) _PendingList.Add(Feature29Scanner);
            if (!flags.FeatureFlag30 && !_worker.CancellationPending) _PendingList.Add(Feature30Scanner);
            if (!flags.FeatureFlag31 && !_worker.CancellationPending) _PendingList.Add(Feature31Scanner);
            if (!flags.FeatureFlag32 && !_worker.CancellationPending) _PendingList.Add(Feature32Scanner);
            if (!flags.FeatureFlag33 && !_worker.CancellationPending) _PendingList.Add(Feature33Scanner);
            if (!flags.FeatureFlag34 && !_worker.CancellationPending) _PendingList.Add(Feature34Scanner);
            if (!flags.FeatureFlag35 && !_worker.CancellationPending) _PendingList.Add(Feature35Scanner);
            if (!flags.FeatureFlag36 && !_worker.CancellationPending) _PendingList.Add(Feature36Scanner);
            if (!flags.FeatureFlag37 && !_worker.CancellationPending) _PendingList.Add(Feature37Scanner);

            if (!flags.FeatureFlag38 && !_worker.CancellationPending) _PendingList.Add(Feature38Scanner);
            if (!flags.FeatureFlag39 && !_worker.CancellationPending) _PendingList.Add(Feature39Scanner);
            if (!flags.FeatureFlag40 && !_worker.CancellationPending) _PendingList.Add(Feature40Scanner);
            if (!flags.FeatureFlag41 && !_worker.CancellationPending) _PendingList.Add(Feature41Scanner);
            if (!flags.FeatureFlag42 && !_worker.CancellationPending) _PendingList.Add(Feature42Scanner);
            if (!flags.FeatureFlag43 && !_worker.CancellationPending) _PendingList.Add(Feature43Scanner);
            if (!flags.FeatureFlag44 && !_worker.CancellationPending) _PendingList.Add(Feature44Scanner);
            if (!flags.FeatureFlag45 && !_worker.CancellationPending) _PendingList.Add(Feature45Scanner);
            if (!flags.FeatureFlag46 && !_worker.CancellationPending) _PendingList.Add(Feature46Scanner);

            // A clear flag 47 adds both of its scanners, just as a set flag does in
            // SelectScanners.
            if (!flags.FeatureFlag47 && !_worker.CancellationPending)
            {
                _PendingList.Add(Feature47Scanner);
                _PendingList.Add(Feature47ExtraScanner);
            }

            if (!flags.FeatureFlag48 && !_worker.CancellationPending) _PendingList.Add(Feature48Scanner);
            if (!flags.FeatureFlag49 && !_worker.CancellationPending) _PendingList.Add(Feature49Scanner);
            if (!flags.FeatureFlag50 && !_worker.CancellationPending) _PendingList.Add(Feature50Scanner);

            if (!flags.FeatureFlag51 && !_worker.CancellationPending) _PendingList.Add(Feature51Scanner);
            if (!flags.FeatureFlag52 && !_worker.CancellationPending) _PendingList.Add(Feature52Scanner);
            if (!flags.FeatureFlag53 && !_worker.CancellationPending) _PendingList.Add(Feature53Scanner);

            // Last entry, so Feature27Scanner ends the pending list.
            if (!flags.FeatureFlag27 && !_worker.CancellationPending) _PendingList.Add(Feature27Scanner);
        }
        /// <summary>
        /// Formats the duration stored in _Elapsed by OnAnalysisDoWork. It returns an empty string
        /// when no time was recorded.
        /// </summary>
        private string FormatElapsed()
        {
            double _seconds = _Elapsed.TotalSeconds;
            string _text = string.Empty;
            // An exact zero, for example before any analysis has run, skips formatting, so the
            // label shows only the size.
            if (_seconds != 0d)
            {
                // Rounded to two decimals. For example, 3.14159 seconds becomes 3.14, and 12.5
                // stays 12.5 because trailing zeros are not added.
                _seconds = Math.Round(_seconds, 2);
                // The result is the number, a StringTable separator, the localised unit from
                // StringResources, and the same separator again. ToString uses the current
                // culture, so the decimal mark follows the user's settings.
                _text = _text + _seconds.ToString() + StringTable.Get(-1082047399) + StringResources.SecondsUnit() + StringTable.Get(-1082047399);
            }
            return _text;
        }
        /// <summary>
        /// Analyses the ticked categories on analysisWorker. Categories whose field has no scanner
        /// are left out of the run list. A second call while the worker runs does nothing.
        /// </summary>
        public void StartAnalysis()
        {
            // The worker cannot run twice at once, so this guard makes repeated clicks harmless.
            if (analysisWorker.IsBusy) return;
            // The register button is shown only when LicenseState.aun() returns false.
            btn_CleanRegister.Visible = !LicenseState.aun();
            // A null tag makes ParseOptions read the checkboxes. SelectScanners then checks those
            // same boxes again for each scanner.
            SelectScanners(ParseOptions(null));
            // Null scanner fields must be removed before ResetScanners and the worker loop call
            // methods on every entry.
            _ScanList.RemoveAll(_src => _src == null);
            // Reset runs on the UI thread, before the worker starts, so no scanner is reset while
            // it is being analysed.
            ResetScanners();
            // Both views are emptied, so results from the earlier run never mix with the new one.
            foundListView.Items.Clear();
            cleanedListView.Items.Clear();
            // The options stay disabled until OnAnalysisCompleted calls EnableOptions.
            DisableOptions();
            // Starts the background work and returns at once. The results arrive later through the
            // completion handler.
            analysisWorker.RunWorkerAsync();
        }
        /// <summary>
        /// A scanner that fails is logged and skipped, so the others still run.
        /// </summary>
        private void OnAnalysisDoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            // Timing starts before the first scanner, so _Elapsed covers the whole list, failed
            // scanners included.
            DateTime _started = DateTime.Now;
            // This walks the shared _ScanList with no lock. It relies on StartAnalysis having
            // built the list and on the IsBusy guards that stop other handlers from changing it
            // during the run.
            foreach (RALNEZO.Scanner _src in _ScanList)
            {
                try
                {
                    // Each scanner receives the worker and the event arguments of the run.
                    _src.Analyse(analysisWorker, e);
                }
                catch (Exception ex)
                {
                    // Only the stack trace is logged, not the exception message. The loop then
                    // continues with the next scanner.
                    Logger.WriteErrorLog(ex.StackTrace);
                }
            }
            // Stored in a field for FormatElapsed to read once the worker has finished.
            _Elapsed = DateTime.Now - _started;
        }
        /// <summary>
        /// Lists what was found, shows its count, size and time, and records count and size for the
        /// registration offer of ShowCleanDialog.
        /// </summary>
        private void OnAnalysisCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            // The totals start at zero. An empty _ScanList therefore shows a count of 0 and a zero
            // size.
            int _count = 0;
            RALNEZO.Size _size = new RALNEZO.Size(0L);
            foreach (RALNEZO.Scanner _src in _ScanList)
            {
                // Adds the findings of each scanner in _ScanList order. This works because
                // StartAnalysis cleared foundListView before the run.
                foundListView.AddObjects(_src.Items);
                _count += _src.Count;
                // Sizes are added with RALNEZO.Size's own + operator, starting from Size(0L).
                _size += _src.Size;
            }
            countLabel.Text = _count.ToString();
            // The size is formatted through Dynamic(1), followed by a space and the text from
            // FormatElapsed, which may be empty.
            infoLabel.Text = _size.Dynamic(1) + " " + FormatElapsed();
            // Writes the same count and size to the results file, replacing any file from an
            // earlier run.
            WriteErrorsFile(_count, _size);
            EnableOptions();
        }
        /// <summary>
        /// Registered, deletes everything the last analysis found and lists what was removed.
        /// Unregistered, shows the registration offer instead.
        /// </summary>
        private void CleanFoundItems(object sender, EventArgs e)
        {
            // Deleting while an analysis runs would use scanners that are still being filled, so
            // the click is ignored.
            if (analysisWorker.IsBusy) return;
            // Only in the registered case does the method go on to delete anything.
            if (!LicenseState.aun())
            {
                ShowCleanDialog();
                return;
            }
            // DeleteTargets raises Delete without a null check; without a handler no item is recorded.
            RALNEZO.Scanner.DeleteEventHandler _onDelete = (s, p) => { };
            // The found list is cleared up front. After the loop, items that were not deleted stay
            // in the scanners but are no longer shown.
            foundListView.Items.Clear();
            foreach (RALNEZO.Scanner _src in _ScanList)
            {
                // The handler is added just for this call and removed right after it. Repeated
                // cleans therefore never stack handlers on a scanner.
                _src.Delete += _onDelete;
                _src.DeleteTargets(false, analysisWorker, null, true);
                _src.Delete -= _onDelete;
                // The deleted items must be copied into cleanedListView before the next line
                // removes them from the scanner, or nothing would be listed. cleanedListView is
                // only added to here; StartAnalysis is what clears it.
                cleanedListView.AddObjects(_src.Items.FindAll(_item => _item.IsDeleted));
                // Removed items leave the scanner, so a later clean neither deletes nor lists them again.
                _src.Items.RemoveAll(_item => _item.IsDeleted);
            }
        }
        #endregion

        #region // Eventi
        /// <summary>
        /// Resets only the scanners now in _ScanList. That is why StartAnalysis calls it after
        /// building the list and removing null entries.
        /// </summary>
        private void ResetScanners()
        {
            foreach (RALNEZO.Scanner _src in _ScanList) _src.Reset();
        }
        /// <summary>
        /// Brings the select-all box in line with the options after a group was changed at once.
        /// </summary>
        private void RefreshSelection()
        {
            UpdateSelectAllState();
        }
        #endregion

        #region // Log
        /// <summary>
        /// Replaces the results file with one line for the latest analysis. For example, a count of
        /// 12 gives ErrorFileSeparator, then "12;", then the Dynamic(1) size text, then
        /// ErrorFileEndSeparator, with no newline.
        /// </summary>
        private void WriteErrorsFile(int count, RALNEZO.Size size)
        {
            string _file = Mutual.DeepCleanErrorsPath;
            // An old file is deleted first, so the file only ever holds the newest result.
            if (File.Exists(_file)) Mutual.DeleteFile(_file);

            // The file is written only if the delete left no file behind. If a file still exists
            // here, the old contents are kept.
            if (!File.Exists(_file))
            {
                // Passing false to StreamWriter opens the file for overwrite instead of append.
                // The using block flushes and closes it even if Write throws.
                using (TextWriter _writer = new StreamWriter(_file, false))
                    _writer.Write("{0}{1};{2}{3}", Mutual.ErrorFileSeparator, count, size.Dynamic(1), Mutual.ErrorFileEndSeparator);
            }
        }
        #endregion

        #region // DropDown
        /// <summary>
        /// The analyse, clean and register buttons are re-enabled first. They stay enabled when the
        /// menu was opened from something other than a checkbox, and are disabled only while a
        /// checkbox owns the menu.
        /// </summary>
        private void OnMenuOpening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // The buttons are re-enabled first, so a menu opened from anything other than a
            // checkbox leaves them usable.
            btn_Analyse.Enabled = true;
            btn_Clean.Enabled = true;
            btn_CleanRegister.Enabled = true;

            // Caller is cast with "as", so a caller that is not a KryptonCheckBox sets CurrentBox
            // to null instead of throwing. OnMenuClosed relies on that null.
            CurrentBox = ProgramContextMenu.Caller as KryptonCheckBox;
            if (CurrentBox != null)
            {
                btn_Analyse.Enabled = false;
                btn_Clean.Enabled = false;
                btn_CleanRegister.Enabled = false;

                // The original text colour is saved before it turns orange, so OnMenuClosed can
                // put it back. Both handlers share the CurrentBox and DefaultColor fields.
                DefaultColor = CurrentBox.StateCommon.ShortText.Color1;
                CurrentBox.StateCommon.ShortText.Color1 = Color.DarkOrange;
            }
        }
        private void OnMenuClosed(object sender, ToolStripDropDownClosedEventArgs e)
        {
            // Nothing is done when the menu did not come from a checkbox. Otherwise the saved
            // colour is restored on the same box that was highlighted.
            if (CurrentBox != null)
                CurrentBox.StateCommon.ShortText.Color1 = DefaultColor;
        }
        #endregion
    }
}
