/*
 * Declares two-way conversion between the OSD font, text and position models and their DTOs; the
 * position model maps to and from OsdBackgroundPositionDto.
 */
using Client.ServiceReference.WebAPI.WallServer;
using Client.WallController.OSD.Model;

namespace Client.WallController.OSD
{
    public interface IOsdTranslator
    {
        OsdFontDto ConverterFontToDto(OsdFontModel osdFont);
        OsdTextDto ConvertTextToDto(OsdTextModel osdText);
        OsdBackgroundPositionDto ConvertPositionToDto(OsdPositionModel osdPosition);
        OsdPositionModel ConvertBackgroundPositionFromDto(OsdBackgroundPositionDto backgroundPositionDto);
        OsdTextModel ConvertTextSettingsFromDto(OsdTextDto textDto);
        OsdFontModel ConvertFontSettingFromDto(OsdFontDto fontDto);
    }
}
