using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Client.Cli.WebAPI.DesktopServer;
using Client.Cli.WebAPI.WallServer;

namespace Client.Cli.Infrastructure
{
    public interface IServiceExecutionWrapper
    {
        Task SourcesDefinitionsAddAsync(AddNewSourceDefinitionRequest newSource);
        Task CloseAllWindowsAsync();
        Task CloseWindowAsync(string windowHandle);
        Task<List<SourceDefinitionDto>> GetSourcesDefinitionsAsync();
        Task<SourceDefinitionDto> GetSourcesDefinitionByIdAsync(Guid sourceDefinitionId);
        Task DeleteSourcesDefinitionAsync(Guid sourceDefinitionId);
        Task DeleteLayoutAsync(Guid layoutId);
        Task<List<LayoutInformationDto>> GetLayoutsAsync();
        Task<List<WallDto>> GetWallsAsync();
        Task<DisplayControlPowerLevelDto> GetPowerLevelAsync(Guid wallId);
        Task<DisplayControlPowerStateDto> GetPowerStateAsync(Guid wallId);
        Task SetPowerStateAsync(Guid wallId, SetWallPowerStateRequest request);
        Task SetPowerLevelAsync(Guid wallId, SetWallPowerLevelRequest request);
        Task<List<ProviderDto>> GetProvidersAsync();
        Task<List<DisplayRegionDto>> GetWindowsAsync();
        Task<DesktopServerInformationDto> GetServerInformationAsync();
        Task OpenLayoutByFilepathAsync(string layoutFilePath);
        Task OpenLayoutAsync(Guid layoutId);
        Task<LayoutInformationDto> GetOpenLayoutInfoAsync();
        Task<DisplayRegionDto> OpenWindowAsync(OpenWindowRequestV2 windowRequest);
        Task UpdateWindowPropertiesAsync(string windowHandle, UpdateWindowPropertiesRequest updateRequest);
        Task SwitchSourceAsync(NewRegionSourcesRequestV2 request);
        Task MoveWindowAsync(string windowHandle, ChangeWindowPositionRequest request);
        Task SetZIndexAsync(string windowHandle, ChangeWindowZOrderRequest request);
        Task SetAudioStateAsync(string windowHandle, ChangeAudioStateRequest request);
        Task SetSourceInstantsPropertyAsync(SourcePropertyDto request);
        Task<SourcePropertiesDto> GetSourceInstantsPropertyAsync(Guid displayRegionId);
        Task CreateCropSourceAsync(AddNewCropSourceDefinitionRequest request);
        Task SaveLayoutAsync(string layoutName);
        Task StopWallAsync(Guid wallId);
        Task StartWallAsync(Guid wallId);
        Task SetScheduleTaskAsync(ScheduleTaskRequest request);
        Task OnScreenDisplayUpdateAsync(Guid displayRegionId, UpdateOsdRequest updateOsdRequest);
        Task<OsdAvailableSettingsDto> GetOsdAvailableSettingsLists();
        Task<OsdModelDto> GetRegionsOnScreenDisplayAsync(Guid displayRegionId);
        Task<OsdModelDto> GetDefaultOsdModel();
        Task RemoveOnScreenDisplayAsync(Guid displayRegionId);
        Task SeekSource(Guid sourceInstanceId, SeekSourceRequest seekRequest);
        Task RemoveColouredBorderAsync(Guid displayRegionId);
        Task<ColourBorderDto> GetColouredBorderAsync(Guid displayRegionId);
        Task<ColourBorderDto> GetDefaultColouredBorderAsync(Guid displayRegionId);
        Task UpdateBorderAsync(Guid displayRegionId, ColourBorderDto borderModel);
        Task<WallFrameModelDto> GetWallFrameSettingsAsync();
        Task UpdateWallFrameSettingsAsync(WallFrameModelDto frameModelDto);
        Task UpdateWallDefaultLayoutAsync(WallDefaultLayoutDto request);
        Task<bool> GetBannerSupportedAsync();
        Task<List<BannerDefinitionDto>> GetBannerDefinitionAsync();
        Task DeleteBannerDefinitionAsync(Guid bannerDefinitionId);
        Task UpdateStreamStatus(Guid sourceDefinitionId);
        Task AddBannerDefinitionAsync(NewBannerDefinitionRequest request);
        Task<BannerDefinitionEditDto> GetDefaultBannerDefinitionAsync();
        Task<List<BannerRegionDto>> GetOpenBannerRegionsAsync();
        Task OpenBannerRegionAsync(NewBannerRequest request);
        Task MoveBannerRegionAsync(MoveBannerRequest request);
        Task CloseBannerRegionAsync(Guid id);
        Task CloseAlBannersAsync();
        Task SwitchBannerRegionAsync(SwitchBannerRequest request);
        Task ChangeCarouselStateAsync(string windowHandle, ChangeCarouselStateRequest request);
        Task DeleteFavouriteDefinitionAsync(Guid definitionId);
        Task<List<FavouriteDefinitionDto>> GetFavouriteDefinitionsAsync();
        Task AddFavouriteDefinitionAsync(NewFavouriteDefinitionRequest request);
        Task OpenFavouriteAsync(NewFavouriteRequest request);
        Task SwitchFavouriteAsync(SwitchFavouriteRequest request);
    }
}
