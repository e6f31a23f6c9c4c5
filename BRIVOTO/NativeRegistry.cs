using System;
using System.ComponentModel;
using System.Reflection;
using System.Runtime.InteropServices;

public static partial class NativeRegistry
{
    [DllImport("advapi32.dll", EntryPoint = "RegOpenKeyEx", CharSet = CharSet.Auto)]
    public static extern int RegOpenKeyEx(nint KeyHandle, string SubKeyName, int Options, int RegistryRights, out nint SubKeyHandle);

    /// <summary>
    /// Opens a subkey with extra open options by calling the Win32 API on the parent's raw handle,
    /// returning null when there is no parent handle.
    /// </summary>
    public static Microsoft.Win32.RegistryKey OpenNativeSubKey(Microsoft.Win32.RegistryKey parentKey, string subKeyName, bool writable, RegOpenOptions options)
    {
        int rights;
        int status;
        nint subKeyHandle;
        Microsoft.Win32.RegistryKey result;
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
            // Any nonzero status throws, with the Win32 error kept as the inner exception.
            if (status != 0)
            {
                throw new Exception(StringTable.Get(-1082037320), new Win32Exception(status));
            }
            // ownsHandle is true, so disposing the returned key closes the native handle.
            Microsoft.Win32.RegistryKey registryKey = WrapKeyHandle(subKeyHandle, writable, true);
            result = registryKey;
        }
        return result;
    }

    /// <summary>
    /// Reads a non-public field through reflection; it throws if that field is missing in the
    /// running framework.
    /// </summary>
    public static nint GetKeyHandle(Microsoft.Win32.RegistryKey key)
    {
        Type typeFromHandle = typeof(Microsoft.Win32.RegistryKey);
        FieldInfo field = typeFromHandle.GetField(StringTable.Get(-1082037394), BindingFlags.Instance | BindingFlags.NonPublic);
        SafeHandle safeHandle = (SafeHandle)field.GetValue(key);
        // The raw handle is not reference-counted, so the key must stay alive while it is used.
        nint intPtr = safeHandle.DangerousGetHandle();
        nint result = intPtr;
        return result;
    }

    /// <summary>
    /// Builds a key object from a raw handle through non-public constructors, depending on the
    /// framework's internal registry types.
    /// </summary>
    public static Microsoft.Win32.RegistryKey WrapKeyHandle(nint handle, bool writable, bool ownsHandle)
    {
        BindingFlags bindingAttr = BindingFlags.Instance | BindingFlags.NonPublic;
        Type type = typeof(Microsoft.Win32.SafeHandles.SafeHandleZeroOrMinusOneIsInvalid).Assembly.GetType(StringTable.Get(-1082037387));
        Type[] types = new Type[]
        {
            typeof(nint),
            typeof(bool)
        };
        ConstructorInfo constructor = type.GetConstructor(bindingAttr, null, types, null);
        object obj = constructor.Invoke(new object[]
        {
            handle,
            ownsHandle
        });
        Type typeFromHandle = typeof(Microsoft.Win32.RegistryKey);
        Type[] types2 = new Type[]
        {
            type,
            typeof(bool)
        };
        ConstructorInfo constructor2 = typeFromHandle.GetConstructor(bindingAttr, null, types2, null);
        Microsoft.Win32.RegistryKey result = (Microsoft.Win32.RegistryKey)constructor2.Invoke(new object[]
        {
            obj,
            writable
        });
        return result;
    }
}
