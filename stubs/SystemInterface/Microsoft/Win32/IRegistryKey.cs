// Stand-in for the SystemInterface/SystemWrapper package (not served here): only the members this project calls.
using System;
using Microsoft.Win32;

namespace SystemInterface.Microsoft.Win32
{
    /// <summary>A registry key, as Microsoft.Win32.RegistryKey.</summary>
    public interface IRegistryKey : IDisposable
    {
        string Name { get; }

        void Close();

        IRegistryKey CreateSubKey(string subkey, RegistryKeyPermissionCheck permissionCheck);

        void DeleteSubKey(string subkey);

        void DeleteSubKeyTree(string subkey);

        void DeleteValue(string name);

        void Flush();

        string[] GetSubKeyNames();

        object GetValue(string name);

        RegistryValueKind GetValueKind(string name);

        string[] GetValueNames();

        IRegistryKey OpenSubKey(string name);

        IRegistryKey OpenSubKey(string name, bool writable);

        void SetValue(string name, object value);

        void SetValue(string name, object value, RegistryValueKind valueKind);
    }
}
