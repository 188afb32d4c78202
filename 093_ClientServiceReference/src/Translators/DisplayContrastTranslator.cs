/*
 * Maps a display-control contrast DTO to the client DisplayContrast model, renaming Contrast to
 * CurrentContrast and IsDisplayContrastSupported to IsSupported.
 */
using Client.Domain.Models;
using Client.ServiceReference.WebAPI.DesktopServer;

namespace Client.ServiceReference.Translators
{
    public class DisplayContrastTranslator : IDisplayContrastTranslator
    {
        public DisplayContrast TranslateFromDto(DisplayControlContrastDto dto) => 
            new DisplayContrast() { WallId = dto.WallId, CurrentContrast = dto.Contrast, IsSupported = dto.IsDisplayContrastSupported };
    }
}
