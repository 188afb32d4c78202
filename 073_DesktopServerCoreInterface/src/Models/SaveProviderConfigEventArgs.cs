/*
 * Event arguments carrying the SettingTabType for ProviderConfigSaved notifications.
 */
using System;
using DesktopServer.Core.Interface.Enums;

namespace DesktopServer.Core.Interface.Models
{
    public class SaveProviderConfigEventArgs : EventArgs
    {
        public SettingTabType TabType { get; set; }
    }
}
