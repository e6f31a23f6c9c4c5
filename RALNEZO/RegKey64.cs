/*
 * Wraps the Win32 registry API through P/Invoke, so keys can be read and written with explicit
 * access flags such as the 64-bit view. The static GetValue and SetValue open a subkey under a
 * hive handle, work on one value and close the handle in a finally block. An instance holds a hive
 * handle and, after OpenSubKey, an open key handle. It also caches the counts and maximum name
 * lengths returned by RegQueryInfoKey, which GetValueNames and GetSubKeyNames use to size their
 * buffers. Instances are made only through Create, and Close or Dispose releases the key handle
 * and clears the stored name.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;
using Microsoft.Win32;

namespace RALNEZO
{
    public class RegKey64 : IDisposable
    {
        private const int KEY_QUERY_VALUE = 0x0001;
        private const int KEY_ENUMERATE_SUB_KEYS = 0x0008;
        private const int KEY_NOTIFY = 0x0010;
        /// <summary>
        /// Added to both access masks in OpenSubKey. The static read and write paths take their
        /// view flag from the RegSAM argument instead.
        /// </summary>
        private const int KEY_WOW64_64KEY = 0x0100;
        private const int KEY_READ = 0x20019;
        private const int KEY_WRITE = 0x20006;
        private const int KEY_ALL_ACCESS = 0xF003F;

        /// <summary>
        /// The predefined hive handle given to Create. Close never closes it; Close releases only
        /// _key.
        /// </summary>
        private UIntPtr _hiveKey = UIntPtr.Zero;
        /// <summary>
        /// Stays zero until OpenSubKey succeeds on this instance, and Close sets it back to zero.
        /// </summary>
        private UIntPtr _key;
        /// <summary>
        /// Also marks whether the instance is opened. A non-empty name makes OpenSubKey build a new
        /// instance on the joined path instead of reopening this one.
        /// </summary>
        private string _keyName;
        /// <summary>
        /// This field and the five below are filled by RegQueryInfoKey when the key is opened. The
        /// maximum name lengths are in characters and exclude the terminating null.
        /// </summary>
        private uint _subKeyCount;
        private uint _valueCount;
        private uint _maxSubKeyLength;
        private uint _maxValueNameLength;
        private uint _maxValueDataLength;
        private uint _maxClassLength;
        /// <summary>
        /// Passed as the last-write-time pointer. Because it is zero, the write time is not
        /// requested.
        /// </summary>
        private IntPtr _lastWriteTime = IntPtr.Zero;

        [DllImport("Advapi32.dll", EntryPoint = "RegOpenKeyEx")]
        private static extern int RegOpenKeyEx(UIntPtr hKey, string subKey, uint options, int samDesired, out UIntPtr phkResult);

        [DllImport("Advapi32.dll", EntryPoint = "RegCloseKey")]
        private static extern uint RegCloseKey(UIntPtr hKey);

        [DllImport("advapi32.dll", EntryPoint = "RegQueryValueEx", CharSet = CharSet.Unicode, SetLastError = true)]
        private static extern int RegQueryValueEx(UIntPtr hKey, string lpValueName, int lpReserved, ref RegistryValueKind lpType, IntPtr lpData, ref uint lpcbData);

        [DllImport("advapi32.dll", EntryPoint = "RegSetValueEx", CharSet = CharSet.Unicode, SetLastError = true)]
        private static extern int RegSetValueEx(UIntPtr hKey, string lpValueName, uint reserved, RegistryValueKind dwType, IntPtr lpData, uint cbData);

        [DllImport("advapi32.dll", EntryPoint = "RegQueryInfoKey", CharSet = CharSet.Unicode, SetLastError = true)]
        private static extern int RegQueryInfoKey(UIntPtr hKey, [Out] StringBuilder lpClass, ref uint lpcbClass, IntPtr lpReserved,
            out uint lpcSubKeys, out uint lpcbMaxSubKeyLen, out uint lpcbMaxClassLen, out uint lpcValues,
            out uint lpcbMaxValueNameLen, out uint lpcbMaxValueLen, IntPtr lpcbSecurityDescriptor, IntPtr lpftLastWriteTime);

        [DllImport("advapi32.dll", EntryPoint = "RegEnumKeyEx", CharSet = CharSet.Unicode, SetLastError = true)]
        private static extern int RegEnumKeyEx(UIntPtr hKey, uint index, StringBuilder lpName, ref uint lpcchName, IntPtr lpReserved, IntPtr lpClass, IntPtr lpcchClass, IntPtr lpftLastWriteTime);

        [DllImport("advapi32.dll", EntryPoint = "RegEnumValue", CharSet = CharSet.Unicode, SetLastError = true)]
        private static extern int RegEnumValue(UIntPtr hKey, uint index, StringBuilder lpValueName, ref uint lpcchValueName, IntPtr lpReserved, IntPtr lpType, IntPtr lpData, IntPtr lpcbData);

        /// <summary>
        /// Receives the key class name from RegQueryInfoKey. _classNameLength gives its capacity in
        /// characters and is updated by that call.
        /// </summary>
        private StringBuilder _className = new StringBuilder(512);
        private uint _classNameLength = 512;

        /// <summary>
        /// Private, so Create is the only way to obtain an instance.
        /// </summary>
        private RegKey64(UIntPtr hiveKey)
        {
            _hiveKey = hiveKey;
        }

        /// <summary>
        /// Opens the subkey with query access combined with the caller's flags. A failed open
        /// returns null rather than defaultValue; otherwise the result of the private overload is
        /// returned. The subkey handle is closed in every case.
        /// </summary>
        internal static object GetValue(UIntPtr hkey, string keyName, RegSAM access, string valueName, string defaultValue = null)
        {
            var hSubKey = UIntPtr.Zero;
            try
            {
                if (RegOpenKeyEx(hkey, keyName, 0, KEY_QUERY_VALUE | (int)access, out hSubKey) == 0)
                    return GetValue(hSubKey, valueName, defaultValue);
                return null;
            }
            finally
            {
                if (hSubKey != UIntPtr.Zero)
                    RegCloseKey(hSubKey);
            }
        }

        /// <summary>
        /// Reads into a fixed 1024-byte buffer. Any query that does not succeed, such as a missing
        /// value or data larger than the buffer, returns defaultValue.
        /// </summary>
        private static object GetValue(UIntPtr hKey, string valueName, string defaultValue = null)
        {
            RegistryValueKind bufferType = RegistryValueKind.Unknown;
            uint cbBuffer = 1024;

            var lpData = System.Runtime.InteropServices.Marshal.AllocHGlobal((int)cbBuffer);
            // On success, cbBuffer is overwritten with the number of bytes actually stored.
            if (RegQueryValueEx(hKey, valueName, 0, ref bufferType, lpData, ref cbBuffer) == 0)
            {
                try
                {
                    switch (bufferType)
                    {
                        case RegistryValueKind.String:
                            // Reads no further than the size the query returned, up to the
                            // terminating null if one is stored with the value.
                            return System.Runtime.InteropServices.Marshal.PtrToStringUni(lpData, (int)cbBuffer / 2).Split('\0')[0];
                        case RegistryValueKind.DWord:
                            // Reads the four stored bytes as an Int32 and returns it boxed; QWord
                            // likewise returns a boxed Int64.
                            return Marshal.ReadInt32(lpData);
                        case RegistryValueKind.QWord:
                            return Marshal.ReadInt64(lpData);
                        case RegistryValueKind.Binary:
                            // Copies exactly the returned byte count; for example, a 16-byte value
                            // yields a 16-byte array.
                            var binaryData = new byte[cbBuffer];
                            Marshal.Copy(lpData, binaryData, 0, binaryData.Length);
                            return binaryData;
                        default:
                            // Other kinds, such as ExpandString or MultiString, return
                            // defaultValue even though the read succeeded.
                            return defaultValue;
                    }
                }
                finally
                {
                    Marshal.FreeHGlobal(lpData);
                }
            }
            // This is the failure path. The success path frees the buffer in the finally block
            // above, so the buffer is freed exactly once on each path.
            Marshal.FreeHGlobal(lpData);
            return defaultValue;
        }

        /// <summary>
        /// Marshals value into unmanaged memory according to valueKind and writes it with
        /// RegSetValueEx. Kinds outside the four handled ones return without writing and without an
        /// error. The cast throws if value's type does not match the kind; for example, DWord needs
        /// a boxed int.
        /// </summary>
        private static void SetValue(UIntPtr hKey, string valueName, RegistryValueKind valueKind, object value)
        {
            IntPtr dataPtr = IntPtr.Zero;
            try
            {
                int dataLength;
                switch (valueKind)
                {
                    case RegistryValueKind.String:
                        var s = (string)value;
                        dataPtr = Marshal.StringToHGlobalUni(s);
                        // UTF-16 uses two bytes per char, plus two for the terminating null; for
                        // example, "abc" gives 8 bytes.
                        dataLength = s.Length * 2 + 2;
                        break;
                    case RegistryValueKind.DWord:
                        var dwordBytes = BitConverter.GetBytes((int)value);
                        dataLength = dwordBytes.Length;
                        dataPtr = Marshal.AllocHGlobal(dataLength);
                        Marshal.Copy(dwordBytes, 0, dataPtr, dataLength);
                        break;
                    case RegistryValueKind.QWord:
                        var qwordBytes = BitConverter.GetBytes((long)value);
                        dataLength = qwordBytes.Length;
                        dataPtr = Marshal.AllocHGlobal(dataLength);
                        Marshal.Copy(qwordBytes, 0, dataPtr, dataLength);
                        break;
                    case RegistryValueKind.Binary:
                        var data = (byte[])value;
                        dataLength = data.Length;
                        dataPtr = Marshal.AllocHGlobal(dataLength);
                        Marshal.Copy(data, 0, dataPtr, dataLength);
                        break;
                    default:
                        return;
                }
                int ret = RegSetValueEx(hKey, valueName, 0, valueKind, dataPtr, (uint)dataLength);
                // A non-zero status code becomes a Win32Exception. The finally block still frees
                // the buffer.
                if (ret != 0)
                    throw new System.ComponentModel.Win32Exception(ret);
            }
            finally
            {
                if (dataPtr != IntPtr.Zero)
                    Marshal.FreeHGlobal(dataPtr);
            }
        }

        /// <summary>
        /// Opens the subkey with write access combined with the caller's flags. A failed open
        /// throws a Win32Exception before anything is allocated. Once opened, the handle is closed
        /// even if the write throws.
        /// </summary>
        internal static void SetValue(UIntPtr hiveKey, string keyName, RegSAM access, string valueName, RegistryValueKind valueKind, object value)
        {
            UIntPtr hSubKey = UIntPtr.Zero;
            int ret = RegOpenKeyEx(hiveKey, keyName, 0, KEY_WRITE | (int)access, out hSubKey);
            if (ret != 0)
                throw new System.ComponentModel.Win32Exception(ret);
            
            try
            {
                SetValue(hSubKey, valueName, valueKind, value);
            }
            finally
            {
                if (hSubKey != UIntPtr.Zero)
                    RegCloseKey(hSubKey);
            }
        }

        private string GetKeyName()
        {
            return _keyName;
        }
        private void SetKeyName(string keyName)
        {
            _keyName = keyName;
        }

        /// <summary>
        /// Opens the specified key. A parameter controls whether the key is opened for read or read/write access.
        /// </summary>
        public RegKey64 OpenSubKey(string keyName, bool writable = false)
        {
            // Both read and writable access include the 64-bit view flag.
            int samDesired = writable ? KEY_ALL_ACCESS | KEY_WOW64_64KEY : KEY_READ | KEY_ENUMERATE_SUB_KEYS | KEY_QUERY_VALUE | KEY_NOTIFY | KEY_WOW64_64KEY;
            //openning a subkey
            if (!String.IsNullOrEmpty(GetKeyName()))
                return Create(_hiveKey).OpenSubKey(GetKeyName() + "\\" + keyName, writable);
            
            //open a base key
            SetKeyName(keyName);

            // Reached only when no name is stored yet, as on the shared Registry64 hive instances.
            // This instance itself becomes the opened key and is returned. When a name is already
            // stored, the earlier branch instead opens a fresh instance on "parent\child".
            int ret = RegOpenKeyEx(_hiveKey, GetKeyName(), 0, samDesired, out _key);
            if (ret != 0)
            {
                // Clearing the name lets the instance be opened again later. A failed open returns
                // null rather than throwing.
                SetKeyName(null);
                return null;
            }
            // Caches the subkey and value counts and their maximum name lengths. These are the
            // figures the enumeration methods and the count properties rely on.
            ret = RegQueryInfoKey(_key, _className, ref _classNameLength, IntPtr.Zero,
                out _subKeyCount, out _maxSubKeyLength, out _maxClassLength, out _valueCount, out _maxValueNameLength, out _maxValueDataLength, IntPtr.Zero, _lastWriteTime);
            if (ret != 0)
            {
                SetKeyName(null);
                // The error code from the info query is wrapped, and the stored name is cleared
                // first.
                throw new System.ComponentModel.Win32Exception(ret, "Could not open key");
            }
            return this;
        }

        /// <summary>
        /// Returns the count cached at open time; values added or removed afterwards are not
        /// reflected.
        /// </summary>
        public int ValueCount
        {
            get { return (int)_valueCount; }
        }

        public int SubKeyCount
        {
            get { return (int)_subKeyCount; }
        }

        public string[] GetValueNames()
        {
            return GetKeyNames(_valueCount, _maxValueNameLength, RegEnumValue);
        }

        public string[] GetSubKeyNames()
        {
            return GetKeyNames(_subKeyCount, _maxSubKeyLength, RegEnumKeyEx);
        }

        private delegate int RegEnumFunction(UIntPtr hSubKey, uint index, StringBuilder keyName, ref uint keyNameLength, IntPtr reserved, IntPtr lpClassName, IntPtr lpcbClass, IntPtr lpftLastWriteTime);
        /// <summary>
        /// Allocates one buffer of the maximum length plus one for the terminator; for example, a
        /// maximum of 12 gives capacity 13. cbName is reset before each call because the
        /// enumeration function overwrites it with the length it wrote. Any non-zero status throws,
        /// and the names gathered so far are lost.
        /// </summary>
        private string[] GetKeyNames(uint cnt, uint keyLen, RegEnumFunction regEnumKey)
        {
            string[] names = new string[cnt];
            StringBuilder keyName = new StringBuilder((int)keyLen + 1);
            uint cbName = (uint) keyName.Capacity;
            for (uint i = 0; i < cnt; i++)
            {
                var ret = regEnumKey(_key, i, keyName, ref cbName, IntPtr.Zero, IntPtr.Zero, IntPtr.Zero, IntPtr.Zero);

                if (ret != 0)
                    throw new System.ComponentModel.Win32Exception(ret);
                names[i] = keyName.ToString();
                cbName = (uint)keyName.Capacity;
            }
            return names;
        }

        private string GetRootName()
        {
            // RegistryHive values equal the predefined hive handle values, so the handle converts
            // directly. Hives other than these two give null, and Name then starts with a bare
            // backslash.
            RegistryHive hive = (RegistryHive)_hiveKey.ToUInt64();

            switch (hive)
            {
                case RegistryHive.LocalMachine:
                    return "HKEY_LOCAL_MACHINE";
                case RegistryHive.CurrentUser:
                    return "HKEY_CURRENT_USER";
            }
            return null;
        }

        /// <summary>
        /// For example, the local machine instance opened on "SOFTWARE\X" gives
        /// "HKEY_LOCAL_MACHINE\SOFTWARE\X".
        /// </summary>
        public string Name { get { return GetRootName() + "\\" + GetKeyName(); } }

        public object GetValue(string valueName, string defaultValue = null)
        {
            // Works on _key, which is zero until OpenSubKey has succeeded on this instance.
            return GetValue(_key, valueName, defaultValue);
        }

        public void SetValue(string valueName, object value, RegistryValueKind valueKind)
        {
            SetValue(_key, valueName, valueKind, value);
        }

        #region IDisposable
        public void Dispose()
        {
            Close();
        }

        /// <summary>
        /// Releases only the key handle and clears the name, so the instance acts as unopened
        /// again. A second call finds a zero handle and only clears the name.
        /// </summary>
        public void Close()
        {
            if (_key != UIntPtr.Zero)
            {
                RegCloseKey(_key);
                _key = UIntPtr.Zero;
            }
            SetKeyName(null);
        }
        #endregion

        public override string ToString()
        {
            return Name;
        }

        /// <summary>
        /// The single factory for instances. Registry64 uses it for its shared hive objects, and
        /// OpenSubKey uses it for subkey paths.
        /// </summary>
        internal static RegKey64 Create(UIntPtr hKey)
        {
            return new RegKey64(hKey);
        }
    }
}
