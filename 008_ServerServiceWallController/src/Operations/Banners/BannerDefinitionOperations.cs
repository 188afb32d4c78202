namespace Server.Service.WallController.Operations.Banners
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading.Tasks;
    using Data.Services.Assets;
    using Domain.Enums;
    using Domain.Models.Asset;
    using WebAPI.Interface.Models.Asset;
    using Interface.Asset;
    using Server.Domain.Consts;
    using Shared.Sources.Interfaces;
    using ServiceReference;
    using global::Core.Utility.Exceptions;
    using global::Core.Utility;

    /// <summary>
    /// Banner definition operations implementation
    /// </summary>
    public class BannerDefinitionOperations : IBannerDefinitionOperations
    {
        private readonly IAssetDataService assetDataService;
        private readonly IBannerDefinitionRepository bannerDefinitionRepository;
        private readonly ICloseBannerOperations closeBannerOperations;
        private readonly IDesktopServerClient desktopServerClient;
        private readonly IFontInformationRepository fontInformationRepository;

        /// <summary>
        /// An instance of the <see cref="BannerDefinitionOperations"/> class.
        /// </summary>
        /// <param name="assetDataService">The asset data service.</param>
        /// <param name="bannerDefinitionRepository">The banner definition repository.</param>
        /// <param name="closeBannerOperations">The close banner operation.</param>
        /// <param name="desktopServerClient">The desktop server client.</param>
        /// <param name="fontInformationRepository">The font information repository.</param>
        public BannerDefinitionOperations(IAssetDataService assetDataService, IBannerDefinitionRepository bannerDefinitionRepository, ICloseBannerOperations closeBannerOperations, IDesktopServerClient desktopServerClient, IFontInformationRepository fontInformationRepository)
        {
            this.assetDataService = assetDataService;
            this.bannerDefinitionRepository = bannerDefinitionRepository;
            this.closeBannerOperations = closeBannerOperations;
            this.desktopServerClient = desktopServerClient;
            this.fontInformationRepository = fontInformationRepository;
        }

        /// <summary>
        /// Adds <see cref="BannerDefinition"/> to the in-memory model and to the asset store.
        /// </summary>
        /// <param name="bannerDefinition">The banner definition.</param>
        /// <returns>A task that represents the function.</returns>
        public async Task AddBannerDefinitionAsync(IBannerDefinition bannerDefinition)
        {
            this.ThrowExceptionIfBannerIsDuplicate(bannerDefinition);

            if (bannerDefinition.Lifetime == SourceDefinitionLifetime.Persistent)
            {
                await this.assetDataService.SaveBannerDefinitionAsync(bannerDefinition);
            }

            await this.bannerDefinitionRepository.AddBannerDefinitionAsync(bannerDefinition);

            if (bannerDefinition.MediaLocation == MediaLocation.GlobalShared)
            {
                await this.desktopServerClient.ProcessAddedGlobalBannerDefinitionAsync(bannerDefinition.Id);
            }
        }

        /// <summary>
        /// Deletes <see cref="BannerDefinition"/> from the in-memory model and from the asset store.
        /// </summary>
        /// <param name="bannerDefinitionId">The banner to delete.</param>
        /// <returns>A task that represents the function.</returns>
        public async Task DeleteBannerDefinitionAsync(Guid bannerDefinitionId)
        {
            var definition = this.bannerDefinitionRepository.GetBannerDefinition(bannerDefinitionId);

            if (definition.Lifetime == SourceDefinitionLifetime.Persistent)
            {
                await this.assetDataService.DeleteBannerDefinitionAsync(definition);
                await this.closeBannerOperations.CloseBannerRegionContainingDefinition(bannerDefinitionId);
            }

            await this.bannerDefinitionRepository.DeleteBannerDefinitionAsync(bannerDefinitionId);

            if (definition.MediaLocation == MediaLocation.GlobalShared)
            {
                await this.desktopServerClient.ProcessDeletedGlobalBannerDefinitionAsync(definition.BannerDefinitionId);
            }
        }

        /// <summary>
        /// Updates <see cref="BannerDefinition"/> in the in-memory model and in the asset store.
        /// </summary>
        /// <param name="bannerDefinition">The banner to update.</param>
        /// <returns>A task that represents the function.</returns>
        public async Task UpdateBannerDefinitionAsync(IBannerDefinition bannerDefinition)
        {
            var currentDefinition = await this.assetDataService.GetBannerDefinitionsByDefinitionIdAsync(bannerDefinition.BannerDefinitionId);

            if (currentDefinition != null)
            {
                bannerDefinition.Id = currentDefinition.Id;
            }

            if (bannerDefinition.Lifetime == SourceDefinitionLifetime.Persistent)
            {
                await this.assetDataService.SaveBannerDefinitionAsync(bannerDefinition);
            }

            try
            {
                await this.bannerDefinitionRepository.UpdateBannerDefinitionAsync(bannerDefinition);
            }
            catch (BannerFontOutOfRangeException e)
            {
                foreach (var regionId in e.RegionsToClose)
                {
                    await this.closeBannerOperations.CloseBannerAsync(regionId, triggerCallBack: true);
                }

                throw;
            }

            if (bannerDefinition.MediaLocation == MediaLocation.GlobalShared)
            {
                await this.desktopServerClient.ProcessUpdatedGlobalBannerDefinitionAsync(bannerDefinition.Id);
            }
        }

        /// <summary>
        /// Gets the collection of banner definitions held within the banner definition repository.
        /// </summary>
        /// <returns>A collection of banner definitions.</returns>
        public List<IBannerDefinition> GetBannerDefinition()
        {
            return this.bannerDefinitionRepository.BannerDefinitions.ToList();
        }

        /// <summary>
        /// <inheritdoc cref="IBannerDefinitionOperations.GetAvailableSettings"/>
        /// </summary>
        /// <returns>The banner available settings.</returns>
        public BannerAvailableSettingsDto GetAvailableSettings()
        {
            var fontInformationDtos = this.fontInformationRepository.FontInformations
                .Select(information => new FontInformationDto 
                { 
                    FontName = information.FontName,
                    ScalarPtToPx = information.FontScalingFactor
                })
                .ToList();

            return new BannerAvailableSettingsDto
            {
                FontInformationDtos = fontInformationDtos,
                Dpi = BannerConstants.Dpi
            };
        }

        /// <inheritdoc/>
        public FontInformation GenerateFontInformation(string fontName)
        {
            // Try to find desired font information
            var fontInformation = this.fontInformationRepository.GetFontInformation(fontName);
            if (fontInformation != null)
            {
                return fontInformation;
            }

            // As a second option try to find Consolas font information
            fontInformation = this.fontInformationRepository.GetFontInformation("Consolas");
            if (fontInformation != null)
            {
                return fontInformation;
            }

            // As a third option return any available font information
            return this.fontInformationRepository.FontInformations.First();
        }

        private void ThrowExceptionIfBannerIsDuplicate(IBannerDefinition definition)
        {
            if (this.bannerDefinitionRepository.BannerDefinitions.Any(x => x.BannerName == definition.BannerName))
            {
                throw new BannersException("100057");
            }
        }
    }
}
