/*
 * Maps the two wall-server banner-definition DTO shapes onto the same client BannerDefinition
 * model, copying name, identifier and lifetime; both methods pass the DTO to
 * ValueGuard.ThrowIfNull before reading it.
 */
using Core.Utility;
using Client.Domain.Asset;
using Client.ServiceReference.WebAPI.WallServer;

namespace Client.ServiceReference.Translators
{
    public class BannerDefinitionTranslator : IBannerDefinitionTranslator
    {
        public BannerDefinition TranslateAddBannerDefinition(BannerDefinitionAddedDto dto)
        {
            ValueGuard.ThrowIfNull(dto, nameof(dto));

            // The added-event DTO nests the definition in AddedBannerDefinition, so every field is
            // read one level deeper, and BannerDefinitionId is stored as BannerId.
            return new BannerDefinition
            {
                Name = dto.AddedBannerDefinition.Name,
                BannerId = dto.AddedBannerDefinition.BannerDefinitionId,
                Lifetime = dto.AddedBannerDefinition.Lifetime
            };
        }

        public IBannerDefinition TranslateBannerDefinition(BannerDefinitionDto dto)
        {
            ValueGuard.ThrowIfNull(dto, nameof(dto));
            return new BannerDefinition
            {
                Name = dto.Name,
                BannerId = dto.BannerDefinitionId,
                Lifetime = dto.Lifetime
            };
        }
    }
}
