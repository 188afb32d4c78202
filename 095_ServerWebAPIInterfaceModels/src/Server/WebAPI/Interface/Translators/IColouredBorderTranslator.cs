/*
 * Converts coloured-border settings in both directions between the domain IColouredBorderModel and
 * the ColourBorderDto used by the web interface.
 */
using Server.Domain.Models.ColouredBorders;
using Server.WebAPI.Interface.Models.Dto;

namespace Server.WebAPI.Interface.Translators
{
    public interface IColouredBorderTranslator
    {
        IColouredBorderModel FromDto(ColourBorderDto colourDto);

        ColourBorderDto ToDto(IColouredBorderModel colouredBorderModel);
    }
}
