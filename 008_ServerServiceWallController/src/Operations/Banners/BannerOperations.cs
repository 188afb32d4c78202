/*
 * Builds the list of banner region DTOs by passing each region in the repository through the DTO
 * translator, in the repository's order; an empty repository gives an empty list.
 */
using Server.Service.WallController.Asset;
using Server.Service.WallController.Interface.Asset;
using Server.WebAPI.Interface.Models.Asset;
using System.Collections.Generic;

namespace Server.Service.WallController.Operations.Banners
{
    public class BannerOperations : IBannerOperations
    {
        private readonly IBannerDtoTranslator dtoTranslator;
        private readonly IBannerRegionRepository bannerRegionRepository;

        public BannerOperations(IBannerDtoTranslator dtoTranslator, IBannerRegionRepository bannerRegionRepository)
        {
            this.dtoTranslator = dtoTranslator;
            this.bannerRegionRepository = bannerRegionRepository;
        }

        public List<BannerRegionDto> GetBannerRegions()
        {
            // A new list is created on each call, so callers can change it without altering the
            // repository's collection.
            var regionDtoList = new List<BannerRegionDto>();

            foreach (var region in this.bannerRegionRepository.BannerRegions)
            {
                regionDtoList.Add(this.dtoTranslator.CreateBannerRegionDto(region));
            }

            return regionDtoList;
        }
    }
}
