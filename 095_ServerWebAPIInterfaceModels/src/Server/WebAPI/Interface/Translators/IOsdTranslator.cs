/*
 * Translates on-screen display settings between web DTOs and domain types in both directions.
 * Methods for the whole model sit beside per-part pairs for background position, text and font. An
 * implementation can combine the per-part pairs when it converts a full model.
 */
using Server.Domain.Models.Osd;
using Server.WebAPI.Interface.Models.Osd;
using Server.WebAPI.Interface.Models.Requests;

namespace Server.WebAPI.Interface.Translators
{
    public interface IOsdTranslator
    {
        /// <summary>
        /// The inbound whole-model path starts from an UpdateOsdRequest, not an OsdModelDto, so it
        /// is not the exact inverse of TranslatorModelToOsdModelDto.
        /// </summary>
        IOsdModel TranslatorModelFromUpdateOsdRequest(UpdateOsdRequest updateOsdRequest);
        OsdBackgroundPosition ConvertBackgroundPositionFromDto(OsdBackgroundPositionDto backgroundPositionDto);
        OsdText ConvertTextSettingsFromDto(OsdTextDto textDto);
        OsdFont ConvertFontSettingFromDto(OsdFontDto fontDto);
        OsdModelDto CreateNewOsdModelDto();
        OsdModelDto TranslatorModelToOsdModelDto(IOsdModel osdModel);
        OsdBackgroundPositionDto ConvertBackgroundPositionToDto(OsdBackgroundPosition backgroundPositionSettings);
        OsdTextDto ConvertTextSettingsToDto(OsdText textSetting);
        OsdFontDto ConvertFontSettingToDto(OsdFont fontSettings);
    }
}
