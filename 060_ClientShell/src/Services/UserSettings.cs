using System;
using System.Configuration;
using Core.Utility.Interfaces;

namespace Client.Shell.Services
{
    /// <summary>
    /// Reads and writes the user-scoped settings of the client by key.
    /// </summary>
    public class UserSettings : ApplicationSettingsBase, IUpgradableUserSettings
    {
        public event Action UserSettingsUpdated;

        public TValue Get<TValue>(string key)
        {
            return (TValue)Convert.ChangeType(this[key], typeof(TValue));
        }

        public void Set<TValue>(string key, TValue value)
        {
            this[key] = value;
            Save();
            UserSettingsUpdated?.Invoke();
        }

        public void SaveAndReload()
        {
            Save();
            Reload();
        }
    }
}
