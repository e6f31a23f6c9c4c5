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
        /// Builds the run list from scratch, so scanners from an earlier call never linger. A
        /// scanner is added only when its flag is set and its box is still ticked, so unticking a
        /// box after the flags were built drops it.
        /// </summary>
        private void SelectScanners(FeatureFlags e) {
            _ScanList.Clear();
            if (e.FeatureFlag01 && chk_Windows.Checked) _ScanList.Add(WinTempScanner);
            if (e.FeatureFlag02 && chk_WinSystemTemp.Checked) _ScanList.Add(WinSysTempScanner);
            if (e.FeatureFlag03 && chk_WinPrefetch.Checked) _ScanList.Add(PrefetchScanner);
            if (e.FeatureFlag04 && chk_RecycleBin.Checked) _ScanList.Add(RecycleScanner);
            if (e.FeatureFlag05 && chk_WinLogs.Checked) _ScanList.Add(WinLogsScanner);
            if (e.FeatureFlag06 && chk_MSOffice.Checked) _ScanList.Add(MsOfficeScanner);
            if (e.FeatureFlag07 && chk_WinUserLogs.Checked) _ScanList.Add(WinUsersLogs);
            if (e.FeatureFlag08 && chk_WinInstaller.Checked) _ScanList.Add(ScanWinInstaller);

            if (e.FeatureFlag09 && chk_Feature09.Checked) _ScanList.Add(Feature09Scanner);
            if (e.FeatureFlag10 && chk_Feature10.Checked) _ScanList.Add(Feature10Scanner);
            if (e.FeatureFlag11 && chk_Feature11.Checked) _ScanList.Add(Feature11Scanner);
            if (e.FeatureFlag12 && chk_Feature12.Checked) _ScanList.Add(Feature12Scanner);
            if (e.FeatureFlag13 && chk_Feature13.Checked) _ScanList.Add(Feature13Scanner);

            if (e.FeatureFlag14 && chk_Feature14.Checked) _ScanList.Add(Feature14Scanner);
            if (e.FeatureFlag15 && chk_Feature15.Checked) _ScanList.Add(Feature15Scanner);
            if (e.FeatureFlag16 && chk_Feature16.Checked) _ScanList.Add(Feature16Scanner);
            if (e.FeatureFlag17 && chk_Feature17.Checked) _ScanList.Add(Feature17Scanner);
            if (e.FeatureFlag18 && chk_Feature18.Checked) _ScanList.Add(Feature18Scanner);
            if (e.FeatureFlag19 && chk_Feature19.Checked) _ScanList.Add(Feature19Scanner);
            if (e.FeatureFlag20 && chk_Feature20.Checked) _ScanList.Add(Feature20Scanner);
            if (e.FeatureFlag21 && chk_Feature21.Checked) _ScanList.Add(Feature21Scanner);
            if (e.FeatureFlag22 && chk_Feature22.Checked) _ScanList.Add(Feature22Scanner);
            if (e.FeatureFlag23 && chk_Feature23.Checked) _ScanList.Add(Feature23Scanner);
            if (e.FeatureFlag24 && chk_Feature24.Checked) _ScanList.Add(Feature24Scanner);

            if (e.FeatureFlag25 && chk_Feature25.Checked) _ScanList.Add(Feature25Scanner);
            if (e.FeatureFlag26 && chk_Feature26.Checked) _ScanList.Add(Feature26Scanner);
            // Flag 27 is skipped here and checked at the very end of the method, so its scanner
            // always runs after every other selected scanner. Moving it back into this group
            // changes the run order.
            if (e.FeatureFlag28 && chk_Feature28.Checked) _ScanList.Add(Feature28Scanner);

            if (e.FeatureFlag29 && chk_Feature29.Checked) _ScanList.Add(Feature29Scanner);
            if (e.FeatureFlag30 && chk_Feature30.Checked) _ScanList.Add(Feature30Scanner);
            if (e.FeatureFlag31 && chk_Feature31.Checked) _ScanList.Add(Feature31Scanner);
            if (e.FeatureFlag32 && chk_Feature32.Checked) _ScanList.Add(Feature32Scanner);
            if (e.FeatureFlag33 && chk_Feature33.Checked) _ScanList.Add(Feature33Scanner);
            if (e.FeatureFlag34 && chk_Feature34.Checked) _ScanList.Add(Feature34Scanner);
            if (e.FeatureFlag35 && chk_Feature35.Checked) _ScanList.Add(Feature35Scanner);
            if (e.FeatureFlag36 && chk_Feature36.Checked) _ScanList.Add(Feature36Scanner);
            if (e.FeatureFlag37 && chk_Feature37.Checked) _ScanList.Add(Feature37Scanner);

            if (e.FeatureFlag38 && chk_Feature38.Checked) _ScanList.Add(Feature38Scanner);
            if (e.FeatureFlag39 && chk_Feature39.Checked) _ScanList.Add(Feature39Scanner);
            if (e.FeatureFlag40 && chk_Feature40.Checked) _ScanList.Add(Feature40Scanner);
            if (e.FeatureFlag41 && chk_Feature41.Checked) _ScanList.Add(Feature41Scanner);
            if (e.FeatureFlag42 && chk_Feature42.Checked) _ScanList.Add(Feature42Scanner);
            if (e.FeatureFlag43 && chk_Feature43.Checked) _ScanList.Add(Feature43Scanner);
            if (e.FeatureFlag44 && chk_Feature44.Checked) _ScanList.Add(Feature44Scanner);
            if (e.FeatureFlag45 && chk_Feature45.Checked) _ScanList.Add(Feature45Scanner);
            if (e.FeatureFlag46 && chk_Feature46.Checked) _ScanList.Add(Feature46Scanner);

            // One flag adds two scanners. Both sit next to each other in the list, and both go or
            // stay together.
            if (e.FeatureFlag47 && chk_Feature47.Checked)
            {
                _ScanList.Add(Feature47Scanner);
                _ScanList.Add(Feature47ExtraScanner);
            }

            if (e.FeatureFlag48 && chk_Feature48.Checked) _ScanList.Add(Feature48Scanner);
            if (e.FeatureFlag49 && chk_Feature49.Checked) _ScanList.Add(Feature49Scanner);
            if (e.FeatureFlag50 && chk_Feature50.Checked) _ScanList.Add(Feature50Scanner);

            if (e.FeatureFlag51 && chk_Feature51.Checked) _ScanList.Add(Feature51Scanner);
            if (e.FeatureFlag52 && chk_Feature52.Checked) _ScanList.Add(Feature52Scanner);
            if (e.FeatureFlag53 && chk_Feature53.Checked) _ScanList.Add(Feature53Scanner);

            // Kept last on purpose, after flag 53; see the note on the group of flags 25 to 28.
            if (e.FeatureFlag27 && chk_Feature27.Checked) _ScanList.Add(Feature27Scanner);
        }
        /// <summary>
        /// Turns a menu tag into a set of flags. A string tag selects either one category or a
        /// whole group. A null tag instead reads the ticked boxes on the screen. Any non-null tag
        /// that is not a string throws InvalidCastException at the cast. A string that matches
        /// nothing returns a set with every flag false.
        /// </summary>
        public FeatureFlags ParseOptions(object e)
        {
            FeatureFlags _list = new FeatureFlags();
            if (e != null)
            {
                // These are separate ifs, not else-ifs, so every comparison runs. Each match
                // replaces the whole set rather than adding to it, so the last match wins. Because
                // the tags differ, at most one matches in practice.
                if ((string)e == "BRIVOTO_DC_ALL") _list = new FeatureFlags { FeatureFlag01 = true, FeatureFlag02 = true, FeatureFlag03 = true, FeatureFlag04 = true, FeatureFlag05 = true, FeatureFlag06 = true, FeatureFlag07 = true, FeatureFlag08 = true };
                if ((string)e == "BRIVOTO_DC_Windows") _list = new FeatureFlags { FeatureFlag01 = true };
                if ((string)e == "BRIVOTO_DC_WinSystemTemp") _list = new FeatureFlags { FeatureFlag02 = true };
                if ((string)e == "BRIVOTO_DC_WinPrefetch") _list = new FeatureFlags { FeatureFlag03 = true };
                if ((string)e == "BRIVOTO_DC_RecycleBin") _list = new FeatureFlags { FeatureFlag04 = true };
                if ((string)e == "BRIVOTO_DC_WinLogs") _list = new FeatureFlags { FeatureFlag05 = true };
                if ((string)e == "BRIVOTO_DC_MSOffice") _list = new FeatureFlags { FeatureFlag06 = true };
                if ((string)e == "BRIVOTO_DC_WinUsersLogs") _list = new FeatureFlags { FeatureFlag07 = true };
                if ((string)e == "BRIVOTO_DC_WinInstaller") _list = new FeatureFlags { FeatureFlag08 = true };

                if ((string)e == StringTable.Get(-1082047291)) _list = new FeatureFlags { FeatureFlag09 = true, FeatureFlag10 = true, FeatureFlag11 = true, FeatureFlag12 = true, FeatureFlag13 = true };
                if ((string)e == StringTable.Get(-1082046535)) _list = new FeatureFlags { FeatureFlag09 = true };
                if ((string)e == StringTable.Get(-1082046634)) _list = new FeatureFlags { FeatureFlag10 = true };
                if ((string)e == StringTable.Get(-1082046621)) _list = new FeatureFlags { FeatureFlag11 = true };
                if ((string)e == StringTable.Get(-1082046603)) _list = new FeatureFlags { FeatureFlag12 = true };
                if ((string)e == StringTable.Get(-1082046707)) _list = new FeatureFlags { FeatureFlag13 = true };

                if ((string)e == StringTable.Get(-1082047267)) _list = new FeatureFlags { FeatureFlag14 = true, FeatureFlag15 = true, FeatureFlag16 = true, FeatureFlag17 = true, FeatureFlag18 = true, FeatureFlag19 = true, FeatureFlag20 = true, FeatureFlag21 = true, FeatureFlag22 = true, FeatureFlag23 = true, FeatureFlag24 = true };
                if ((string)e == StringTable.Get(-1082046677)) _list = new FeatureFlags { FeatureFlag14 = true };
                if ((string)e == StringTable.Get(-1082046784)) _list = new FeatureFlags { FeatureFlag15 = true };
                if ((string)e == StringTable.Get(-1082046760)) _list = new FeatureFlags { FeatureFlag16 = true };
                if ((string)e == StringTable.Get(-1082046737)) _list = new FeatureFlags { FeatureFlag17 = true };
                if ((string)e == StringTable.Get(-1082046848)) _list = new FeatureFlags { FeatureFlag18 = true };
                if ((string)e == StringTable.Get(-1082046819)) _list = new FeatureFlags { FeatureFlag19 = true };
                if ((string)e == StringTable.Get(-1082046790)) _list = new FeatureFlags { FeatureFlag20 = true };
                if ((string)e == StringTable.Get(-1082046891)) _list = new FeatureFlags { FeatureFlag21 = true };
                if ((string)e == StringTable.Get(-1082046869)) _list = new FeatureFlags { FeatureFlag22 = true };
                if ((string)e == StringTable.Get(-1082046850)) _list = new FeatureFlags { FeatureFlag23 = true };
                if ((string)e == StringTable.Get(-1082046950)) _list = new FeatureFlags { FeatureFlag24 = true };

                if ((string)e == StringTable.Get(-1082047252)) _list = new FeatureFlags { FeatureFlag25 = true, FeatureFlag26 = true, FeatureFlag27 = true, FeatureFlag28 = true };
                if ((string)e == StringTable.Get(-1082046928)) _list = new FeatureFlags { FeatureFlag25 = true };
                if ((string)e == StringTable.Get(-1082050098)) _list = new FeatureFlags { FeatureFlag26 = true };
                if ((string)e == StringTable.Get(-1082050073)) _list = new FeatureFlags { FeatureFlag27 = true };
                if ((string)e == StringTable.Get(-1082050050)) _list = new FeatureFlags { FeatureFlag28 = true };

                if ((string)e == StringTable.Get(-1082047235)) _list = new FeatureFlags { FeatureFlag29 = true, FeatureFlag30 = true, FeatureFlag31 = true, FeatureFlag32 = true, FeatureFlag33 = true, FeatureFlag34 = true, FeatureFlag35 = true, FeatureFlag36 = true, FeatureFlag37 = true };
                if ((string)e == StringTable.Get(-1082050157)) _list = new FeatureFlags { FeatureFlag29 = true };
                if ((string)e == StringTable.Get(-1082050134)) _list = new FeatureFlags { FeatureFlag30 = true };
                if ((string)e == StringTable.Get(-1082050237)) _list = new FeatureFlags { FeatureFlag31 = true };
                if ((string)e == StringTable.Get(-1082050213)) _list = new FeatureFlags { FeatureFlag32 = true };
                if ((string)e == StringTable.Get(-1082050192)) _list = new FeatureFlags { FeatureFlag33 = true };
                if ((string)e == StringTable.Get(-1082050303)) _list = new FeatureFlags { FeatureFlag34 = true };
                if ((string)e == StringTable.Get(-1082050274)) _list = new FeatureFlags { FeatureFlag35 = true };
                if ((string)e == StringTable.Get(-1082050245)) _list = new FeatureFlags { FeatureFlag36 = true };
                if ((string)e == StringTable.Get(-1082050350)) _list = new FeatureFlags { FeatureFlag37 = true };

                if ((string)e == StringTable.Get(-1082047347)) _list = new FeatureFlags { FeatureFlag38 = true, FeatureFlag39 = true, FeatureFlag40 = true, FeatureFlag41 = true, FeatureFlag42 = true, FeatureFlag43 = true, FeatureFlag44 = true, FeatureFlag45 = true, FeatureFlag46 = true };
                if ((string)e == StringTable.Get(-1082050328)) _list = new FeatureFlags { FeatureFlag38 = true };
                if ((string)e == StringTable.Get(-1082050432)) _list = new FeatureFlags { FeatureFlag39 = true };
                if ((string)e == StringTable.Get(-1082050402)) _list = new FeatureFlags { FeatureFlag40 = true };
                if ((string)e == StringTable.Get(-1082050388)) _list = new FeatureFlags { FeatureFlag41 = true };
                if ((string)e == StringTable.Get(-1082050486)) _list = new FeatureFlags { FeatureFlag42 = true };
                if ((string)e == StringTable.Get(-1082050472)) _list = new FeatureFlags { FeatureFlag43 = true };
                if ((string)e == StringTable.Get(-1082050437)) _list = new FeatureFlags { FeatureFlag44 = true };
                if ((string)e == StringTable.Get(-1082050539)) _list = new FeatureFlags { FeatureFlag45 = true };
                if ((string)e == StringTable.Get(-1082050515)) _list = new FeatureFlags { FeatureFlag46 = true };

                // Sets the same four flags as ticking every box in kpl_Group7. The order of the
                // initialisers does not matter.
                if ((string)e == "BRIVOTO_DC_ALLC6") _list = new FeatureFlags { FeatureFlag47 = true, FeatureFlag50 = true, FeatureFlag48 = true, FeatureFlag49 = true };
                if ((string)e == "BRIVOTO_DC_Class_45") _list = new FeatureFlags { FeatureFlag47 = true };
                if ((string)e == "BRIVOTO_DC_Class_46") _list = new FeatureFlags { FeatureFlag48 = true };
                if ((string)e == "BRIVOTO_DC_Class_47") _list = new FeatureFlags { FeatureFlag49 = true };
                if ((string)e == "BRIVOTO_DC_Class_48") _list = new FeatureFlags { FeatureFlag50 = true };

                if ((string)e == "BRIVOTO_DC_ALLC7") _list = new FeatureFlags { FeatureFlag51 = true, FeatureFlag52 = true, FeatureFlag53 = true };
                if ((string)e == "BRIVOTO_DC_Class_49") _list = new FeatureFlags { FeatureFlag51 = true };
                if ((string)e == "BRIVOTO_DC_Class_52") _list = new FeatureFlags { FeatureFlag52 = true };
                if ((string)e == "BRIVOTO_DC_Class_53") _list = new FeatureFlags { FeatureFlag53 = true };

            }
            else
            {
                // Looks at each ticked checkbox one level inside the KryptonPanels of kpl_Main.
                // ReadCheckStates copies every box on each pass, so the result is the same however
                // many boxes are ticked. If no box is ticked, the loop never runs and every flag
                // stays false.
                foreach (Control c in kpl_Main.Controls.Cast<Control>().Where(x => x is KryptonPanel).SelectMany(y => y.Controls.Cast<Control>(), (x, y) => new { x, y })
                    .Where(z => z.y is KryptonCheckBox).Where(z => ((KryptonCheckBox)z.y).Checked).Select(z => z.y))
                    ReadCheckStates(c, _list);
            }
            return _list;
        }
        /// <summary>
        /// Overwrites all 53 flags on the given set with the current box states. The control passed
        /// in does not affect which flags are written.
        /// </summary>
        private void ReadCheckStates(Control e, FeatureFlags _list)
        {
            _list.FeatureFlag01 = chk_Windows.Checked;
            _list.FeatureFlag02 = chk_WinSystemTemp.Checked;
            _list.FeatureFlag03 = chk_WinPrefetch.Checked;
            _list.FeatureFlag04 = chk_RecycleBin.Checked;
            _list.FeatureFlag05 = chk_WinLogs.Checked;
            _list.FeatureFlag06 = chk_MSOffice.Checked;
            _list.FeatureFlag07 = chk_WinUserLogs.Checked;
            _list.FeatureFlag08 = chk_WinInstaller.Checked;
            _list.FeatureFlag09 = chk_Feature09.Checked;
            _list.FeatureFlag10 = chk_Feature10.Checked;
            _list.FeatureFlag11 = chk_Feature11.Checked;
            _list.FeatureFlag12 = chk_Feature12.Checked;
            _list.FeatureFlag13 = chk_Feature13.Checked;
            _list.FeatureFlag14 = chk_Feature14.Checked;
            _list.FeatureFlag15 = chk_Feature15.Checked;
            _list.FeatureFlag16 = chk_Feature16.Checked;
            _list.FeatureFlag17 = chk_Feature17.Checked;
            _list.FeatureFlag18 = chk_Feature18.Checked;
            _list.FeatureFlag19 = chk_Feature19.Checked;
            _list.FeatureFlag20 = chk_Feature20.Checked;
            _list.FeatureFlag21 = chk_Feature21.Checked;
            _list.FeatureFlag22 = chk_Feature22.Checked;
            _list.FeatureFlag23 = chk_Feature23.Checked;
            _list.FeatureFlag24 = chk_Feature24.Checked;
            _list.FeatureFlag25 = chk_Feature25.Checked;
            _list.FeatureFlag26 = chk_Feature26.Checked;
            _list.FeatureFlag27 = chk_Feature27.Checked;
            _list.FeatureFlag28 = chk_Feature28.Checked;
            _list.FeatureFlag29 = chk_Feature29.Checked;
            _list.FeatureFlag30 = chk_Feature30.Checked;
            _list.FeatureFlag31 = chk_Feature31.Checked;
            _list.FeatureFlag32 = chk_Feature32.Checked;
            _list.FeatureFlag33 = chk_Feature33.Checked;
            _list.FeatureFlag34 = chk_Feature34.Checked;
            _list.FeatureFlag35 = chk_Feature35.Checked;
            _list.FeatureFlag36 = chk_Feature36.Checked;
            _list.FeatureFlag37 = chk_Feature37.Checked;
            _list.FeatureFlag38 = chk_Feature38.Checked;
            _list.FeatureFlag39 = chk_Feature39.Checked;
            _list.FeatureFlag40 = chk_Feature40.Checked;
            _list.FeatureFlag41 = chk_Feature41.Checked;
            _list.FeatureFlag42 = chk_Feature42.Checked;
            _list.FeatureFlag43 = chk_Feature43.Checked;
            _list.FeatureFlag44 = chk_Feature44.Checked;
            _list.FeatureFlag45 = chk_Feature45.Checked;
            _list.FeatureFlag46 = chk_Feature46.Checked;
            _list.FeatureFlag47 = chk_Feature47.Checked;
            _list.FeatureFlag48 = chk_Feature48.Checked;
            _list.FeatureFlag49 = chk_Feature49.Checked;
            _list.FeatureFlag50 = chk_Feature50.Checked;
            _list.FeatureFlag51 = chk_Feature51.Checked;
            _list.FeatureFlag52 = chk_Feature52.Checked;
            _list.FeatureFlag53 = chk_Feature53.Checked;
        }
        /// <summary>
        /// Returns a fresh set in which only the flags of the matching panel reflect their boxes;
        /// all other flags stay false. A panel that matches none of the groups yields all false.
        /// </summary>
        private FeatureFlags ReadPanelOptions(KryptonPanel e, Control _list)
        {
            FeatureFlags _array = new FeatureFlags();
            if (e == kpl_Windows)
            {
                _array.FeatureFlag01 = chk_Windows.Checked;
                _array.FeatureFlag02 = chk_WinSystemTemp.Checked;
                _array.FeatureFlag03 = chk_WinPrefetch.Checked;
                _array.FeatureFlag04 = chk_RecycleBin.Checked;
                _array.FeatureFlag05 = chk_WinLogs.Checked;
                _array.FeatureFlag06 = chk_MSOffice.Checked;
                _array.FeatureFlag07 = chk_WinUserLogs.Checked;
                _array.FeatureFlag08 = chk_WinInstaller.Checked;
            }
            else if (e == kpl_Group2)
            {
                _array.FeatureFlag09 = chk_Feature09.Checked;
                _array.FeatureFlag10 = chk_Feature10.Checked;
                _array.FeatureFlag11 = chk_Feature11.Checked;
                _array.FeatureFlag12 = chk_Feature12.Checked;
                _array.FeatureFlag13 = chk_Feature13.Checked;
            }
            else if (e == kpl_Group3)
            {
                _array.FeatureFlag14 = chk_Feature14.Checked;
                _array.FeatureFlag15 = chk_Feature15.Checked;
                _array.FeatureFlag16 = chk_Feature16.Checked;
                _array.FeatureFlag17 = chk_Feature17.Checked;
                _array.FeatureFlag18 = chk_Feature18.Checked;
                _array.FeatureFlag19 = chk_Feature19.Checked;
                _array.FeatureFlag20 = chk_Feature20.Checked;
                _array.FeatureFlag21 = chk_Feature21.Checked;
                _array.FeatureFlag22 = chk_Feature22.Checked;
                _array.FeatureFlag23 = chk_Feature23.Checked;
                _array.FeatureFlag24 = chk_Feature24.Checked;
            }
            else if (e == kpl_Group4)
            {
                _array.FeatureFlag25 = chk_Feature25.Checked;
                _array.FeatureFlag26 = chk_Feature26.Checked;
                _array.FeatureFlag27 = chk_Feature27.Checked;
                _array.FeatureFlag28 = chk_Feature28.Checked;
            }
            else if (e == kpl_Group5)
            {
                _array.FeatureFlag29 = chk_Feature29.Checked;
                _array.FeatureFlag30 = chk_Feature30.Checked;
                _array.FeatureFlag31 = chk_Feature31.Checked;
                _array.FeatureFlag32 = chk_Feature32.Checked;
                _array.FeatureFlag33 = chk_Feature33.Checked;
                _array.FeatureFlag34 = chk_Feature34.Checked;
                _array.FeatureFlag35 = chk_Feature35.Checked;
                _array.FeatureFlag36 = chk_Feature36.Checked;
                _array.FeatureFlag37 = chk_Feature37.Checked;
            }
            else if (e == kpl_Group6)
            {
                _array.FeatureFlag38 = chk_Feature38.Checked;
                _array.FeatureFlag39 = chk_Feature39.Checked;
                _array.FeatureFlag40 = chk_Feature40.Checked;
                _array.FeatureFlag41 = chk_Feature41.Checked;
                _array.FeatureFlag42 = chk_Feature42.Checked;
                _array.FeatureFlag43 = chk_Feature43.Checked;
                _array.FeatureFlag44 = chk_Feature44.Checked;
                _array.FeatureFlag45 = chk_Feature45.Checked;
                _array.FeatureFlag46 = chk_Feature46.Checked;
            }
            else if (e == kpl_Group7)
            {
                // The order of the assignments does not matter; each one sets its own flag.
                _array.FeatureFlag47 = chk_Feature47.Checked;
                _array.FeatureFlag49 = chk_Feature49.Checked;
                _array.FeatureFlag50 = chk_Feature50.Checked;
                _array.FeatureFlag48 = chk_Feature48.Checked;
            }
            else if (e == kpl_Group8)
            {
                _array.FeatureFlag51 = chk_Feature51.Checked;
                _array.FeatureFlag52 = chk_Feature52.Checked;
                _array.FeatureFlag53 = chk_Feature53.Checked;
            }
            return _array;
        }
        /// <summary>
        /// Builds the complement of the selection: every scanner whose flag is false, regardless of
        /// the boxes. The list is cleared first, so each call replaces the previous contents.
        /// </summary>
        private void SelectPendingScanners(FeatureFlags e)
        {
            System.ComponentModel.BackgroundWorker _worker = new System.ComponentModel.BackgroundWorker();
            _PendingList.Clear();
            if (!e.FeatureFlag01 && !_worker.CancellationPending) _PendingList.Add(WinTempScanner);
            if (!e.FeatureFlag02 && !_worker.CancellationPending) _PendingList.Add(WinSysTempScanner);
            if (!e.FeatureFlag03 && !_worker.CancellationPending) _PendingList.Add(PrefetchScanner);
            if (!e.FeatureFlag04 && !_worker.CancellationPending) _PendingList.Add(RecycleScanner);
            if (!e.FeatureFlag05 && !_worker.CancellationPending) _PendingList.Add(WinLogsScanner);
            if (!e.FeatureFlag06 && !_worker.CancellationPending) _PendingList.Add(MsOfficeScanner);
            if (!e.FeatureFlag07 && !_worker.CancellationPending) _PendingList.Add(WinUsersLogs);
            if (!e.FeatureFlag08 && !_worker.CancellationPending) _PendingList.Add(ScanWinInstaller);

            if (!e.FeatureFlag09 && !_worker.CancellationPending) _PendingList.Add(Feature09Scanner);
            if (!e.FeatureFlag10 && !_worker.CancellationPending) _PendingList.Add(Feature10Scanner);
            if (!e.FeatureFlag11 && !_worker.CancellationPending) _PendingList.Add(Feature11Scanner);
            if (!e.FeatureFlag12 && !_worker.CancellationPending) _PendingList.Add(Feature12Scanner);
            if (!e.FeatureFlag13 && !_worker.CancellationPending) _PendingList.Add(Feature13Scanner);

            if (!e.FeatureFlag14 && !_worker.CancellationPending) _PendingList.Add(Feature14Scanner);
            if (!e.FeatureFlag15 && !_worker.CancellationPending) _PendingList.Add(Feature15Scanner);
            if (!e.FeatureFlag16 && !_worker.CancellationPending) _PendingList.Add(Feature16Scanner);
            if (!e.FeatureFlag17 && !_worker.CancellationPending) _PendingList.Add(Feature17Scanner);
            if (!e.FeatureFlag18 && !_worker.CancellationPending) _PendingList.Add(Feature18Scanner);
            if (!e.FeatureFlag19 && !_worker.CancellationPending) _PendingList.Add(Feature19Scanner);
            if (!e.FeatureFlag20 && !_worker.CancellationPending) _PendingList.Add(Feature20Scanner);
            if (!e.FeatureFlag21 && !_worker.CancellationPending) _PendingList.Add(Feature21Scanner);
            if (!e.FeatureFlag22 && !_worker.CancellationPending) _PendingList.Add(Feature22Scanner);
            if (!e.FeatureFlag23 && !_worker.CancellationPending) _PendingList.Add(Feature23Scanner);
            if (!e.FeatureFlag24 && !_worker.CancellationPending) _PendingList.Add(Feature24Scanner);

            if (!e.FeatureFlag25 && !_worker.CancellationPending) _PendingList.Add(Feature25Scanner);
            if (!e.FeatureFlag26 && !_worker.CancellationPending) _PendingList.Add(Feature26Scanner);
            // As in SelectScanners, flag 27 is checked last so its scanner ends up at the end of
            // the list.
            if (!e.FeatureFlag28 && !_worker.CancellationPending) _PendingList.Add(Feature28Scanner);

            if (!e.FeatureFlag29 && !_worker.CancellationPending) _PendingList.Add(Feature29Scanner);
            if (!e.FeatureFlag30 && !_worker.CancellationPending) _PendingList.Add(Feature30Scanner);
            if (!e.FeatureFlag31 && !_worker.CancellationPending) _PendingList.Add(Feature31Scanner);
            if (!e.FeatureFlag32 && !_worker.CancellationPending) _PendingList.Add(Feature32Scanner);
            if (!e.FeatureFlag33 && !_worker.CancellationPending) _PendingList.Add(Feature33Scanner);
            if (!e.FeatureFlag34 && !_worker.CancellationPending) _PendingList.Add(Feature34Scanner);
            if (!e.FeatureFlag35 && !_worker.CancellationPending) _PendingList.Add(Feature35Scanner);
            if (!e.FeatureFlag36 && !_worker.CancellationPending) _PendingList.Add(Feature36Scanner);
            if (!e.FeatureFlag37 && !_worker.CancellationPending) _PendingList.Add(Feature37Scanner);

            if (!e.FeatureFlag38 && !_worker.CancellationPending) _PendingList.Add(Feature38Scanner);
            if (!e.FeatureFlag39 && !_worker.CancellationPending) _PendingList.Add(Feature39Scanner);
            if (!e.FeatureFlag40 && !_worker.CancellationPending) _PendingList.Add(Feature40Scanner);
            if (!e.FeatureFlag41 && !_worker.CancellationPending) _PendingList.Add(Feature41Scanner);
            if (!e.FeatureFlag42 && !_worker.CancellationPending) _PendingList.Add(Feature42Scanner);
            if (!e.FeatureFlag43 && !_worker.CancellationPending) _PendingList.Add(Feature43Scanner);
            if (!e.FeatureFlag44 && !_worker.CancellationPending) _PendingList.Add(Feature44Scanner);
            if (!e.FeatureFlag45 && !_worker.CancellationPending) _PendingList.Add(Feature45Scanner);
            if (!e.FeatureFlag46 && !_worker.CancellationPending) _PendingList.Add(Feature46Scanner);

            // Both scanners tied to flag 47 are added or left out together, matching
            // SelectScanners.
            if (!e.FeatureFlag47 && !_worker.CancellationPending)
            {
                _PendingList.Add(Feature47Scanner);
                _PendingList.Add(Feature47ExtraScanner);
            }

            if (!e.FeatureFlag48 && !_worker.CancellationPending) _PendingList.Add(Feature48Scanner);
            if (!e.FeatureFlag49 && !_worker.CancellationPending) _PendingList.Add(Feature49Scanner);
            if (!e.FeatureFlag50 && !_worker.CancellationPending) _PendingList.Add(Feature50Scanner);

            if (!e.FeatureFlag51 && !_worker.CancellationPending) _PendingList.Add(Feature51Scanner);
            if (!e.FeatureFlag52 && !_worker.CancellationPending) _PendingList.Add(Feature52Scanner);
            if (!e.FeatureFlag53 && !_worker.CancellationPending) _PendingList.Add(Feature53Scanner);

            if (!e.FeatureFlag27 && !_worker.CancellationPending) _PendingList.Add(Feature27Scanner);
        }
        /// <summary>
        /// Returns an empty string when no time has elapsed, so the caller shows nothing rather
        /// than a zero time.
        /// </summary>
        private string FormatElapsed()
        {
            double _seconds = _Elapsed.TotalSeconds;
            string _text = string.Empty;
            if (_seconds != 0d)
            {
                // Rounds to two decimals, e.g. 12.3456 s becomes 12.35. ToString uses the current
                // culture, so the decimal mark can be a comma.
                _seconds = Math.Round(_seconds, 2);
                // The rounded seconds are written between two copies of the same separator string,
                // with the resource text in between.
                _text = _text + _seconds.ToString() + StringTable.Get(-1082047399) + StringResources.ResourceText123() + StringTable.Get(-1082047399);
            }
            return _text;
        }
        /// <summary>
        /// Analyses the ticked categories on analysisWorker. Categories whose field has no scanner
        /// are left out of the run list. A second call while the worker runs does nothing.
        /// </summary>
        public void StartAnalysis()
        {
            if (analysisWorker.IsBusy) return;
            btn_CleanRegister.Visible = !LicenseState.aun();
            SelectScanners(ParseOptions(null));
            _ScanList.RemoveAll(_src => _src == null);
            ResetScanners();
            firstListView.Items.Clear();
            secondListView.Items.Clear();
            DisableOptions();
            analysisWorker.RunWorkerAsync();
        }
        /// <summary>
        /// A scanner that fails is logged and skipped, so the others still run.
        /// </summary>
        private void OnAnalysisDoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            DateTime _started = DateTime.Now;
            foreach (RALNEZO.Scanner _src in _ScanList)
            {
                try
                {
                    _src.Analyse(analysisWorker, e);
                }
                catch (Exception ex)
                {
                    Logger.WriteErrorLog(ex.StackTrace);
                }
            }
            _Elapsed = DateTime.Now - _started;
        }
        /// <summary>
        /// Lists what was found, shows its count, size and time, and records count and size for the
        /// registration offer of ShowCleanDialog.
        /// </summary>
        private void OnAnalysisCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            int _count = 0;
            RALNEZO.Size _size = new RALNEZO.Size(0L);
            foreach (RALNEZO.Scanner _src in _ScanList)
            {
                firstListView.AddObjects(_src.Items);
                _count += _src.Count;
                _size += _src.Size;
            }
            countLabel.Text = _count.ToString();
            infoLabel.Text = _size.Dynamic(1) + " " + FormatElapsed();
            WriteErrorsFile(_count, _size);
            EnableOptions();
        }
        /// <summary>
        /// Registered, deletes everything the last analysis found and lists what was removed.
        /// Unregistered, shows the registration offer instead.
        /// </summary>
        private void CleanFoundItems(object sender, EventArgs e)
        {
            if (analysisWorker.IsBusy) return;
            if (!LicenseState.aun())
            {
                ShowCleanDialog();
                return;
            }
            // DeleteTargets raises Delete without a null check; without a handler no item is recorded.
            RALNEZO.Scanner.DeleteEventHandler _onDelete = (s, p) => { };
            firstListView.Items.Clear();
            foreach (RALNEZO.Scanner _src in _ScanList)
            {
                _src.Delete += _onDelete;
                _src.DeleteTargets(false, analysisWorker, null, true);
                _src.Delete -= _onDelete;
                secondListView.AddObjects(_src.Items.FindAll(_item => _item.IsDeleted));
                // Removed items leave the scanner, so a later clean neither deletes nor lists them again.
                _src.Items.RemoveAll(_item => _item.IsDeleted);
            }
        }
        #endregion

        #region // Eventi
        /// <summary>
        /// Resets only the scanners in the current run list; pending ones are left as they are.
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
        /// Replaces the error summary with one record: the separator, then the count and size
        /// joined by ";", then the end separator. For example, a count of 3 gives separator + "3;"
        /// + size text + end separator.
        /// </summary>
        private void WriteErrorsFile(int Count, RALNEZO.Size Size)
        {
            string _file = Mutual.DeepCleanErrorsPath;
            // The old file is removed first, so the record is never appended to earlier content.
            if (File.Exists(_file)) Mutual.DeleteFile(_file);

            // Checked again after the delete. If the file still exists because the delete did not
            // remove it, nothing is written and the old file stays.
            if (!File.Exists(_file))
            {
                // Opened with append set to false, so any existing content would be overwritten
                // rather than extended.
                using (TextWriter _text = new StreamWriter(_file, false))
                    _text.Write("{0}{1};{2}{3}", Mutual.ErrorFileSeparator, Count, Size.Dynamic(1), Mutual.ErrorFileEndSeparator);
            }
        }
        #endregion

        #region // DropDown
        /// <summary>
        /// The three clean buttons are re-enabled first. They stay enabled when the menu was opened
        /// from something other than a checkbox, and are disabled only while a checkbox owns the
        /// menu.
        /// </summary>
        private void OnMenuOpening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            btn_Clean.Enabled = true;
            btn_Clean_2.Enabled = true;
            btn_CleanRegister.Enabled = true;

            // Becomes null when the caller is not a KryptonCheckBox. This is kept as the field
            // that OnMenuClosed uses to restore the colour.
            CurrentBox = ProgramContextMenu.Caller as KryptonCheckBox;
            if (CurrentBox != null)
            {
                btn_Clean.Enabled = false;
                btn_Clean_2.Enabled = false;
                btn_CleanRegister.Enabled = false;

                // The box's current colour is saved before it is painted orange, so closing the
                // menu can put it back. Doing these two steps in the other order would save orange
                // as the default.
                DefaultColor = CurrentBox.StateCommon.ShortText.Color1;
                CurrentBox.StateCommon.ShortText.Color1 = Color.DarkOrange;
            }
        }
        /// <summary>
        /// Restores the colour saved at opening. CurrentBox is not cleared here; the next opening
        /// overwrites it.
        /// </summary>
        private void OnMenuClosed(object sender, ToolStripDropDownClosedEventArgs e)
        {
            if (CurrentBox != null)
                CurrentBox.StateCommon.ShortText.Color1 = DefaultColor;
        }
        #endregion
    }
}
