/*
 * StartupTools lists and edits Windows startup entries kept in the registry. WindowsStartup builds
 * the list: subkeys of a LocalMachine store key become disabled entries, and values under Run keys
 * in LocalMachine and CurrentUser become enabled ones. WindowsStartupItem reads the entry's
 * command when it is created. Setting Enabled moves an entry between a Run value and a store
 * subkey that records where it came from. Delete removes whichever form the entry has at the time,
 * and Publisher reads the company name from the executable found in the command.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Text;

using Microsoft.Win32;

using Setup;
namespace RALNEZO
{
    public static class StartupTools
    {
        public interface IStartupItem
        {
            string Version { get; }
            string Profile { get; }
            string Product { get; }
            bool Enabled { get; set; }
            string Key { get; }
            string Program { get; }
            string Publisher { get; }
            string File { get; }
            string User { get; }

            void Delete();
        }


        public class WindowsStartup
        {
            public List<IStartupItem> Items;

            /// <summary>
            /// Disabled entries are read as subkeys of one store and enabled entries as values
            /// under Run keys in both hives. A missing Run key is skipped and the others are still read.
            /// </summary>
            public WindowsStartup()
            {
                Items = new List<IStartupItem>();
                // One variable is reused for each key in turn; the finally closes whichever key it
                // still holds when the try ends or throws.
                RegistryKey key = null;
                try
                {
                    key = Registry.LocalMachine.OpenSubKey(StringTable.Get(-963470727));
                    if (key != null)
                    {
                        foreach (var subKey in key.GetSubKeyNames())
                        {
                            // For a disabled entry, the key is the store path joined with the
                            // subkey name, and the program is the subkey name itself.
                            Items.Add(new WindowsStartupItem(RegistryHive.LocalMachine, StringTable.Get(-963470665) + subKey, subKey, false));
                        }
                        key.Close();
                    }

                    key = Registry.LocalMachine.OpenSubKey(StringTable.Get(-963470606));
                    if (key != null)
                    {
                        foreach (string value in key.GetValueNames())
                        {
                            Items.Add(new WindowsStartupItem(RegistryHive.LocalMachine, StringTable.Get(-963470606), value, true));
                        }
                        key.Close();
                    }

                    key = Registry.LocalMachine.OpenSubKey(StringTable.Get(-963471054));
                    if (key != null)
                    {
                        foreach (string value in key.GetValueNames())
                        {
                            Items.Add(new WindowsStartupItem(RegistryHive.LocalMachine, StringTable.Get(-963471054), value, true));
                        }
                        key.Close();
                    }

                    // This CurrentUser key is not closed inside the try; the finally closes it.
                    key = Registry.CurrentUser.OpenSubKey(StringTable.Get(-963471054));
                    if (key != null)
                    {
                        foreach (string value in key.GetValueNames())
                        {
                            Items.Add(new WindowsStartupItem(RegistryHive.CurrentUser, StringTable.Get(-963471054), value, true));
                        }
                    }
                }
                catch (Exception ex)
                {
                    // An exception stops the scan, but the entries already added stay in Items.
                    Logger.WriteErrorLog(ex.StackTrace);
                }
                finally
                {
                    if (key != null) key.Close();
                }
            }
        }


        public class WindowsStartupItem : IStartupItem
        {
            private string _key;
            private string _program;
            private string _file;
            private RegistryHive _hive;
            private bool _enabled;

            public WindowsStartupItem(RegistryHive hive, string key, string program, bool enabled)
            {
                _key = key;
                _hive = hive;
                _program = program;
                _enabled = enabled;
                using (RegistryKey regkey = Win32.OpenRegKey(hive, _key, false))
                {
                    // An enabled entry reads the value named after its program, and a disabled one
                    // reads a fixed value from its store subkey. An exception here leaves the
                    // constructor and, inside WindowsStartup, ends the whole listing.
                    _file = Convert.ToString(regkey.GetValue(enabled ? _program : StringTable.Get(-963471002)));
                }
            }

            public string Key
            {
                // Built from the hive's short form and a fixed suffix; the stored path in _key is
                // not part of it.
                get { return Win32.HiveToShortString(_hive) + StringTable.Get(-963470992); }
            }

            public bool Enabled
            {
                get { return _enabled; }
                set
                {
                    RegistryKey key = null;
                    if (value)
                    {
                        #region Enable Registry Value.

                        // Already enabled means no registry change, and _enabled stays true.
                        if (_enabled) return;
                        try
                        {
                            // Reads back what the disable branch wrote to the store subkey: the
                            // original Run key path, the hive, the program name and the command.
                            key = Registry.LocalMachine.OpenSubKey(_key);
                            var curkey = Convert.ToString(key.GetValue(StringTable.Get(-963470977)));
                            _hive = Win32.ShortStringToHive(Convert.ToString(key.GetValue(StringTable.Get(-963470971))));
                            _program = Convert.ToString(key.GetValue(StringTable.Get(-963470960)));
                            _file = Convert.ToString(key.GetValue(StringTable.Get(-963471002)));
                            key.Close();

                            // GetDirectoryName drops the last path segment, which gives the parent
                            // store key. The subkey named after the program, the last segment by
                            // the way _key is built, can then be deleted there.
                            key = Registry.LocalMachine.OpenSubKey(Path.GetDirectoryName(_key), true);
                            key.DeleteSubKey(_program);
                            key.Close();

                            // Recreates the Run value under the original key in the recorded hive
                            // and points _key back at that Run key.
                            key = Win32.CreateRegKey(_hive, curkey);
                            key.SetValue(_program, _file);
                            _key = curkey;
                        }
                        catch (Exception ex)
                        {
                            Logger.WriteErrorLog(ex.StackTrace);
                            // Rethrown after logging, so _enabled is not updated when the move
                            // fails.
                            throw;
                        }
                        finally
                        {
                            key.Close();
                        }

                        #endregion
                    }
                    else
                    {
                        #region Disable Registry Value.

                        if (!_enabled)
                            return;

                        try
                        {
                            // Keeps the Run key path so that enabling can put the value back in
                            // the same place.
                            var curkey = _key;
                            key = Win32.OpenRegKey(_hive, _key, true);
                            _file = Convert.ToString(key.GetValue(_program));
                            key.DeleteValue(_program);
                            // Reads the value again after deleting it; if it is still there, an
                            // exception reports the program and the key.
                            if (key.GetValue(_program) != null)
                                throw new Exception(string.Format(StringTable.Get(-963470945), _program, key));
                            _key = StringTable.Get(-963470727);
                            key.Close();
                            key = Registry.LocalMachine.CreateSubKey(_key);
                            var moveToKey = key.CreateSubKey(_program);
                            // _key now names the new store subkey, in the same form WindowsStartup
                            // builds for disabled entries.
                            _key = _key + StringTable.Get(-963463677) + _program;
                            key.Close();
                            // Saves the command, the hive's short form, a fixed string, the
                            // program and the original key as strings. The time of disabling
                            // follows as six separate DWORD parts.
                            moveToKey.SetValue(StringTable.Get(-963471002), _file, RegistryValueKind.String);
                            moveToKey.SetValue(StringTable.Get(-963470971), Win32.HiveToShortString(_hive), RegistryValueKind.String);
                            moveToKey.SetValue(StringTable.Get(-963470850), StringTable.Get(-963471345), RegistryValueKind.String);
                            moveToKey.SetValue(StringTable.Get(-963470960), _program, RegistryValueKind.String);
                            moveToKey.SetValue(StringTable.Get(-963470977), curkey, RegistryValueKind.String);
                            moveToKey.SetValue(StringTable.Get(-963471337), DateTime.Now.Day, RegistryValueKind.DWord);
                            moveToKey.SetValue(StringTable.Get(-963471331), DateTime.Now.Hour, RegistryValueKind.DWord);
                            moveToKey.SetValue(StringTable.Get(-963471320), DateTime.Now.Month, RegistryValueKind.DWord);
                            moveToKey.SetValue(StringTable.Get(-963471308), DateTime.Now.Year, RegistryValueKind.DWord);
                            moveToKey.SetValue(StringTable.Get(-963471293), DateTime.Now.Minute, RegistryValueKind.DWord);
                            moveToKey.SetValue(StringTable.Get(-963471284), DateTime.Now.Second, RegistryValueKind.DWord);
                            moveToKey.Close();
                        }
                        catch (Exception ex)
                        {
                            Logger.WriteErrorLog(ex.StackTrace);
                            throw;
                        }
                        finally
                        {
                            key.Close();
                        }

                        #endregion
                    }
                    // Reached only when the chosen branch finished or returned early, because both
                    // branches rethrow errors.
                    _enabled = value;
                }
            }

            public string Program
            {
                get { return _program; }
            }

            public string File
            {
                get { return _file; }
            }

            /// <summary>
            /// Takes the executable from the command: the text inside the first pair of quotes,
            /// otherwise everything up to a marker plus four characters. If the marker is missing,
            /// the whole command is taken.
            /// </summary>
            private string GetCommandFile()
            {
                // For example, a command of "C:\a b\x.exe" /s followed by its switch yields C:\a
                // b\x.exe. If the marker is present but there is no quote, the first loop runs to
                // the end and the result is empty.
                if (_file.Contains(StringTable.Get(-963471271)))
                {
                    var cmd = new StringBuilder(_file.Length);
                    int i = 0;
                    while (i < _file.Length && _file[i] != '"')
                        i++;
                    i++;
                    while (i < _file.Length)
                    {
                        if (_file[i] == '"')
                            break;
                        cmd.Append(_file[i]);
                        i++;
                    }
                    return cmd.ToString();
                }
                int end = _file.IndexOf(StringTable.Get(-963471263));
                // Keeps the marker's first four characters as part of the result.
                return end < 0 ? _file : _file.Substring(0, end + 4);
            }

            private string GetCompanyName(string file)
            {
                try
                {
                    // Any failure, such as a missing or unreadable file, is logged and turns into
                    // an empty string.
                    return FileVersionInfo.GetVersionInfo(file).CompanyName;
                }
                catch (Exception ex)
                {
                    Logger.WriteErrorLog(ex.StackTrace);
                }
                return string.Empty;
            }

            public string Publisher
            {
                get
                {
                    // The command is parsed again, and the file read, on every access.
                    return GetCompanyName(GetCommandFile());
                }
            }

            public string User
            {
                get
                {
                    // LocalMachine entries show a fixed string; any other hive shows the name of
                    // the account running this code.
                    if (_hive == RegistryHive.LocalMachine)
                        return StringTable.Get(-963471252);
                    return Environment.UserName;
                }
            }

            /// <summary>
            /// Deleting also depends on _enabled: enabled entries lose their Run value, disabled
            /// ones their store subkey. Errors are rethrown after logging.
            /// </summary>
            public void Delete()
            {
                RegistryKey key = null;
                try
                {
                    if (_enabled)
                    {
                        // Removes the value named after the program; RegistryKey.DeleteValue
                        // throws when no such value exists, and that error is rethrown.
                        key = Win32.CreateRegKey(_hive, _key);
                        if (key != null)
                            key.DeleteValue(_program);
                    }
                    else
                    {
                        // CreateSubKey opens the store key and creates it when missing, and the
                        // program's subkey is then removed from it.
                        key = Registry.LocalMachine.CreateSubKey(StringTable.Get(-963470727));
                        if (key != null)
                            key.DeleteSubKey(_program);
                    }
                }
                catch (Exception ex)
                {
                    Logger.WriteErrorLog(ex.StackTrace);
                    throw;
                }
                finally
                {
                    if (key != null) key.Close();
                }
            }

            public string Product
            {
                get { return string.Empty; }
            }

            public string Profile
            {
                get { return string.Empty; }
            }

            public string Version
            {
                get { return string.Empty; }
            }

            public override string ToString()
            {
                var sb = new StringBuilder();
                // Builds the text from six properties; reading Publisher here also reads the
                // executable's version info.
                sb.AppendFormat(StringTable.Get(-963471236), Enabled, Key, Program, Publisher, User, File);
                return sb.ToString();
            }
        }
    }
}
