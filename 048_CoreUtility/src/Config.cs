using System;
using System.Collections.Concurrent;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Configuration;
using Core.Utility.Interfaces;
using NLog;

namespace Core.Utility
{
    /// <summary>
    /// Reads the settings of the running program's configuration file: keys without a section come from appSettings,
    /// other sections are name/value sections. Saved settings are written to that file's appSettings and read back
    /// from here, as the runtime may keep its first reading of the file (Mono does).
    /// </summary>
    public class Config : IConfig
    {
        private const string AppSettingsSection = "appSettings";
        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();
        private readonly ConcurrentDictionary<string, string> savedAppSettings = new ConcurrentDictionary<string, string>();

        public T SafeGetSetting<T>(string key, T defaultValue)
        {
            return SafeGetSetting(AppSettingsSection, key, defaultValue);
        }

        public T SafeGetSetting<T>(string section, string key, T defaultValue)
        {
            try
            {
                return GetSetting(section, key, defaultValue);
            }
            catch (Exception e)
            {
                Logger.Warn(e, $"Setting '{key}' of section '{section}' could not be read, '{defaultValue}' is used");
                return defaultValue;
            }
        }

        public T SafeGetSetting<T>(Enum key, T defaultValue)
        {
            return SafeGetSetting(key.ToString(), defaultValue);
        }

        public T GetSetting<T>(string section, string key, T defaultValue, out bool foundKey)
        {
            string value = null;
            if (section != AppSettingsSection || !savedAppSettings.TryGetValue(key, out value))
            {
                value = (GetSection(section) as NameValueCollection)?[key];
            }

            foundKey = value != null;
            if (!foundKey)
            {
                return defaultValue;
            }

            return (T)TypeDescriptor.GetConverter(typeof(T)).ConvertFromInvariantString(value);
        }

        public T GetSetting<T>(string key, T defaultValue)
        {
            return GetSetting(AppSettingsSection, key, defaultValue);
        }

        public T GetSetting<T>(string section, string key, T defaultValue)
        {
            return GetSetting(section, key, defaultValue, out _);
        }

        public T GetSetting<T>(Enum key, T defaultValue)
        {
            return GetSetting(key.ToString(), defaultValue);
        }

        public object GetSection(string section)
        {
            return ConfigurationManager.GetSection(section);
        }

        public void SaveAppSetting(string key, string value)
        {
            var fileMap = new ExeConfigurationFileMap { ExeConfigFilename = AppDomain.CurrentDomain.SetupInformation.ConfigurationFile };
            var configuration = ConfigurationManager.OpenMappedExeConfiguration(fileMap, ConfigurationUserLevel.None);
            var settings = configuration.AppSettings.Settings;
            if (settings[key] == null)
            {
                settings.Add(key, value);
            }
            else
            {
                settings[key].Value = value;
            }

            configuration.Save(ConfigurationSaveMode.Modified);
            ConfigurationManager.RefreshSection(AppSettingsSection);
            savedAppSettings[key] = value;
        }
    }
}
