/*
 * Wraps Microsoft.Win32 registry access for a given root key and subkey path. It converts
 * SecurityException, and on write also IOException, into RegistryHandlingException, so callers
 * catch a single type. Reads return the value as a string or null, and writes create the subkey
 * when it is absent.
 */
using System;
using System.IO;
using System.Security;
using Core.Utility.Exceptions;
using Microsoft.Win32;

namespace Security.Server.WorkerProcess.Services.Utility
{
    public class RegistryService : IRegistryService
    {
        public string GetRegistryKeyValue(RegistryKey registryKey, string subKey, string value)
        {
            RegistryKey myKey;

            try
            {
                // The subkey is opened with write access even for a read, so a caller without that
                // access gets a SecurityException here.
                myKey = registryKey.OpenSubKey(subKey, true);
            }
            catch (SecurityException exception)
            {
                throw new RegistryHandlingException("Unable to retrieve registry key", exception);
            }

            object regValue = null;

            try
            {
                // A missing subkey leaves regValue null, so the method returns null rather than
                // throwing.
                if (myKey != null)
                {
                    regValue = myKey.GetValue(value);
                }
            }
            catch (SecurityException exception)
            {
                throw new RegistryHandlingException("Unable to create registry value", exception);
            }
            finally
            {
                myKey?.Dispose();
            }

            // Non-string values are converted, so a DWord of 1 comes back as "1".
            return regValue != null ? (string)Convert.ChangeType(regValue, typeof(string)) : null;
        }

        public void SetRegistryKeyValue(RegistryKey registryKey, string subKey, string valueName, string value, RegistryValueKind registryValueKind)
        {
            RegistryKey myKey;

            try
            {
                // If the subkey cannot be opened, it is created with read/write access to the
                // subtree.
                myKey = registryKey.OpenSubKey(subKey, true) ?? registryKey.CreateSubKey(subKey, RegistryKeyPermissionCheck.ReadWriteSubTree);
            }
            catch (SecurityException exception)
            {
                throw new RegistryHandlingException("Unable to retrieve registry key", exception);
            }
            catch (IOException exception)
            {
                throw new RegistryHandlingException("Unable to create registry value", exception);
            }

            try
            {
                myKey?.SetValue(valueName, value, registryValueKind);
            }
            catch (SecurityException exception)
            {
                throw new RegistryHandlingException("Unable to create registry value", exception);
            }
            finally
            {
                myKey?.Dispose();
            }
        }
    }
}
