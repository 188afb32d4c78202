/*
 * One-way mapping from a domain favourite definition to its API DTO.
 */
using Server.Domain.Models.Asset;
using Server.WebAPI.Interface.Models.Asset;

namespace Server.WebAPI.Translators
{
    public interface IFavouriteDefinitionTranslator
    {
        FavouriteDefinitionDto TranslateDefinitionDto(IFavouriteDefinition definition);
    }
}
