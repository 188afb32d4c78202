/*
 * Translates on-screen display settings between the web API request and DTO shapes and the domain
 * OSD model. Whole-OSD conversions first check that a text-based OSD carries both font and text
 * settings, throwing OnScreenDisplayException before anything is built. They then hand each part
 * to the per-part converters. The font and text converters pass null through, so non-text OSDs can
 * lack them, while the background converter reads its argument without a null check. Colours are
 * split into or rebuilt from ARGB components, and alignment enums are cast by numeric value.
 */
using System;
using System.Drawing;

using Core.Utility.Exceptions;

using Server.Domain.Models.Osd;
using Server.WebAPI.Interface.Models.Osd;
using Server.WebAPI.Interface.Models.Requests;

namespace Server.WebAPI.Interface.Translators
{
    public class OsdTranslator : IOsdTranslator
    {
        /// <summary>
        /// A request with IsTextBasedOsd false skips the check, so an absent font or text becomes a
        /// null setting in the model.
        /// </summary>
        public IOsdModel TranslatorModelFromUpdateOsdRequest(UpdateOsdRequest updateOsdRequest)
        {
            if (updateOsdRequest.IsTextBasedOsd)
            {
                if (updateOsdRequest.FontDto == null || updateOsdRequest.TextDto == null)
                {
                    throw new OnScreenDisplayException("Failed to translate OSD. Text based OSD missing text information or Font settings.");
                }
            }

            return new OsdModel()
            {
                OsdId = updateOsdRequest.OsdId,
                BackgroundPositionSettings = ConvertBackgroundPositionFromDto(updateOsdRequest.BackgroundPositionDto),
                FontSettings = ConvertFontSettingFromDto(updateOsdRequest.FontDto),
                TextSettings = ConvertTextSettingsFromDto(updateOsdRequest.TextDto)
            };
        }

        /// <summary>
        /// Reads backgroundPositionDto and its colour without a null check, so both must be
        /// supplied. The Alignment cast keeps the number, so a DTO value of 3 becomes domain value
        /// 3 whether or not a member has it.
        /// </summary>
        public OsdBackgroundPosition ConvertBackgroundPositionFromDto(OsdBackgroundPositionDto backgroundPositionDto)
        {
            return new OsdBackgroundPosition()
                   {
                       Alignment = (Domain.Enums.AlignmentArea)backgroundPositionDto.Alignment,
                       LeftMargin = backgroundPositionDto.LeftMargin,
                       RightMargin = backgroundPositionDto.RightMargin,
                       TopMargin = backgroundPositionDto.TopMargin,
                       BottomMargin = backgroundPositionDto.BottomMargin,
                       BackgroundColour = Color.FromArgb(
                           backgroundPositionDto.BackgroundColour.A,
                           backgroundPositionDto.BackgroundColour.R,
                           backgroundPositionDto.BackgroundColour.G,
                           backgroundPositionDto.BackgroundColour.B),
                       IsBackgroundTransparent = backgroundPositionDto.IsBackgroundTransparent,
                       IsOsdScaled = backgroundPositionDto.IsOsdScaled,
                   };
        }

        /// <summary>
        /// Returns null for null input so an OSD without text settings can still be represented;
        /// the DTO's OsdText becomes Text.
        /// </summary>
        public OsdText ConvertTextSettingsFromDto(OsdTextDto textDto)
        {
            if (textDto == null)
            {
                return null;
            }

            return new OsdText()
                   {
                       IsTextWrappingEnabled = textDto.IsTextWrappingEnabled, Text = textDto.OsdText,
                   };
        }

        /// <summary>
        /// A null font passes through as null, as with text, but a present font must have a colour,
        /// because its components are read directly.
        /// </summary>
        public OsdFont ConvertFontSettingFromDto(OsdFontDto fontDto)
        {
            if (fontDto == null)
            {
                return null;
            }

            return new OsdFont()
                   {
                       FontName = fontDto.FontName,
                       FontColour = Color.FromArgb(
                           fontDto.FontColour.A,
                           fontDto.FontColour.R,
                           fontDto.FontColour.G,
                           fontDto.FontColour.B),
                       FontSize = fontDto.FontSize,
                       IsBold = fontDto.IsBold,
                       IsItalic = fontDto.IsItalic,
                       IsUnderlined = fontDto.IsUnderlined
                   };
        }

        /// <summary>
        /// Builds a starter DTO for a new text-based OSD with a freshly generated id. Its text,
        /// font and background come from converting default-constructed domain objects, so they
        /// carry whatever defaults those classes set. The text-based rule is met because neither
        /// the text nor the font part is null.
        /// </summary>
        public OsdModelDto CreateNewOsdModelDto()
        {
            return new OsdModelDto
                   {
                       OsdId = Guid.NewGuid(),
                       IsTextBasedOsd = true,
                       TextDto = ConvertTextSettingsToDto(new OsdText()),
                       FontDto = ConvertFontSettingToDto(new OsdFont()),
                       BackgroundPositionDto = ConvertBackgroundPositionToDto(new OsdBackgroundPosition())
                   };
        }

        /// <summary>
        /// Runs the same guard as the request translation before any conversion, so no partial DTO
        /// is produced; IsTextBasedOsd is copied to the DTO.
        /// </summary>
        public OsdModelDto TranslatorModelToOsdModelDto(IOsdModel osdModel)
        {
            if (osdModel.IsTextBasedOsd)
            {
                if (osdModel.FontSettings == null || osdModel.TextSettings == null)
                {
                    throw new OnScreenDisplayException("Failed to translate OSD. Text based OSD missing text information or Font settings.");
                }
            }

            return new OsdModelDto()
            {
                OsdId = osdModel.OsdId,
                IsTextBasedOsd = osdModel.IsTextBasedOsd,
                BackgroundPositionDto = ConvertBackgroundPositionToDto(osdModel.BackgroundPositionSettings),
                FontDto = ConvertFontSettingToDto(osdModel.FontSettings),
                TextDto = ConvertTextSettingsToDto(osdModel.TextSettings)
            };
        }

        /// <summary>
        /// The domain alignment is cast to the API enum by number, and the colour is split into its
        /// ARGB bytes. The settings must not be null, because they are read directly.
        /// </summary>
        public OsdBackgroundPositionDto ConvertBackgroundPositionToDto(OsdBackgroundPosition backgroundPositionSettings)
        {
            return new OsdBackgroundPositionDto()
                   {
                       Alignment = (Models.Enums.AlignmentArea)backgroundPositionSettings.Alignment,
                       LeftMargin = backgroundPositionSettings.LeftMargin,
                       RightMargin = backgroundPositionSettings.RightMargin,
                       TopMargin = backgroundPositionSettings.TopMargin,
                       BottomMargin = backgroundPositionSettings.BottomMargin,
                       BackgroundColour = new ColourDto()
                                          {
                                              A = backgroundPositionSettings.BackgroundColour.A,
                                              R = backgroundPositionSettings.BackgroundColour.R,
                                              G = backgroundPositionSettings.BackgroundColour.G,
                                              B = backgroundPositionSettings.BackgroundColour.B
                                          },
                       IsBackgroundTransparent = backgroundPositionSettings.IsBackgroundTransparent,
                       IsOsdScaled = backgroundPositionSettings.IsOsdScaled,
                   };
        }

        /// <summary>
        /// Null in gives null out, matching ConvertTextSettingsFromDto, so a round trip keeps
        /// absent text absent; Text is renamed OsdText in the DTO.
        /// </summary>
        public OsdTextDto ConvertTextSettingsToDto(OsdText textSetting)
        {
            if (textSetting == null)
            {
                return null;
            }

            return new OsdTextDto()
            {
                IsTextWrappingEnabled = textSetting.IsTextWrappingEnabled,
                OsdText = textSetting.Text
            };
        }

        /// <summary>
        /// Returns null for null settings; otherwise copies every font field and splits FontColour
        /// into A, R, G and B, the inverse of ConvertFontSettingFromDto.
        /// </summary>
        public OsdFontDto ConvertFontSettingToDto(OsdFont fontSettings)
        {
            if (fontSettings == null)
            {
                return null;
            }

            return new OsdFontDto()
                   {
                       FontName = fontSettings.FontName,
                       FontColour = new ColourDto()
                                    {
                                        A = fontSettings.FontColour.A,
                                        R = fontSettings.FontColour.R,
                                        G = fontSettings.FontColour.G,
                                        B = fontSettings.FontColour.B,
                                    },
                       FontSize = fontSettings.FontSize,
                       IsBold = fontSettings.IsBold,
                       IsItalic = fontSettings.IsItalic,
                       IsUnderlined = fontSettings.IsUnderlined
                   };
        }
    }
}
