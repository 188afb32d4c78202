/*
 * Contract for turning a DisplayControlSettings domain model into the DisplayControlSettingsDto
 * returned by the API.
 */
using DesktopServer.Domain.Models;
using DesktopServer.WebAPI.Interface.Models;

namespace DesktopServer.WebAPI.Translators
{
    public interface IDisplayControlSettingsTranslator
    {
        DisplayControlSettingsDto TranslateDisplayControlSettingToDto(DisplayControlSettings displayControlSettings);
    }
}
