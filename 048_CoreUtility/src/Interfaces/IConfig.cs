/*
 * Reads typed settings by key, by section and key, or by an Enum key, and every read passes a
 * default value of the target type. One overload also reports through foundKey whether the key was
 * present. The interface can also return a whole section as an untyped object and save an app
 * setting as a string.
 */
using System;

namespace Core.Utility.Interfaces
{
    public interface IConfig
    {
        T SafeGetSetting<T>(string key, T defaultValue);
        T SafeGetSetting<T>(string section, string key, T defaultValue);
        /// <summary>
        /// Takes an enum member as the key, for example
        /// ProcessClosureProperties.ClosureTimeoutPeriod.
        /// </summary>
        T SafeGetSetting<T>(Enum key, T defaultValue);
        T GetSetting<T>(string section, string key, T defaultValue, out bool foundKey);
        T GetSetting<T>(string key, T defaultValue);
        T GetSetting<T>(string section, string key, T defaultValue);
        T GetSetting<T>(Enum key, T defaultValue);
        
        object GetSection(string section);
        void SaveAppSetting(string key, string value);
    }
}
