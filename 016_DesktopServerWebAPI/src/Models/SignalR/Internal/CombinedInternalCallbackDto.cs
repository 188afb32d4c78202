/*
 * Internal SignalR payload that bundles one optional member per change notification. It covers
 * config reload; added, updated and deleted events for global sources, templates and banners; and
 * added and deleted events for global favourites. Members that are never assigned stay null, so a
 * receiver must check each one before use.
 */
using DesktopServer.WebAPI.Interface.Models.SignalR.Internal;

namespace DesktopServer.WebAPI.Models.SignalR.Internal
{
    public class CombinedInternalCallbackDto
    {
        public ConfigReloadRequiredDto ConfigReloadRequiredDto { get; set; }

        public GlobalSourceDefinitionAddedDto GlobalSourceDefinitionAddedDto {get; set; }
        public GlobalSourceDefinitionUpdatedDto GlobalSourceDefinitionUpdatedDto {get; set;}
        public GlobalSourceDefinitionDeletedDto GlobalSourceDefinitionDeletedDto {get; set; }

        public TemplateAddedByAnotherWallDto TemplateAddedByAnotherWallDto { get; set; }
        public TemplateUpdatedByAnotherWallDto TemplateUpdatedByAnotherWallDto{get; set;}
        public TemplateDeletedByAnotherWallDto TemplateDeletedByAnotherWallDto{get; set;}

        public GlobalBannerDefinitionAddedDto GlobalBannerDefinitionAddedDto {get; set; }
        public GlobalBannerDefinitionUpdatedDto GlobalBannerDefinitionUpdatedDto {get; set; }
        public GlobalBannerDefinitionDeletedDto GlobalBannerDefinitionDeletedDto {get; set; }
        
        public GlobalFavouriteDefinitionAddedDto GlobalFavouriteDefinitionAddedDto{ get; set; }
        public GlobalFavouriteDefinitionDeletedDto GlobalFavouriteDefinitionDeletedDto{ get; set; }
    }
}
