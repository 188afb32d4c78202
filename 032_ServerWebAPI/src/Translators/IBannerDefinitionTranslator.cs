/*
 * Maps banner definitions both ways: domain objects built from a new-definition request or an edit
 * DTO, and read or edit DTOs built from a domain definition.
 */
using Server.Domain.Models.Asset;
using Server.WebAPI.Interface.Models.Asset;

namespace Server.WebAPI.Translators
{
    public interface IBannerDefinitionTranslator
    {
        IBannerDefinition CreateNewBannerDefinition(NewBannerDefinitionRequest request);

        IBannerDefinition CreateBannerDefinition(BannerDefinitionEditDto request);

        BannerDefinitionDto TranslateDefinitionDto(IBannerDefinition bannerDefinition);

        BannerDefinitionEditDto TranslateEditDefinitionDto(IBannerDefinition bannerDefinition);
    }
}
