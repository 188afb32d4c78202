/*
 * Extends IUserSettings with Upgrade, SaveAndReload, and a UserSettingsUpdated event.
 */
using System;

namespace Core.Utility.Interfaces
{
    public interface IUpgradableUserSettings : IUserSettings
    {
        event Action UserSettingsUpdated;
        void Upgrade();
        void SaveAndReload();
    }
}
