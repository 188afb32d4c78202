using Client.ServiceReference.WebAPI.WallServer;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Client.Core.Interface.Models;
using Client.Domain.Asset;
using Client.Domain.Models;
using Server.WebAPI.Interface.Models.SourceProperties;

namespace Client.ServiceReference
{
    /// <summary>
    /// Proxy class to wrap instances of service clients for easy swapping and use
    /// </summary>
    public interface IServiceProxy
    {
        /// <summary>
        /// Event raised when service error is raised.
        /// </summary>
        EventHandler<ServiceProxyErrorEventArgs> ServiceError { get; set; }

        /// <summary>
        /// Calls end point on API to get wall topology
        /// </summary>
        /// <returns>Returns wall topology information</returns>
        Task<WallTopology> GetWallTopologyAsync();

        /// <summary>
        /// Connects to the Server and retrieves the initial information such as the wall topology and regions.
        /// Must be called before InitialiseClientTransientCallback.
        /// </summary>
        Task ConnectAsync(IConnectionInitialisationInformation connectionInitialisationInformation);

        /// <summary>
        /// Disconnects from the SignalR hub connection, used for clean-up before the object is destroyed.
        /// </summary>
        /// <param name="skipSignalRDisconnect">Used for unit testing or disposing as we don't want to reset IsConnected/Disconnect the server when application is closing. 
        /// This should however be false when implementing room control or sim mode
        /// as we must reset the IsConnected property on the serviceProxy</param>
        void Disconnect(bool skipSignalRDisconnect = false);

        /// <summary>
        /// Sends a request to the server to capture the desktop
        /// </summary>
        /// <returns>Returns the desktop capture</returns>
        Task<DesktopCaptureDto> GetDesktopCapture(CaptureResolution resolution, int byteSize);

        /// <summary>
        /// Sends a request to the server to receive the dongle type
        /// </summary>
        /// <returns>Returns the dongle type used by the server</returns>
        Task<DongleType> GetLicense();

        Task OpenWindowAsync(OpenWindowRequestV2 openWindowRequest);

        Task CloseWindowAsync(string windowHandle);

        Task CloseAllWindowsAsync();

        Task<List<SourceDefinitionDto>> GetSourcesAsync();

        Task UpdateWindowPropertiesAsync(string windowHandle, UpdateWindowPropertiesRequest request);

        Task ApplyTemplateAsync(IDisplayRegion displayRegion, Guid templateId);

        Task SwitchRegionSourcesAsync(NewRegionSourcesRequestV2 request);

        Task AddRegionSourcesAsync(NewRegionSourcesRequest request);

        Task UpdateRegionSourcesAsync(UpdateRegionSourcesRequest request);

        Task<SourcePropertyModel> GetSourceDefinitionPropertiesAsync(Guid sourceDefinitionId);

        Task<SourcePropertyModel> GetSourceInstancePropertiesAsync(Guid displayRegionId);

        Task SetSourcePropertyAsync(SourcePropertyInfo propertyInfo);

        Task ResetSourcePropertyAsync(Guid sourceDefinitionId);


        Task ChangeCarouselStateAsync(IDisplayRegion region);

        Task ChangeRegionCarouselStateAsync(IDisplayRegion region);

        /// <summary>
        /// Gets all the currently opened windows/live display regions
        /// </summary>
        Task<List<IDisplayRegion>> GetWindowsAsync();


        Task MoveWindowToNewDesktopAreaAsync(string id, MoveToTemplateCellRequest request);



        Task ChangeWindowIdAsync(string windowHandle, int windowId);

        Task ChangeWindowPositionAsync(string id, ChangeWindowPositionRequest request);



        Task ChangeAudioStateAsync(string windowHandle, ChangeAudioStateRequest request);

        Task OpenLocalLayoutAsync(LocalLayoutDto localLayoutDto);

        Task OpenServerLayoutAsync(Guid layoutId);

        Task SaveNewServerLayoutAsync(string layoutName);

        Task SaveCurrentServerLayoutAsync();

        Task<LocalLayoutDto> SaveNewLocalLayoutAsync(string layoutName);

        Task<LocalLayoutDto> SaveCurrentLocalLayoutAsync();

        Task<ILayout> GetLayoutFromXml(string layoutXml, string name);

        /// <summary>
        /// Gets all saved layouts
        /// </summary>
        /// <returns>All missing layouts will be null in the return. This allows an easy switch between valid and corrupt layouts</returns>
        Task<List<ILayout>> GetServerLayoutsAsync();

        Task<bool> DoesLayoutExistAsync(string layoutName);

        Task DeleteLayoutAsync(Guid layoutId);

        Task LocalLayoutFileSaveCompleteAsync(LocalLayoutDto layout);

        Task<OpenLayoutInfo> GetOpenLayoutInfoAsync();

        Task DeleteSourceAsync(Guid sourceDefinitionId);

        Task ImportTransientSourceAsync(Guid sourceDefinitionId);

        Task<List<ProviderDto>> GetProvidersAsync();

        Task ChangePinStateAsync(Guid sourceDefinitionId, ChangePinStateRequest request);

        Task AddNewSourceAsync(AddNewSourceDefinitionRequest request);

        Task AddNewCropSourceAsync(AddNewCropSourceDefinitionRequest request);

        Task AddNewCropSourcesAsync(AddMultipleNewCropSourceDefinitionsRequest request);

        Task UpdateCropDefinitionAsync(Guid sourceDefinitionId, UpdateCropSourceDefinitionRequest request);

        Task<Guid> GetSourceSnapshotAsync(Guid sourceDefinitionId);

        Task SetLocationTagForSourceDefinitionAsync(Guid sourceDefinitionId, SetLocationTagForSourceDefinitionRequest request);

        Task AddTagToSourceDefinitionAsync(Guid sourceDefinitionId, AddTagToSourceDefinitionRequest request);

        Task RemoveLocationTagFromSourceDefinitionAsync(Guid sourceDefinitionId);

        Task RemoveTagFromSourceDefinitionAsync(Guid sourceDefinitionId, RemoveTagFromSourceDefinitionRequest request);

        Task SetWallTemplateAsync(ClientTemplate template);

        Task ClearWallTemplateAsync();

        Task<ClientTemplate> GetWallTemplateAsync();


        Task ChangeWindowStateAsync(string windowHandle, ChangeWindowStateRequest request);

        Task ChangeWindowZOrderAsync(string windowHandle, ChangeWindowZOrderRequest request);


        Task AddNewTemplateAsync(AddNewTemplateRequest request);

        Task<List<ClientTemplate>> GetTemplatesAsync();

        Task DeleteTemplateAsync(DeleteTemplateRequest request);

        Task UpdateTemplateAsync(UpdateTemplateRequest request);

        Task<bool> DoesTemplateFileExistAsync(string templateName);




        Task StartApplicationAsync(Guid applicationId);


        Task CloseApplicationAsync(Guid applicationId);

        Task CheckForActiveAlarmsAsync();

        Task<List<ProcessInformation>> GetServerProcessesAsync();

        Task<DisplayControlPowerState> GetPowerStateAsync();


        Task SetPowerStateAsync(SetPowerStateRequest request);

        Task<bool> SourceWithNameExistsAsync(SourceDefinitionExistsWithNameRequest request);

        Task RegionsOnScreenDisplayUpdateAsync(Guid displayRegionId, UpdateOsdRequest updateOsdRequest);

        Task<OsdModelDto> GetRegionsOnScreenDisplayAsync(Guid displayRegionId);

        Task<OsdModelDto> GetDefaultOsdModel();

        Task<OsdAvailableSettingsDto> GetOsdAvailableSettingsLists();

        Task RemoveOnScreenDisplayAsync(Guid displayRegionId);

        Task<SourceScheduleDto> ConvertToSourceSchedule(Guid sourceId);

        Task RegionsBorderUpdateAsync(Guid displayRegionId, ColourBorderDto borderDto);

        Task<ColourBorderDto> GetRegionsBorderAsync(Guid displayRegionId);

        Task RemoveBorderAsync(Guid displayRegionId);

        Task<ColourBorderDto> GetDefaultBorderModel(Guid displayRegionId);

        Task<WallFrameModel> GetWallFrameModelAsync();

        Task UpdateWallFrameModelAsync(WallFrameModel frameModel);

        Task<List<IBannerRegion>> GetBannerRegions();

        Task OpenBannerAsync(NewBannerRequest request);

        Task SwitchBannerAsync(SwitchBannerRequest request);

        Task CloseAllBannerAsync();

        Task CloseBannerAsync(Guid regionId);

        Task MoveResizeBannerAsync(MoveBannerRequest request);

        Task AddBannerDefinitionAsync(NewBannerDefinitionRequest request);

        Task UpdateBannerDefinitionsAsync(BannerDefinitionEditDto editDto);

        Task<List<IBannerDefinition>> GetBannerDefinitionsAsync();

        Task<BannerDefinitionEditDto> GetEditBannerDefinitionsAsync(Guid definitionId);

        Task<BannerDefinitionEditDto> GetBlankEditBannerDefinitionsAsync();

        Task DeleteBannerDefinitionsAsync(Guid bannerDefinitionId);

        Task<BannerAvailableSettingsDto> GetBannerAvailableSettingsAsync();

        Task<bool> IsBannerSupportedAsync();

        Task UpdateStreamingStatusAsync(Guid sourceDefinitionId);

        Task<List<IFavouriteDefinition>> GetFavouriteDefinitionsAsync();

        Task DeleteFavouriteDefinitionsAsync(Guid favouriteDefinitionId);

        Task AddFavouriteDefinitionsAsync(NewFavouriteDefinitionRequest request);

        Task OpenFavouriteDefinitionsAsync(NewFavouriteRequest request);

        Task SwitchFavouriteDefinitionsAsync(SwitchFavouriteRequest request);

        Task ImportTransientBannerAsync(Guid bannerDefinitionId);
        /// <summary>
        /// Wall server signalR hub interface.
        /// </summary>
        IWallServerSignalRHubService WallServerSignalRHubService { get; }
    }
}
