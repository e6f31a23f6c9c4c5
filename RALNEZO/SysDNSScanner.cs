/*
 * SysDNSScanner reads cached name records by running an external command and parsing its
 * redirected output line by line. Host-name lines set _dnsHostName, and later record lines are
 * paired with it into formatted strings. Analyse splits each string back into a type and a value
 * and creates a DnsItem from them. DeleteTargets runs the same program with other arguments in a
 * single call for all items. Output events, the host-name field and the returned collection are
 * shared between RunCmdExeAnalyse and ParseOutputLine.
 */
using System;
using System.ComponentModel;
using System.Text.RegularExpressions;
using System.Collections.Specialized;

namespace RALNEZO
{
    public class SysDNSScanner : Scanner
    {
        public SysDNSScanner()
        {
            
        }

        public override void Analyse(BackgroundWorker worker, DoWorkEventArgs e)
        {
            // A null result, from a failure, a timeout or a nonzero exit code, leaves Items
            // untouched.
            var lines = RunCmdExeAnalyse(StringTable.Get(-963465369), StringTable.Get(-963471175));
            if (lines != null)
                foreach (var line in lines)
                {
                    if (line != null)
                    {
                        // Only the first two parts are used; a line that splits into fewer than
                        // two throws out of Analyse, since nothing here catches it.
                        var split = Regex.Split(line, StringTable.Get(-963471153));
                        var recordType = split[0].Trim();
                        var recordValue = split[1].Trim();
                        var dnsItem = new DnsItem(recordType, recordValue);
                        AddItem(dnsItem);
                        OnFound(this, new FoundEventArgs(dnsItem));
                    }
                }
        }

        public override int DeleteTargets(int howMany, bool wipeFreeSpace, BackgroundWorker worker, DoWorkEventArgs e, bool fromDeepClean)
        {
            if (Items.Count == 0)
                return 0;
            // One run of the command stands for every item. The method returns Items.Count without
            // reading an exit code or setting any item's IsDeleted.
            RunCmdExe(StringTable.Get(-963465369), StringTable.Get(-963465354));
            return Items.Count;
        }

        private void RunCmdExe(string filename, string arguments)
        {
            using var proc = new System.Diagnostics.Process();
            proc.StartInfo.FileName = filename;
            if (!string.IsNullOrEmpty(arguments))
                proc.StartInfo.Arguments = arguments;
            proc.StartInfo.CreateNoWindow = true;
            proc.StartInfo.WindowStyle = System.Diagnostics.ProcessWindowStyle.Hidden;
            proc.StartInfo.UseShellExecute = false;
            proc.Start();
            // Waits at most five seconds. Disposing a Process does not end the program, so a slow
            // one keeps running.
            proc.WaitForExit(5000);
        }

        /// <summary>
        /// Last host name seen in the output. It carries over from line to line and from one call
        /// to the next, since nothing resets it.
        /// </summary>
        private string _dnsHostName;

        public StringCollection RunCmdExeAnalyse(string filename, string arguments=null)
        {
            using var proc = new System.Diagnostics.Process();
            proc.StartInfo.FileName = filename;
            if (!string.IsNullOrEmpty(arguments))
                proc.StartInfo.Arguments = arguments;
            proc.StartInfo.CreateNoWindow = true;
            proc.StartInfo.WindowStyle = System.Diagnostics.ProcessWindowStyle.Hidden;
            proc.StartInfo.UseShellExecute = false;
            proc.StartInfo.RedirectStandardError = true;
            proc.StartInfo.RedirectStandardOutput = true;

            var info = new StringCollection();

            // Output lines arrive as events. Only the entries ParseOutputLine adds to info matter,
            // because its return value is discarded.
            proc.OutputDataReceived += (o, e) => ParseOutputLine(info, e);

            try
            {
                proc.Start();
                proc.BeginOutputReadLine();
                // Reading standard error to the end keeps that pipe from filling up and blocking
                // the process; the error text is thrown away.
                proc.StandardError.ReadToEnd();
                // A process still running after ten seconds has no exit code. Once the timed wait
                // has seen the exit, the untimed one returns only after the last output event.
                if (!proc.WaitForExit(10000))
                    return null;
                proc.WaitForExit();
            }
            catch (Exception ex)
            {
                Setup.Logger.WriteErrorLog(StringTable.Get(-963471141) + GetCommand(filename, arguments) + StringTable.Get(-963471109) + ex.Message);
                return null;
            }

            // ExitCode is safe to read here because both waits have confirmed the exit.
            if (proc.ExitCode == 0)
                return info;
            else
                Setup.Logger.WriteErrorLog(GetCommand(filename, arguments) + StringTable.Get(-963471616) + proc.ExitCode);

            return null;
        }

        /// <summary>
        /// Splitting at the first colon only keeps any later colons in the value, e.g. "label :
        /// a:b" gives "a:b". A record line adds an entry only after a host name has been seen and
        /// when its value is not empty.
        /// </summary>
        private StringCollection ParseOutputLine(StringCollection info, System.Diagnostics.DataReceivedEventArgs e)
        {
            if (e.Data != null && e.Data.Contains(StringTable.Get(-963471578)))
            {
                try
                {
                    var arr = e.Data.Split(new[] { ':' }, 2);
                    _dnsHostName = arr[1].Trim();
                }
                catch (Exception)
                { }
            }
            // A line that matches both checks sets the host name first, so the record uses that
            // new name.
            if (e.Data != null && (e.Data.Contains(StringTable.Get(-963471564)) || e.Data.Contains(StringTable.Get(-963471538))))
            {
                try
                {
                    var arr = e.Data.Split(new[] { ':' }, 2);
                    var recordValue = arr[1].Trim();
                    if (!string.IsNullOrEmpty(_dnsHostName) && !string.IsNullOrEmpty(recordValue))
                    {
                        info.Add(string.Format(StringTable.Get(-963471524), _dnsHostName, recordValue));
                        return info;
                    }
                }
                catch (Exception)
                { }
            }
            // The new one-element collection goes nowhere, because the event handler ignores the
            // return value.
            return new StringCollection { string.Empty };
        }

        private string GetCommand(string filename, string args)
        {
            // Quotes the program and its arguments with the same string-table text at both ends,
            // for use in error messages.
            return StringTable.Get(-963471502) + filename + (string.IsNullOrEmpty(args) ? string.Empty : StringTable.Get(-963463117) + args) + StringTable.Get(-963471502);
        }
    }
}
