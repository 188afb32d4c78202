/*
 * Copies the two power flags of display-control settings into a DTO and passes null straight
 * through, so WallTranslator gets a null DTO for a wall with no settings.
 */
using DesktopServer.Domain.Models;
using DesktopServer.WebAPI.Interface.Models;

namespace DesktopServer.WebAPI.Translators
{
    public class DisplayControlSettingsTranslator : IDisplayControlSettingsTranslator
    {
        public DisplayControlSettingsDto TranslateDisplayControlSettingToDto(DisplayControlSettings displayControlSettings)
        {
            // Null input gives null output instead of an exception.
            if (displayControlSettings == null) { return null; }
            return new DisplayControlSettingsDto
            {
                PowerOffAtShutdown = displayControlSettings.PowerOffAtShutdown,
                PowerOnAtStartup = displayControlSettings.PowerOnAtStartup
            };
        }
    }
}
