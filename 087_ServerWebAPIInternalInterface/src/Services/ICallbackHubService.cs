/*
 * Declares the asynchronous notifications the server can send about changes to layouts, windows,
 * source definitions, templates, display regions, banners, favourites, wall topology, the desktop
 * template and the wall frame. It also covers alarms, system notifications and snapshot results.
 * Every method returns a Task, so callers can await each send. Three settable flags sit alongside
 * these methods, and the interface does not tie them to any particular method.
 */
using Server.Domain.Models;
using Server.Domain.Models.Asset;
using Server.Domain.Models.Sources.Definitions;
using Server.Domain.Models.Templates;
using Server.Domain.Models.Windows;
using Server.Service.WallController.Interface.Exceptions;
using Server.WebAPI.Interface.Models;
using Server.WebAPI.Interface.Models.Asset;
using Server.WebAPI.Interface.Models.SignalR;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Server.Domain.Models.Frame;

namespace Server.WebAPI.InternalInterface.Services
{
    public interface ICallbackHubService
    {
        /// <summary>
        /// Each flag can be both read and written, so callers can switch application, window and
        /// layout callbacks at run time.
        /// </summary>
        bool ApplicationCallbacksEnabled { get; set; }
        bool WindowCallbacksEnabled { get; set; }
        bool LayoutCallbacksEnabled { get; set; }

        Task AlarmRaisedAsync(string host, ushort port);
        Task AllWindowsClosedAsync();
        Task BulkDisplayRegionUpdateAsync(IEnumerable<IDisplayRegion> displayRegions);
        Task BulkSourceDefinitionUpdateAsync(IEnumerable<ISourceDefinition> sourceDefinitions);
        Task DisplayRegionUpdatedAsync(IDisplayRegion displayRegion);
        /// <summary>
        /// Layout is written with its partial namespace because no using directive imports
        /// Server.Domain.Models.Layouts.
        /// </summary>
        Task LayoutAddedAsync(Domain.Models.Layouts.Layout layout);
        Task LayoutDeletedAsync(Guid layoutId);
        /// <summary>
        /// This is the only method without the Async suffix. Its SnapshotException parameter
        /// defaults to null, so callers may leave it out.
        /// </summary>
        Task SnapshotComplete(CroppingSnapshotModel croppingSnapshotModel, Guid snapshotGuid, SnapshotException exception = null);
        Task LayoutOpenedAsync(LayoutInformationDto layoutInformationDto);
        Task LayoutUpdatedAsync(Domain.Models.Layouts.Layout layout);
        Task SourceDefinitionAddedAsync(ISourceDefinition sourceDefinition);
        Task SourceDefinitionDeletedAsync(Guid sourceDefinitionId);
        Task SourceDefinitionUpdatedAsync(ISourceDefinition sourceDefinition);
        /// <summary>
        /// connectionId is optional and defaults to null. No other method here takes a connection
        /// id.
        /// </summary>
        Task SystemNotificationAsync(SystemNotificationInfoDto systemNotificationInfoDto, string connectionId = null);
        Task WallDesktopTemplateChangedAsync(Template template);
        Task WallTopologyChangedAsync(IWallTopology wallTopology);
        Task WindowClosedAsync(string windowHandle);

        Task TemplateAddedAsync(Template template);
        Task TemplateDeletedAsync(Template template);
        Task TemplateUpdatedAsync(Template template);

        Task WallFrameChangedAsync(WallFrameModel frameModel);

        Task BannerRegionClosedAsync(Guid bannerId);
        /// <summary>
        /// Closed banners are reported either by a single Guid or by a List of Guids, and closing
        /// all banners has its own method with no arguments.
        /// </summary>
        Task BannerRegionsClosedAsync(List<Guid> bannersId);
        Task BannerRegionOpenedAsync(BannerRegionDto bannerRegionDto);
        Task BannerRegionUpdatedAsync(BannerRegionDto bannerRegionDto);
        Task AllBannersClosedAsync();

        Task BannerDefinitionAddedAsync(IBannerDefinition bannerDefinition);
        Task BannerDefinitionUpdatedAsync(IBannerDefinition bannerDefinition);
        Task BannerDefinitionRemovedAsync(Guid bannerDefinitionId);

        Task FavouriteDefinitionAddedAsync(IFavouriteDefinition favouriteDefinition);
        Task FavouriteDefinitionRemovedAsync(Guid definitionId);
    }
}
