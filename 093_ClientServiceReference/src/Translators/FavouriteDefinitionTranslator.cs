/*
 * Maps wall-server favourite-definition DTOs into the client FavouriteDefinition model, copying
 * only Name and Id. Both the plain DTO and the added-event DTO are accepted, and a null argument
 * throws through ValueGuard.
 */
using Core.Utility;
using Client.Domain.Asset;
using Client.ServiceReference.WebAPI.WallServer;
using Server.WebAPI.Interface.Models.SignalR;

namespace Client.ServiceReference.Translators
{
    public class FavouriteDefinitionTranslator : IFavouriteDefinitionTranslator
    {
        public IFavouriteDefinition TranslateFavouriteDefinition(FavouriteDefinitionDto dto)
        {
            ValueGuard.ThrowIfNull(dto, nameof(dto));
            return new FavouriteDefinition
            {
                Name = dto.Name,
                Id = dto.Id
            };
        }

        public FavouriteDefinition TranslateAddFavouriteDefinition(FavouriteDefinitionAddedDto dto)
        {
            ValueGuard.ThrowIfNull(dto, nameof(dto));

            // The added-event form carries the definition in AddedFavouriteDefinitionDto, so its
            // fields are read from there.
            return new FavouriteDefinition
            {
                Name = dto.AddedFavouriteDefinitionDto.Name,
                Id = dto.AddedFavouriteDefinitionDto.Id
            };
        }
    }
}
