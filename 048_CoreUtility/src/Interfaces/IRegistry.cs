/*
 * Reads and writes a typed registry value identified by key name and value name; the read call
 * takes a default value.
 */
using Microsoft.Win32;

namespace Core.Utility.Interfaces
{
    public interface IRegistry
    {
        T GetValue<T>(string keyName, string valueName, T defaultValue);
        void SetValue<T>(string keyName, string valueName, T defaultValue);
    }
}
