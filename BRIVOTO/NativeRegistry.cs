/*
 * Opens registry subkeys through the native RegOpenKeyEx call so that extra open options can be
 * passed, then wraps the native handle back into a managed RegistryKey. OpenNativeSubKey reads the
 * parent's handle with GetKeyHandle, calls the native function, and hands the resulting handle to
 * WrapKeyHandle. Both helpers reach into non-public members of RegistryKey by reflection, using
 * names taken from the string table, so they depend on the framework's internal layout.
 */
using System;
using System.ComponentModel;
using System.Reflection;
using System.Runtime.InteropServices;

public static partial class NativeRegistry
{
    [DllImport("advapi32.dll", EntryPoint = "RegOpenKeyEx", CharSet = CharSet.Auto)]
    public static extern int RegOpenKeyEx(nint KeyHandle, string SubKeyName, int Options, int RegistryRights, out nint SubKeyHandle);

    public static Microsoft.Win32.RegistryKey OpenNativeSubKey(Microsoft.Win32.RegistryKey parentKey, string subKeyName, bool writable, RegOpenOptions options)
    {
        int rights;
        int status;
        nint subKeyHandle;
        Microsoft.Win32.RegistryKey result;
        // A null parent, or one whose handle is zero, gives null rather than an exception.
        if (parentKey == null || IntPtr.Zero.Equals(GetKeyHandle(parentKey)))
        {
            result = null;
        }
        else
        {
            // A writable open adds the write access mask to the read one; the options are ORed
            // into the rights argument.
            rights = 131097;
            if (writable)
            {
                rights |= 131078;
            }
            status = RegOpenKeyEx(GetKeyHandle(parentKey), subKeyName, 0, rights | (int)options, out subKeyHandle);
            // Any non-zero status is an error code; it is kept as the inner Win32Exception so that
            // the system message stays available.
            if (status != 0)
            {
                throw new Exception(StringTable.Get(-1082037320), new Win32Exception(status));
            }
            // ownsHandle is passed as true, so the returned key's safe handle releases the native
            // handle when it is disposed.
            result = WrapKeyHandle(subKeyHandle, writable, true);
        }
        return result;
    }

    public static nint GetKeyHandle(Microsoft.Win32.RegistryKey key)
    {
        FieldInfo field = typeof(Microsoft.Win32.RegistryKey).GetField(StringTable.Get(-1082037394), BindingFlags.Instance | BindingFlags.NonPublic);
        SafeHandle safeHandle = (SafeHandle)field.GetValue(key);
        // DangerousGetHandle adds no reference, so the value is valid only while the parent key
        // stays open.
        return safeHandle.DangerousGetHandle();
    }

    public static Microsoft.Win32.RegistryKey WrapKeyHandle(nint handle, bool writable, bool ownsHandle)
    {
        BindingFlags bindingAttr = BindingFlags.Instance | BindingFlags.NonPublic;
        Type safeHandleType = typeof(Microsoft.Win32.SafeHandles.SafeHandleZeroOrMinusOneIsInvalid).Assembly.GetType(StringTable.Get(-1082037387));
        Type[] handleTypes = new Type[]
        {
            typeof(nint),
            typeof(bool)
        };
        // Looks up the non-public constructor that takes a raw handle and an ownership flag.
        ConstructorInfo handleConstructor = safeHandleType.GetConstructor(bindingAttr, null, handleTypes, null);
        object safeHandle = handleConstructor.Invoke(new object[]
        {
            handle,
            ownsHandle
        });
        Type[] keyTypes = new Type[]
        {
            safeHandleType,
            typeof(bool)
        };
        // The key is built from the new safe handle through RegistryKey's non-public constructor
        // taking that handle and a writable flag.
        ConstructorInfo keyConstructor = typeof(Microsoft.Win32.RegistryKey).GetConstructor(bindingAttr, null, keyTypes, null);
        return (Microsoft.Win32.RegistryKey)keyConstructor.Invoke(new object[]
        {
            safeHandle,
            writable
        });
    }
}
