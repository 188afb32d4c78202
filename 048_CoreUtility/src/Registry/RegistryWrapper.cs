/*
 * Reads and writes registry values addressed by full key path through the static Registry API,
 * converting values it reads to the requested type.
 */
using System;

using Core.Utility.Interfaces;

namespace Core.Utility.Registry
{
    using Microsoft.Win32;

    public class RegistryWrapper : IRegistry
    {
        public T GetValue<T>(string keyName, string valueName, T defaultValue)
        {
            ValueGuard.ThrowIfNull(keyName, nameof(keyName));
            ValueGuard.ThrowIfNull(valueName, nameof(valueName));

            // Registry.GetValue returns defaultValue when the value is missing and null when the
            // key is missing; both cases end as defaultValue. Convert.ChangeType then coerces the
            // result, for example the string "7" to the int 7.
            object registryValue = Microsoft.Win32.Registry.GetValue(keyName, valueName, defaultValue);
            if (registryValue != null)
            {
                return (T)Convert.ChangeType(registryValue, typeof(T));
            }
            return defaultValue;
  
        }

        /// <summary>
        /// defaultValue is the value actually written. The registry infers its kind and creates the
        /// key if it does not exist.
        /// </summary>
        public void SetValue<T>(string keyName, string valueName, T defaultValue)
        {
            ValueGuard.ThrowIfNull(keyName, nameof(keyName));
            ValueGuard.ThrowIfNull(valueName, nameof(valueName));
              
            Microsoft.Win32.Registry.SetValue(keyName, valueName, defaultValue);
        }
    }
}
