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

        // The settings that the client reads, with the defaults that their callers fall back on.
        [UserScopedSetting, DefaultSettingValue("")]
        public string ApplicationLanguage { get => (string)this[nameof(ApplicationLanguage)]; set => this[nameof(ApplicationLanguage)] = value; }

        [UserScopedSetting, DefaultSettingValue("False")]
        public bool EnableLogging { get => (bool)this[nameof(EnableLogging)]; set => this[nameof(EnableLogging)] = value; }

        [UserScopedSetting, DefaultSettingValue("None")]
        public string DefaultWindowStyle { get => (string)this[nameof(DefaultWindowStyle)]; set => this[nameof(DefaultWindowStyle)] = value; }

        [UserScopedSetting, DefaultSettingValue("540")]
        public string DefaultWindowHeight { get => (string)this[nameof(DefaultWindowHeight)]; set => this[nameof(DefaultWindowHeight)] = value; }

        [UserScopedSetting, DefaultSettingValue("960")]
        public string DefaultWindowWidth { get => (string)this[nameof(DefaultWindowWidth)]; set => this[nameof(DefaultWindowWidth)] = value; }

        [UserScopedSetting, DefaultSettingValue("Automatic")]
        public string TargetResolution { get => (string)this[nameof(TargetResolution)]; set => this[nameof(TargetResolution)] = value; }

        [UserScopedSetting, DefaultSettingValue("20")]
        public int CaptureQuality { get => (int)this[nameof(CaptureQuality)]; set => this[nameof(CaptureQuality)] = value; }

        [UserScopedSetting, DefaultSettingValue("1")]
        public int CaptureSpeed { get => (int)this[nameof(CaptureSpeed)]; set => this[nameof(CaptureSpeed)] = value; }

        [UserScopedSetting, DefaultSettingValue("<ServerConnectionModel />")]
        public string AddressCache { get => (string)this[nameof(AddressCache)]; set => this[nameof(AddressCache)] = value; }

        [UserScopedSetting, DefaultSettingValue("")]
        public string LastOpenWallManagementServer { get => (string)this[nameof(LastOpenWallManagementServer)]; set => this[nameof(LastOpenWallManagementServer)] = value; }

        [UserScopedSetting, DefaultSettingValue("")]
        public string LocalLayoutDirectoryHistory { get => (string)this[nameof(LocalLayoutDirectoryHistory)]; set => this[nameof(LocalLayoutDirectoryHistory)] = value; }

        [UserScopedSetting, DefaultSettingValue("0")]
        public int LocalLayoutDirectorySelectedIndex { get => (int)this[nameof(LocalLayoutDirectorySelectedIndex)]; set => this[nameof(LocalLayoutDirectorySelectedIndex)] = value; }

        [UserScopedSetting, DefaultSettingValue("False")]
        public bool IsServerLayoutToggleState { get => (bool)this[nameof(IsServerLayoutToggleState)]; set => this[nameof(IsServerLayoutToggleState)] = value; }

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
