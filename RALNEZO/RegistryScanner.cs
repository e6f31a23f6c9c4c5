/*
 * Registry scanners that turn values into RegItem objects, plus RegItem itself, which deletes its
 * value. RegistryScanner reads every non-excluded value directly under one key in HKCU or HKLM.
 * RegistryScannerAdobeDC walks the subkeys of one key and keeps only values named HelpMenuStrings.
 * The Sub variants also pass each found item to an owner scanner, so several of them can fill one
 * owner's list. RegItem.DeleteTarget later reopens the stored key writable and removes that single
 * value.
 */
using System;
using System.ComponentModel;
using Microsoft.Win32;
using Setup;

namespace RALNEZO
{
    public class RegistryScanner : Scanner
    {
        #region Fields

        /// <summary>
        /// Only CurrentUser and LocalMachine are handled; any other hive makes Analyse return
        /// without items.
        /// </summary>
        public RegistryHive Hive;
        public string KeyName;

        #endregion

        #region Constructors

        /// <summary>
        /// Leaves Hive and KeyName unset, for callers such as RegistrySubScanner that assign the
        /// public fields themselves.
        /// </summary>
        protected RegistryScanner()
        {
        }

        public RegistryScanner(RegistryHive hive, string key)
           :this()
        {
            Hive = hive;
            KeyName = key;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Analysis
        /// </summary>
        public override void Analyse(BackgroundWorker worker, DoWorkEventArgs e)
        {
            // Closed in the finally block on every path, including early returns and logged
            // exceptions.
            RegistryKey key = null;

            try
            {
                //Open sub keys to initial key
                switch (Hive)
                {
                    case RegistryHive.CurrentUser:
                        key = Registry.CurrentUser.OpenSubKey(KeyName);
                        break;
                    case RegistryHive.LocalMachine:
                        key = Registry.LocalMachine.OpenSubKey(KeyName);
                        break;
                    default:
                        return;
                }
                // A key that does not exist or cannot be opened ends the scan silently.
                if (key == null) return;

                foreach (var valueName in key.GetValueNames())
                {
                    // Excluded names are skipped before cancellation is checked. Cancellation
                    // keeps the items added so far.
                    if (IsExcluded(valueName)) continue;
                    if (worker != null && worker.CancellationPending) break;

                    var objValue = key.GetValue(valueName);
                    // Data that is not a string, such as DWORD or binary, is recorded as the
                    // literal text "[nullValue]".
                    var stringValue = objValue is string ? objValue.ToString() : "[nullValue]";
                    // Hook for subclasses to rewrite the text before the item is built; by default
                    // it returns the text unchanged.
                    stringValue = ProcessStringValue(stringValue);
                    var item = new RegItem(Hive, KeyName, valueName, stringValue);
                    AddItem(item);
                    OnFound(this, new FoundEventArgs(item));
                }
            }
            catch (Exception ex)
            {
                // Only the stack trace is logged. Items found before the exception stay in the
                // list.
                Logger.WriteErrorLog(ex.StackTrace);
            }
            finally
            {
                if (key != null) key.Close();
            }
        }

        protected virtual string ProcessStringValue(string stringValue)
        {
            return stringValue;
        }
        #endregion
    }

    public class RegistrySubScanner : RegistryScanner
    {
        #region Fields

        /// <summary>
        /// Receives every item this scanner finds.
        /// </summary>
        private Scanner owner;

        #endregion

        #region Constructors

        public RegistrySubScanner(Scanner owner)
        {
            this.owner = owner;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Analyse calls this scanner's AddItem before OnFound, and this override then adds the
        /// same item to the owner and raises the owner's OnFound.
        /// </summary>
        public override void OnFound(object sender, FoundEventArgs e)
        {
            owner.AddItem(e.Item);
            owner.OnFound(sender, e);
        }

        #endregion
    }

    public class RegistryScannerAdobeDC : Scanner
    {
        #region Fields

        public RegistryHive Hive;
        public string KeyName;

        #endregion

        #region Constructors

        protected RegistryScannerAdobeDC()
        {
        }

        public RegistryScannerAdobeDC(RegistryHive hive, string key)
            : this()
        {
            Hive = hive;
            KeyName = key;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Analysis
        /// </summary>
        public override void Analyse(BackgroundWorker worker, DoWorkEventArgs e)
        {
            RegistryKey parentKey = null;

            try
            {
                //Open sub keys to initial key
                switch (Hive)
                {
                    case RegistryHive.CurrentUser:
                        parentKey = Registry.CurrentUser.OpenSubKey(KeyName);
                        break;
                    case RegistryHive.LocalMachine:
                        parentKey = Registry.LocalMachine.OpenSubKey(KeyName);
                        break;
                    default:
                        return;
                }
                // As in RegistryScanner, a missing parent key ends the scan without items.
                if (parentKey == null) return;

                // Each non-excluded subkey is opened read-only in turn and scanned for its values.
                foreach (var subKey in parentKey.GetSubKeyNames())
                {
                    if (IsExcluded(subKey)) continue;

                    var key = parentKey.OpenSubKey(subKey);
                    // A subkey that cannot be opened ends the whole scan, and later subkeys are
                    // not visited.
                    if (key == null)
                        return;

                    foreach (var valueName in key.GetValueNames())
                    {
                        if (IsExcluded(valueName)) continue;
                        // Cancellation breaks only the inner value loop. The outer loop closes
                        // this subkey and moves on to the next one.
                        if (worker != null && worker.CancellationPending)
                            break;

                        // Only a value named exactly "HelpMenuStrings", compared case-sensitively,
                        // becomes an item.
                        if (valueName != "HelpMenuStrings")
                            continue;

                        var objValue = key.GetValue(valueName);
                        var stringValue = objValue is string ? objValue.ToString() : "[nullValue]";
                        stringValue = ProcessStringValue(stringValue);
                        // The item's key is the subkey's path from the hive root, where
                        // RegItem.DeleteTarget opens it.
                        var item = new RegItem(Hive, KeyName + "\\" + subKey, valueName, stringValue);
                        AddItem(item);
                        OnFound(this, new FoundEventArgs(item));
                    }
                    key.Close();
                }
            }
            catch (Exception ex)
            {
                Logger.WriteErrorLog(ex.StackTrace);
            }
            finally
            {
                if (parentKey != null) parentKey.Close();
            }
        }

        protected virtual string ProcessStringValue(string stringValue)
        {
            return stringValue;
        }
        #endregion
    }

    public class RegistrySubScannerAdobeDC : RegistryScannerAdobeDC
    {
        #region Fields

        private Scanner owner;

        #endregion

        #region Constructors

        public RegistrySubScannerAdobeDC(Scanner owner)
        {
            this.owner = owner;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Same forwarding as RegistrySubScanner: after this scanner's own AddItem, the item is
        /// also added to the owner and reported through it.
        /// </summary>
        public override void OnFound(object sender, FoundEventArgs e)
        {
            owner.AddItem(e.Item);
            owner.OnFound(sender, e);
        }

        #endregion
    }

    /// <summary>
    /// RegItem
    /// </summary>
    public class RegItem : IItem
    {
        #region Fields

        /// <summary>
        /// Hive and Key together locate the value. Key is the path from the hive root, as
        /// DeleteTarget expects.
        /// </summary>
        public RegistryHive Hive;
        public string Key;
        public string ValueName;
        public string Value;
        bool isExcluded;
        bool isDeleted;
        private int _imageIndex;
        private string _content;
        private string _cookieId;
        private string _cookieHost;
        private string _cookieName;
        private string _cookieDatabasePath;
        private string _fullName;

        #endregion

        #region Constructors

        public RegItem(RegistryHive hive, string key, string valueName, string valueString)
        {
            Hive = hive;
            Key = key;
            ValueName = valueName;
            Value = valueString;
        }

        #endregion

        #region Properties

        public Size Size
        {
            // Always reports a size of zero.
            get { return new Size(0L); }
        }

        /// <summary>
        /// Gets or sets value indicating whether this element is excluded
        /// </summary>
        public bool IsExcluded
        {
            get { return isExcluded; }
            set { isExcluded = value; }
        }

        /// <summary>
        /// Gets value indicating whether this target has been deleted
        /// </summary>
        public bool IsDeleted
        {
            get { return isDeleted; }
            set { isDeleted = value; }
        }

        /// <summary>
        /// Gets item description
        /// </summary>
        public string Description
        {
            get { return Value; }
        }

        /// <summary>
        /// Gets/sets icon index
        /// </summary>
        public int ImageIndex
        {
            get { return _imageIndex; }
            set { _imageIndex = value; }
        }
        #endregion

        #region Methods

        public bool DeleteTarget(bool wipeFreeSpace)
        {
            // Reset first, so the result reflects only this attempt.
            IsDeleted = false;
            //Open sub keys to initial key
            RegistryKey key = null;

            // Hives other than these two leave key null, and the method returns false.
            switch (Hive)
            {
                case RegistryHive.CurrentUser:
                    key = Registry.CurrentUser.OpenSubKey(Key, true);
                    break;
                case RegistryHive.LocalMachine:
                    key = Registry.LocalMachine.OpenSubKey(Key, true);
                    break;
            }

            if (key != null)
            {
                try
                {
                    // Throws if the value is missing; the exception is logged and false is
                    // returned.
                    key.DeleteValue(ValueName);
                    IsDeleted = true;
                }
                catch (Exception e)
                {
                    Logger.WriteErrorLog(e.StackTrace);
                    IsDeleted = false;
                }
                // The key is closed after either outcome of the delete.
                key.Close();
            }
                
            return IsDeleted;

        }

        public string Content {
            get {
                return _content;
            }
        }
        private void SetContent(string value)
        {
            _content = value;
        }

        public string CookieId
        {
            get
            {
                return _cookieId;
            }
        }
        private void SetCookieId(string value)
        {
            _cookieId = value;
        }

        public string CookieHost
        {
            get
            {
                return _cookieHost;
            }
        }
        private void SetCookieHost(string value)
        {
            _cookieHost = value;
        }

        public string CookieName
        {
            get
            {
                return _cookieName;
            }
        }
        private void SetCookieName(string value)
        {
            _cookieName = value;
        }

        public string CookieDatabasePath
        {
            get
            {
                return _cookieDatabasePath;
            }
        }
        private void SetCookieDatabasePath(string value)
        {
            _cookieDatabasePath = value;
        }

        public string FullName
        {
            get
            {
                return _fullName;
            }
        }
        private void SetFullName(string value)
        {
            _fullName = value;
        }

        #endregion

    }
}
