/*
 * Puts registry access behind IRegistryKey so callers can open, create, read, write, move and
 * delete keys and values. Most methods re-throw SecurityException as RegistryHandlingException.
 * The public open methods feed two private helpers: OpenOrCreateSubKeyFromBaseKey opens a hive in
 * a chosen view and passes that base key to OpenOrCreateSubKey, which opens the subkey and may
 * create it. Read methods return null or zero, not an exception, when a key or value is absent.
 * Convenience overloads taking only string paths target HKEY_LOCAL_MACHINE in the 64-bit view.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Security;

using Core.Utility.Exceptions;
using Microsoft.Win32;

using SystemInterface.Microsoft.Win32;

using SystemWrapper.Microsoft.Win32;

namespace Core.Utility.Registry
{
    public class RegistryService : IRegistryService
    {
        /// <summary>
        /// Probes by opening the subkey read-only and closing it at once, so a null open means
        /// absent. Access denial becomes RegistryHandlingException, so an unreadable key is not
        /// reported as missing.
        /// </summary>
        public bool KeyExists(IRegistryKey registryKey, string subKey)
        {
            ValueGuard.ThrowIfNull(registryKey, nameof(registryKey));

            try
            {
                IRegistryKey registryKeyExists = registryKey.OpenSubKey(subKey, false);
                if (registryKeyExists != null)
                {
                    registryKeyExists.Close();
                    return true;
                }
            }
            catch (SecurityException e)
            {
                throw new RegistryHandlingException("Unable to Access Registry Key", e);
            }

            return false;
        }

        /// <summary>
        /// Opens a hive root in the given view, 64-bit by default, and wraps it. No exception
        /// translation happens here, and the caller owns the returned key.
        /// </summary>
        public IRegistryKey OpenBaseKey(RegistryHive registryHive, RegistryView registryView = RegistryView.Registry64)
        {
            return new RegistryKeyWrap(RegistryKey.OpenBaseKey(registryHive, registryView));
        }

        /// <summary>
        /// Never creates; returns null when the subkey is absent.
        /// </summary>
        public IRegistryKey OpenSubKey(IRegistryKey registryKey, string subKey, bool writable)
        {
            return OpenOrCreateSubKey(registryKey, subKey, writable, false);
        }

        /// <summary>
        /// Opens under a freshly opened base key without creating, so a missing subkey gives null.
        /// An undefined view throws InvalidEnumArgumentException.
        /// </summary>
        public IRegistryKey OpenSubKeyFromBaseKey(RegistryHive registryHive, string subKey, bool writeable, RegistryView registryView = RegistryView.Registry64)
        {
            return OpenOrCreateSubKeyFromBaseKey(registryHive, subKey, writeable, registryView, false);
        }

        /// <summary>
        /// Creates the subkey when it is missing. The writeable flag only affects the open path,
        /// because a created key always gets ReadWriteSubTree access.
        /// </summary>
        public IRegistryKey OpenOrCreateSubKeyFromBaseKey(RegistryHive registryHive, string subKey, bool writeable, RegistryView registryView = RegistryView.Registry64)
        {
            return OpenOrCreateSubKeyFromBaseKey(registryHive, subKey, writeable, registryView, true);
        }

        /// <summary>
        /// Always opens writable and creates a missing subkey, so absence is never reported as null
        /// from the open step.
        /// </summary>
        public IRegistryKey OpenOrCreateSubKey(IRegistryKey registryKey, string subKey)
        {
            return OpenOrCreateSubKey(registryKey, subKey, true, true);
        }

        /// <summary>
        /// Copies the names of the immediate child keys into a new list.
        /// </summary>
        public List<string> GetSubKeysNames(IRegistryKey registryKey)
        {
            ValueGuard.ThrowIfNull(registryKey, nameof(registryKey));

            try
            {
                return registryKey.GetSubKeyNames().ToList();
            }
            catch (SecurityException e)
            {
                throw new RegistryHandlingException("Unable to Access Registry Key", e);
            }
        }

        /// <summary>
        /// Lists the value names stored directly on registryKey itself.
        /// </summary>
        public List<string> GetSubKeysValueNames(IRegistryKey registryKey)
        {
            ValueGuard.ThrowIfNull(registryKey, nameof(registryKey));

            string[] valueNames;
            try
            {
                valueNames = registryKey.GetValueNames();
            }
            catch (SecurityException e)
            {
                throw new RegistryHandlingException("Unable to get registry value names", e);
            }

            // A null array is passed through as null, not as an empty list; HasValue relies on its
            // ?? false for this case.
            if (valueNames == null)
            {
                return null;
            }

            return valueNames.ToList();
        }

        /// <summary>
        /// Removes the subkey and its whole tree only when KeyExists finds it, so a missing subkey
        /// is a silent no-op. subKey must not be blank.
        /// </summary>
        public void DeleteRegistrySubKey(IRegistryKey registryKey, string subKey)
        {
            ValueGuard.ThrowIfNull(registryKey, nameof(registryKey));
            ValueGuard.ThrowIfNullEmptyOrWhitespace(subKey, nameof(subKey));

            try
            {
                if (KeyExists(registryKey, subKey))
                {
                    registryKey.DeleteSubKeyTree(subKey);
                }
            }
            catch (SecurityException e)
            {
                throw new RegistryHandlingException("Unable to retrieve registry key", e);
            }
        }

        /// <summary>
        /// An absent value causes no error, because the ArgumentException handled below is
        /// swallowed. Only access denial is reported.
        /// </summary>
        public void DeleteRegistryValue(IRegistryKey registryKey, string value)
        {
            ValueGuard.ThrowIfNull(registryKey, nameof(registryKey));
            ValueGuard.ThrowIfNullEmptyOrWhitespace(value, nameof(value));

            try
            {
                registryKey.DeleteValue(value);
            }
            catch (ArgumentException)
            {
                // ArgumentException - value is null.
                //   -or-
                // valueName does not exist.
            }
            catch (SecurityException e)
            {
                throw new RegistryHandlingException("Unable to delete registry value", e);
            }
        }

        /// <summary>
        /// Opens subKey read-only, reads the value through the two-argument overload, and closes
        /// the subkey in the finally block even when the read throws. Returns null when the subkey
        /// is missing.
        /// </summary>
        public string GetRegistryStringKeyValue(IRegistryKey registryKey, string subKey, string valueName)
        {
            ValueGuard.ThrowIfNull(registryKey, nameof(registryKey));

            IRegistryKey openSubKey;
            try
            {
                openSubKey = registryKey.OpenSubKey(subKey, false);
            }
            catch (SecurityException e)
            {
                throw new RegistryHandlingException("Unable to retrieve registry key", e);
            }
            
            if (openSubKey != null)
            {
                try
                {
                    return GetRegistryStringKeyValue(openSubKey, valueName);
                }
                finally
                {
                    openSubKey.Close();
                }
            }
            return null;
        }

        /// <summary>
        /// Converts any stored value to text with Convert.ChangeType; for example, a DWORD 5 comes
        /// back as "5", and a missing value gives null. A multi-string value is a string[], which
        /// is not IConvertible, so it throws InvalidCastException.
        /// </summary>
        public string GetRegistryStringKeyValue(IRegistryKey registryKey, string value)
        {
            ValueGuard.ThrowIfNull(registryKey, nameof(registryKey));

            object registryValue;

            try
            {
                registryValue = registryKey.GetValue(value);
            }
            catch (SecurityException e)
            {
                throw new RegistryHandlingException("Unable to create registry value", e);
            }

            if (registryValue != null)
            {
                return (string)Convert.ChangeType(registryValue, typeof(string));
            }

            return null;
        }

        /// <summary>
        /// A missing value returns 0, so it cannot be told apart from a stored 0. Otherwise
        /// Convert.ToInt32 converts: a string value "42" gives 42, and a non-numeric string throws
        /// FormatException.
        /// </summary>
        public int GetRegistryIntKeyValue(IRegistryKey registryKey, string valueName)
        {
            ValueGuard.ThrowIfNull(registryKey, nameof(registryKey));

            object registryValue;

            try
            {
                registryValue = registryKey.GetValue(valueName);
            }
            catch (SecurityException e)
            {
                throw new RegistryHandlingException("Unable to retrieve registry value", e);
            }

            return registryValue == null ? 0 : Convert.ToInt32(registryValue);
        }

        /// <summary>
        /// Matches with List.Contains, which is ordinal and case-sensitive. A null name list counts
        /// as not found.
        /// </summary>
        public bool HasValue(IRegistryKey registryKey, string valueName)
        {
            return GetSubKeysValueNames(registryKey)?.Contains(valueName) ?? false;
        }

        /// <summary>
        /// Writes the value under newValueName on destinationKey before deleting it from sourceKey,
        /// so a failed write leaves the source value in place. A missing source value makes the
        /// move a no-op. The destination must be writable for the write, and the source must be
        /// writable for the delete.
        /// </summary>
        public void MoveRegistryValue(IRegistryKey sourceKey, IRegistryKey destinationKey, string valueName, string newValueName, RegistryValueKind registryValueKind)
        {
            ValueGuard.ThrowIfNull(sourceKey, nameof(sourceKey));
            ValueGuard.ThrowIfNull(destinationKey, nameof(destinationKey));

            object registryValue;

            try
            {
                registryValue = sourceKey.GetValue(valueName);
            }
            catch (SecurityException e)
            {
                throw new RegistryHandlingException("Unable to retrieve registry value", e);
            }

            if (registryValue == null)
            {
                return;
            }

            SetRegistryKeyValue(destinationKey, newValueName, registryValue, registryValueKind);
            DeleteRegistryValue(sourceKey, valueName);
        }

        /// <summary>
        /// Opens subKey writable, or creates it with ReadWriteSubTree access when missing, then
        /// writes with the given kind. The subkey is closed in every case. An IOException from
        /// creation is also translated.
        /// </summary>
        public void SetRegistryKeyValue(IRegistryKey registryKey, string subKey, string valueName, string value, RegistryValueKind registryValueKind)
        {
            ValueGuard.ThrowIfNull(registryKey, nameof(registryKey));

            IRegistryKey regKey;

            try
            {
                regKey = registryKey.OpenSubKey(subKey, true) ?? registryKey.CreateSubKey(subKey, RegistryKeyPermissionCheck.ReadWriteSubTree);
            }
            catch (SecurityException e)
            {
                throw new RegistryHandlingException("Unable to retrieve registry key", e);
            }
            catch (IOException e)
            {
                throw new RegistryHandlingException("Unable to create registry value", e);
            }

            try
            {
                // regKey is null only if CreateSubKey returned null; in that case nothing is
                // written.
                if (regKey != null)
                {
                    regKey.SetValue(valueName, value, registryValueKind);
                }
            }
            catch (SecurityException e)
            {
                throw new RegistryHandlingException("Unable to create registry value", e);
            }
            finally
            {
                regKey?.Close();
            }
        }

        /// <summary>
        /// Writes directly on registryKey, which must already be open for writing. The kind fixes
        /// the stored type, for example DWord for an int.
        /// </summary>
        public void SetRegistryKeyValue(IRegistryKey registryKey, string valueName, object value, RegistryValueKind registryValueKind)
        {
            ValueGuard.ThrowIfNull(registryKey, nameof(registryKey));

            try
            {
                registryKey.SetValue(valueName, value, registryValueKind);
            }
            catch (SecurityException e)
            {
                throw new RegistryHandlingException("Unable to create registry value", e);
            }
        }

        /// <summary>
        /// Rejects a view outside the RegistryView enum before any hive is opened.
        /// </summary>
        private IRegistryKey OpenOrCreateSubKeyFromBaseKey(RegistryHive registryHive, string subKey, bool writeable, RegistryView registryView, bool allowCreation)
        {
            if (!Enum.IsDefined(typeof(RegistryView), registryView))
            {
                throw new InvalidEnumArgumentException(nameof(registryView), (int)registryView, typeof(RegistryView));
            }

            IRegistryKey baseKey = this.OpenBaseKey(registryHive, registryView);
            return OpenOrCreateSubKey(baseKey, subKey, writeable, allowCreation);
        }

        /// <summary>
        /// Tries OpenSubKey first. Only when that returns null and allowCreation is set does it
        /// create the subkey, with ReadWriteSubTree access whatever writeable says.
        /// </summary>
        private IRegistryKey OpenOrCreateSubKey(IRegistryKey registryKey, string subKey, bool writeable, bool allowCreation)
        {
            ValueGuard.ThrowIfNull(registryKey, nameof(registryKey));

            try
            {
                return registryKey.OpenSubKey(subKey, writeable) ?? (allowCreation ? registryKey.CreateSubKey(subKey, RegistryKeyPermissionCheck.ReadWriteSubTree) : null);
            }
            catch (SecurityException e)
            {
                throw new RegistryHandlingException("Unable to Access Registry Key", e);
            }
        }

        /// <summary>
        /// Reads from HKEY_LOCAL_MACHINE in the 64-bit view and returns null when the subkey or
        /// value is missing.
        /// </summary>
        public string GetRegistryStringKeyValue(string subKey, string valueName)
        {
            return GetRegistryStringKeyValue(OpenBaseKey(RegistryHive.LocalMachine), subKey, valueName);
        }

        /// <summary>
        /// Writes a REG_SZ value under HKEY_LOCAL_MACHINE in the 64-bit view, creating the subkey
        /// if it is missing.
        /// </summary>
        public void SetRegistryKeyValue(string subKey, string valueName, string value)
        {
            SetRegistryKeyValue(OpenBaseKey(RegistryHive.LocalMachine), subKey, valueName, value, RegistryValueKind.String);
        }

        /// <summary>
        /// With no kind given, the registry infers the type from the object: an int becomes DWord,
        /// a string becomes String, and a string[] becomes MultiString.
        /// </summary>
        public void SetRegistryKeyValue(IRegistryKey registryKey, string valueName, object value)
        {
            ValueGuard.ThrowIfNull(registryKey, nameof(registryKey));

            try
            {
                registryKey.SetValue(valueName, value);
            }
            catch (SecurityException e)
            {
                throw new RegistryHandlingException("Unable to create registry value", e);
            }
        }

        /// <summary>
        /// Opens the subkey writable under HKEY_LOCAL_MACHINE without creating it. A missing subkey
        /// or value is a no-op, and the opened key is disposed afterwards.
        /// </summary>
        public void DeleteRegistryValue(string subKey, string valueName)
        {
            using (IRegistryKey registryKey = OpenSubKeyFromBaseKey(RegistryHive.LocalMachine, subKey, true))
            {
                if (registryKey != null)
                {
                    DeleteRegistryValue(registryKey, valueName);
                }
            }
        }
    }
}
