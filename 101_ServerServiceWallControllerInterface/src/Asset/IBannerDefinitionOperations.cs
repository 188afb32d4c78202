using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Server.Domain.Models.Asset;
using Server.WebAPI.Interface.Models.Asset;

namespace Server.Service.WallController.Interface.Asset
{
    /// <summary>
    /// Banner definition operations
    /// </summary>
    public interface IBannerDefinitionOperations
    {
        Task AddBannerDefinitionAsync(IBannerDefinition bannerDefinition);

        Task DeleteBannerDefinitionAsync(Guid bannerDefinitionId);

        Task UpdateBannerDefinitionAsync(IBannerDefinition bannerDefinition);

        List<IBannerDefinition> GetBannerDefinition();

        /// <summary>
        /// Gets the settings that a banner definition can take.
        /// </summary>
        BannerAvailableSettingsDto GetAvailableSettings();

        FontInformation GenerateFontInformation(string fontName);
    }
}
