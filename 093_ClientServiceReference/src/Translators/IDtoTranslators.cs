/*
 * Groups the DTO translators behind one interface so consumers can depend on a single object and
 * pick the translator they need. Each get-only property exposes one translator per kind of data,
 * covering topology, layouts, tags, templates, regions, schedules, processes, notifications,
 * source properties, banners and favourites.
 */
using Client.ServiceReference.Translators;
using Server.WebAPI.Interface.Translators;

namespace Client.ServiceReference.Translators
{
    public interface IDtoTranslators
    {
        IWallTopologyDtoTranslator WallTopologyDtoTranslator { get; }

        IOpenLayoutDtoTranslator OpenLayoutDtoTranslator { get; }

        ITagDtoTranslator TagDtoTranslator { get; }

        IClientTemplateDtoTranslator ClientTemplateDtoTranslator { get; }

        IDisplayRegionDtoTranslator DisplayRegionDtoTranslator { get; }

        ISourceScheduleDtoTranslator SourceScheduleDtoTranslator { get; }

        /// <summary>
        /// The desktop server translator set exposes the same translator type, which converts power
        /// state DTOs from both the wall and desktop servers.
        /// </summary>
        IDisplayControlPowerStateTranslator DisplayControlPowerStateTranslator { get; }

        IProcessInformationDtoTranslator ProcessInformationDtoTranslator { get; }

        ISystemNotificationInfoDtoTranslator SystemNotificationInfoDtoTranslator { get; }

        ILayoutTranslator LayoutTranslator { get; }

        ISourcePropertiesTranslator SourcePropertiesTranslator { get; }

        IBannerRegionTranslator BannerRegionTranslator { get; }

        IBannerDefinitionTranslator BannerDefinitionTranslator { get; }
        IFavouriteDefinitionTranslator FavouriteDefinitionTranslator { get; }
    }
}
