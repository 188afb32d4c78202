/*
 * Stores and reads string values under a per-application key in HKEY_CURRENT_USER, whose path is
 * Software\ plus an application name fetched from the translator in the constructor. Both public
 * methods open that key writable and create it when absent, so even a read leaves the key in
 * place. Registry security and IO errors are rethrown as RegistryHandlingException with the
 * original as inner exception, and the opened key is closed in a finally block after each single
 * value access.
 */
using System;
using System.IO;
using System.Security;
using Core.Language.Interface.Language;
using Core.Utility.Exceptions;
using Microsoft.Win32;

namespace Server.Provider.Utility.GlobalRepository
{
    public class RegistryKeyStringHandling : IRegistryKeyStringHandling
    {
        private static readonly string HkcuSoftwareKey = @"Software\";

        private static readonly string AppNameKey = "0001";

        private static readonly string DefaultAppNameText = "WallControl 10";

        /// <summary>
        /// Full subkey path, fixed at construction; a later change to the translated name is not
        /// picked up.
        /// </summary>
        private readonly string hkcuApplicationKey;

        public RegistryKeyStringHandling(ITranslate translate)
        {
            // The translator gets a lookup key and a default text for the application name;
            // whatever it returns becomes the last path segment.
            string appName = translate.Application(AppNameKey, DefaultAppNameText);
            hkcuApplicationKey = HkcuSoftwareKey + appName;
        }

        public void CreateRegistryEntry(string regKey, string value)
        {
            RegistryKey rkSettingsKey;

            try
            {
                // OpenSubKey returns null when the key doesn't exist, so the null-coalescing falls
                // back to creating it with read-write access to the subtree.
                rkSettingsKey = Registry.CurrentUser.OpenSubKey(hkcuApplicationKey, true) ?? Registry.CurrentUser.CreateSubKey(hkcuApplicationKey, RegistryKeyPermissionCheck.ReadWriteSubTree);
            }
            catch (SecurityException securityException)
            {
                throw new RegistryHandlingException("Unable to retrieve registry key", securityException);
            }
            catch (IOException ioException)
            {
                throw new RegistryHandlingException("Unable to create registry value", ioException);
            }

            try
            {
                if (rkSettingsKey != null)
                {
                    // Written as REG_SZ, replacing any existing value of the same name.
                    rkSettingsKey.SetValue(regKey, value, RegistryValueKind.String);
                }
            }
            catch (SecurityException securityException)
            {
                throw new RegistryHandlingException("Unable to create registry value", securityException);
            }
            finally
            {
                if (rkSettingsKey != null)
                {
                    rkSettingsKey.Close();
                }
            }
        }

        public string GetRegistryValue(string regKey)
        {
            RegistryKey rkSettingsKey;

            try
            {
                rkSettingsKey = Registry.CurrentUser.OpenSubKey(hkcuApplicationKey, true) ?? Registry.CurrentUser.CreateSubKey(hkcuApplicationKey, RegistryKeyPermissionCheck.ReadWriteSubTree);
            }
            catch (SecurityException securityException)
            {
                throw new RegistryHandlingException("Unable to retrieve registry key", securityException);
            }
            catch (IOException ioException)
            {
                throw new RegistryHandlingException("Unable to create registry value", ioException);
            }

            object regValue = null;

            try
            {
                if (rkSettingsKey != null)
                {
                    regValue = rkSettingsKey.GetValue(regKey);
                }
            }
            catch (SecurityException securityException)
            {
                throw new RegistryHandlingException("Unable to create registry value", securityException);
            }
            finally
            {
                if (rkSettingsKey != null)
                {
                    rkSettingsKey.Close();
                }
            }

            // A missing value gives null; any other kind is turned into text, for example a DWORD
            // holding 5 comes back as "5".
            return regValue != null ? (string)Convert.ChangeType(regValue, typeof(string)) : null;
        }
    }
}
