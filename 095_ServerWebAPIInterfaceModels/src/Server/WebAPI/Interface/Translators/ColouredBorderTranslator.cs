/*
 * Converts coloured-border settings between the web API DTO and the domain model, in both
 * directions, copying every field one to one. Colours travel as separate A, R, G and B components.
 * The flash speed is cast between two distinct enum types by numeric value, so the two enums must
 * keep the same underlying numbers.
 */
using System.Drawing;

using Core.Utility;

using Server.Domain.Models.ColouredBorders;
using Server.WebAPI.Interface.Models.Dto;

namespace Server.WebAPI.Interface.Translators
{
    public class ColouredBorderTranslator : IColouredBorderTranslator
    {
        /// <summary>
        /// No null checks are made, so the DTO and both of its colour objects must be present. If
        /// the DTO allows colour components outside 0 to 255, Color.FromArgb rejects them with
        /// ArgumentException. The FlashSpeed cast does no range check: a DTO value of 7 becomes
        /// domain value 7 even if no member has that value.
        /// </summary>
        public IColouredBorderModel FromDto(ColourBorderDto colourDto)
        {
            var colouredBorderModel = new ColouredBorderModel
            {
                BorderColour = Color.FromArgb(colourDto.BorderColour.A, colourDto.BorderColour.R, colourDto.BorderColour.G, colourDto.BorderColour.B),
                BorderAltColour = Color.FromArgb(colourDto.BorderAltColour.A, colourDto.BorderAltColour.R, colourDto.BorderAltColour.G, colourDto.BorderAltColour.B),
                BottomBorderWidth = colourDto.BottomBorderWidth,
                LeftBorderWidth = colourDto.LeftBorderWidth,
                TopBorderWidth = colourDto.TopBorderWidth,
                RightBorderWidth = colourDto.RightBorderWidth,
                UseEasing = colourDto.UseEasing,
                DimensionLinked = colourDto.DimensionLinked,
                FlashSpeed = (Domain.Enums.BorderFlashSpeed)colourDto.FlashSpeed,
                UseCarouselDefaultColours = colourDto.UseCarouselDefaultColours,
                ScaleWithSourceSize = colourDto.ScaleWithSourceSize,
            };

            return colouredBorderModel;
        }

        /// <summary>
        /// Each Color is split back into its ARGB bytes. A known colour such as Color.Red loses its
        /// name, so after a round trip through FromDto it no longer compares equal to Color.Red,
        /// even though its components match.
        /// </summary>
        public ColourBorderDto ToDto(IColouredBorderModel colouredBorderModel)
        {
            var dto = new ColourBorderDto
            {
                BorderColour = new Models.Osd.ColourDto
                {
                    A = colouredBorderModel.BorderColour.A,
                    R = colouredBorderModel.BorderColour.R,
                    G = colouredBorderModel.BorderColour.G,
                    B = colouredBorderModel.BorderColour.B,
                },

                BorderAltColour = new Models.Osd.ColourDto
                {
                    A = colouredBorderModel.BorderAltColour.A,
                    R = colouredBorderModel.BorderAltColour.R,
                    G = colouredBorderModel.BorderAltColour.G,
                    B = colouredBorderModel.BorderAltColour.B,
                },

                BottomBorderWidth = colouredBorderModel.BottomBorderWidth,
                LeftBorderWidth = colouredBorderModel.LeftBorderWidth,
                TopBorderWidth = colouredBorderModel.TopBorderWidth,
                RightBorderWidth = colouredBorderModel.RightBorderWidth,
                UseEasing = colouredBorderModel.UseEasing,
                DimensionLinked = colouredBorderModel.DimensionLinked,
                FlashSpeed = (Models.Enums.BorderFlashSpeed)colouredBorderModel.FlashSpeed,
                UseCarouselDefaultColours = colouredBorderModel.UseCarouselDefaultColours,
                ScaleWithSourceSize = colouredBorderModel.ScaleWithSourceSize,
            };

            return dto;
        }
    }
}
