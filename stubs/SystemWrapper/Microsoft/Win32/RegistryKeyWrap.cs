// Stand-in for the SystemInterface/SystemWrapper package (not served here): only the members this project calls.
using Microsoft.Win32;
using SystemInterface.Microsoft.Win32;

namespace SystemWrapper.Microsoft.Win32
{
    /// <summary>Passes <see cref="IRegistryKey"/> through to a Microsoft.Win32.RegistryKey.</summary>
    public class RegistryKeyWrap : IRegistryKey
    {
        private readonly RegistryKey registryKey;

        public RegistryKeyWrap(RegistryKey registryKey)
        {
            this.registryKey = registryKey;
        }

        public string Name => this.registryKey.Name;

        public void Close()
        {
            this.registryKey.Close();
        }

        public IRegistryKey CreateSubKey(string subkey, RegistryKeyPermissionCheck permissionCheck)
        {
            return Wrap(this.registryKey.CreateSubKey(subkey, permissionCheck));
        }

        public void DeleteSubKey(string subkey)
        {
            this.registryKey.DeleteSubKey(subkey);
        }

        public void DeleteSubKeyTree(string subkey)
        {
            this.registryKey.DeleteSubKeyTree(subkey);
        }

        public void DeleteValue(string name)
        {
            this.registryKey.DeleteValue(name);
        }

        public void Dispose()
        {
            this.registryKey.Dispose();
        }

        public void Flush()
        {
            this.registryKey.Flush();
        }

        public string[] GetSubKeyNames()
        {
            return this.registryKey.GetSubKeyNames();
        }

        public object GetValue(string name)
        {
            return this.registryKey.GetValue(name);
        }

        public RegistryValueKind GetValueKind(string name)
        {
            return this.registryKey.GetValueKind(name);
        }

        public string[] GetValueNames()
        {
            return this.registryKey.GetValueNames();
        }

        public IRegistryKey OpenSubKey(string name)
        {
            return Wrap(this.registryKey.OpenSubKey(name));
        }

        public IRegistryKey OpenSubKey(string name, bool writable)
        {
            return Wrap(this.registryKey.OpenSubKey(name, writable));
        }

        public void SetValue(string name, object value)
        {
            this.registryKey.SetValue(name, value);
        }

        public void SetValue(string name, object value, RegistryValueKind valueKind)
        {
            this.registryKey.SetValue(name, value, valueKind);
        }

        public override string ToString()
        {
            return this.registryKey.ToString();
        }

        private static IRegistryKey Wrap(RegistryKey key)
        {
            return key == null ? null : new RegistryKeyWrap(key);
        }
    }
}
