/*
 * Maps favourite definition DTOs to domain favourites, returning the interface for a plain DTO and
 * the concrete class for an added one.
 */
using Client.Domain.Asset;
using Client.ServiceReference.WebAPI.WallServer;
using Server.WebAPI.Interface.Models.SignalR;

namespace Client.ServiceReference.Translators
{
    public interface IFavouriteDefinitionTranslator
    {
        IFavouriteDefinition TranslateFavouriteDefinition(FavouriteDefinitionDto dto);
        FavouriteDefinition TranslateAddFavouriteDefinition(FavouriteDefinitionAddedDto dto);
    }
}
