/*
 * Maps on-screen display settings between the view-side models and the wall server DTOs in both
 * directions: font, text and background position. Colours travel as four separate channels. They
 * are copied out of a WPF Color into a ColourDto and rebuilt with Color.FromArgb on the way back,
 * so alpha is kept both ways. The class holds no state.
 */
using System.Windows.Media;
using Client.ServiceReference.WebAPI.WallServer;
using Client.WallController.OSD.Model;
using Core.Language.Interface.Language;

namespace Client.WallController.OSD
{
    public class OsdTranslator : IOsdTranslator
    {
        
        /// <summary>
        /// Copies all six font fields; the model must be non-null.
        /// </summary>
        public OsdFontDto ConverterFontToDto(OsdFontModel osdFont)
        {
            return new OsdFontDto
            {
                FontName = osdFont.FontName,
                FontSize = osdFont.FontSize,
                IsUnderlined = osdFont.IsUnderlined,
                FontColour = new ColourDto
                {
                   A = osdFont.FontColour.A,
                   R = osdFont.FontColour.R,
                   G = osdFont.FontColour.G,
                   B = osdFont.FontColour.B 
                },
                IsItalic = osdFont.IsItalic,
                IsBold = osdFont.IsBold
            };
        }
        /// <summary>
        /// The model must be non-null; both fields are copied unchanged.
        /// </summary>
        public OsdTextDto ConvertTextToDto(OsdTextModel osdText)
        {
            return new OsdTextDto
            {
                OsdText = osdText.OsdText,
                IsTextWrappingEnabled = osdText.IsTextWrappingEnabled
            };
        }
        /// <summary>
        /// Alignment passes through as the same service enum. Transparency and background colour
        /// are sent independently of each other.
        /// </summary>
        public OsdBackgroundPositionDto ConvertPositionToDto(OsdPositionModel osdPosition)
        {
            return new OsdBackgroundPositionDto
            {
                LeftMargin = osdPosition.LeftMargin,
                RightMargin = osdPosition.RightMargin,
                BottomMargin = osdPosition.BottomMargin,
                TopMargin = osdPosition.TopMargin,
                Alignment = osdPosition.Alignment,
                BackgroundColour = new ColourDto
                {
                    A = osdPosition.BackgroundColour.A,
                    R = osdPosition.BackgroundColour.R,
                    G = osdPosition.BackgroundColour.G,
                    B = osdPosition.BackgroundColour.B
                },
                IsOsdScaled = osdPosition.IsOsdScaled,
                IsBackgroundTransparent = osdPosition.IsBackgroundTransparent
            };
        }
        /// <summary>
        /// The DTO and its BackgroundColour must be non-null. The object initializer runs after the
        /// constructor, so every default is overwritten, and each channel is cast to byte for
        /// Color.FromArgb.
        /// </summary>
        public OsdPositionModel ConvertBackgroundPositionFromDto(OsdBackgroundPositionDto backgroundPositionDto)
        {
            return new OsdPositionModel
            {
                Alignment = backgroundPositionDto.Alignment,
                LeftMargin = backgroundPositionDto.LeftMargin,
                RightMargin = backgroundPositionDto.RightMargin,
                TopMargin = backgroundPositionDto.TopMargin,
                BottomMargin = backgroundPositionDto.BottomMargin,
                BackgroundColour = Color.FromArgb((byte)backgroundPositionDto.BackgroundColour.A,
                    (byte)backgroundPositionDto.BackgroundColour.R, (byte)backgroundPositionDto.BackgroundColour.G,
                    (byte)backgroundPositionDto.BackgroundColour.B),
                IsBackgroundTransparent = backgroundPositionDto.IsBackgroundTransparent,
                IsOsdScaled = backgroundPositionDto.IsOsdScaled
            };
        }
        /// <summary>
        /// A null DTO yields null rather than a default model, so callers must handle null.
        /// </summary>
        public OsdTextModel ConvertTextSettingsFromDto(OsdTextDto textDto)
        {
            if (textDto == null)
                return null;
            return new OsdTextModel
            {
                IsTextWrappingEnabled = textDto.IsTextWrappingEnabled,
                OsdText = textDto.OsdText
            };
        }
        /// <summary>
        /// A null DTO yields null; otherwise FontColour must be set. The colour keeps the DTO's
        /// alpha, unlike the model's default, which is opaque.
        /// </summary>
        public OsdFontModel ConvertFontSettingFromDto(OsdFontDto fontDto)
        {
            if (fontDto == null)
                return null;
            return new OsdFontModel
            {
                FontName = fontDto.FontName,
                FontColour = Color.FromArgb((byte)fontDto.FontColour.A, (byte)fontDto.FontColour.R, (byte)fontDto.FontColour.G, (byte)fontDto.FontColour.B),
                FontSize = fontDto.FontSize,
                IsBold = fontDto.IsBold,
                IsItalic = fontDto.IsItalic,
                IsUnderlined = fontDto.IsUnderlined
            };
        }
    }
}
