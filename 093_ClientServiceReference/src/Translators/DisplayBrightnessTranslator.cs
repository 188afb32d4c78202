/*
 * Maps a display-control brightness DTO to the client DisplayBrightness model, renaming Brightness
 * to CurrentBrightness and IsDisplayBrightnessSupported to IsSupported.
 */
using Client.Domain.Models;
using Client.ServiceReference.WebAPI.DesktopServer;

namespace Client.ServiceReference.Translators
{
    public class DisplayBrightnessTranslator : IDisplayBrightnessTranslator
    {
        public DisplayBrightness TranslateFromDto(DisplayControlBrightnessDto dto) => 
            new DisplayBrightness() { WallId = dto.WallId, CurrentBrightness = dto.Brightness, IsSupported = dto.IsDisplayBrightnessSupported };
    }
}
