/*
 * Gives registry access through IRegistryKey wrappers. It opens base keys for a hive and view,
 * opens or creates subkeys, and tests for keys and values. It also reads string and int values,
 * lists subkey and value names, sets, moves and deletes values, and deletes subkeys. Every
 * base-key overload defaults to RegistryView.Registry64.
 */
using System.Collections.Generic;
using Microsoft.Win32;
using SystemInterface.Microsoft.Win32;

namespace Core.Utility.Registry
{
    public interface IRegistryService
    {
        bool KeyExists(IRegistryKey registry,string subKey);
        /// <summary>
        /// Reads a value from a subkey below registryKey; the overload after it reads directly from
        /// registryKey.
        /// </summary>
        string GetRegistryStringKeyValue(IRegistryKey registryKey, string subKey, string value);
        string GetRegistryStringKeyValue(IRegistryKey registryKey, string valueName);
        /// <summary>
        /// Only string and int reads are offered.
        /// </summary>
        int GetRegistryIntKeyValue(IRegistryKey registryKey, string valueName);
        bool HasValue(IRegistryKey registryKey, string valueName);
        /// <summary>
        /// Takes both the old and the new value name plus a RegistryValueKind, so a value can be
        /// renamed as it moves between keys.
        /// </summary>
        void MoveRegistryValue(IRegistryKey sourceKey, IRegistryKey destinationKey, string valueName, string newValueName, RegistryValueKind registryValueKind);
        /// <summary>
        /// Returns subkey names as a List; the next method lists value names.
        /// </summary>
        List<string> GetSubKeysNames(IRegistryKey registry);
        List<string> GetSubKeysValueNames(IRegistryKey registryKey);
        /// <summary>
        /// Writes a string value into a subkey with an explicit kind; the overload after it writes
        /// an object directly on the key.
        /// </summary>
        void SetRegistryKeyValue(IRegistryKey registryKey, string subKey, string valueName, string value, RegistryValueKind registryValueKind);
        void SetRegistryKeyValue(IRegistryKey registryKey, string valueName, object value, RegistryValueKind registryValueKind);
        void DeleteRegistrySubKey(IRegistryKey registryKey, string subKey);
        void DeleteRegistryValue(IRegistryKey registryKey, string value);
        /// <summary>
        /// Omitting registryView opens the 64-bit view.
        /// </summary>
        IRegistryKey OpenBaseKey(RegistryHive registryHive, RegistryView registryView = RegistryView.Registry64);
        IRegistryKey OpenOrCreateSubKey(IRegistryKey registry, string subKey);
        /// <summary>
        /// writeable decides whether the key that is returned can be written.
        /// </summary>
        IRegistryKey OpenOrCreateSubKeyFromBaseKey(RegistryHive registryHive, string subKey, bool writeable, RegistryView registryView = RegistryView.Registry64);
        /// <summary>
        /// Opens only; unlike OpenOrCreateSubKey, it takes no create path.
        /// </summary>
        IRegistryKey OpenSubKey(IRegistryKey registry, string subKey, bool writable);
        IRegistryKey OpenSubKeyFromBaseKey(RegistryHive registryHive, string subKey, bool writeable, RegistryView registryView = RegistryView.Registry64);
        /// <summary>
        /// These last overloads take no key or hive parameter, so the root key they work on is
        /// chosen inside the implementation.
        /// </summary>
        string GetRegistryStringKeyValue(string subKey, string valueName);
        void SetRegistryKeyValue(string subKey, string valueName, string value);
        /// <summary>
        /// Unlike the earlier object overload, this one takes no RegistryValueKind.
        /// </summary>
        void SetRegistryKeyValue(IRegistryKey registryKey, string valueName, object value);
        void DeleteRegistryValue(string subKey, string valueName);
    }
}
