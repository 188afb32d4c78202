/*
 * Collects the translators used for the wall-server API into one injectable object. Consumers can
 * reach every translator through a single dependency. The constructor takes fourteen translators
 * and stores each one in a get-only property, so the set cannot change after construction. No
 * translation logic lives here. Several of these translators, such as the display-region,
 * source-schedule and client-template ones, are also used by each other. Whether they are the same
 * instances here depends on how the container builds them.
 */
using Server.WebAPI.Interface.Translators;

namespace Client.ServiceReference.Translators
{
    public class DtoTranslators : IDtoTranslators
    {
        /// <summary>
        /// Each parameter is assigned to the property of the same role, in the order they are
        /// declared. No argument is checked for null.
        /// </summary>
        public DtoTranslators(
            IBannerDefinitionTranslator bannerDefinitionTranslator,
            IBannerRegionTranslator bannerRegionTranslator,
            IFavouriteDefinitionTranslator favouriteDefinitionTranslator,
            IWallTopologyDtoTranslator wallTopologyDtoTranslator,
            IOpenLayoutDtoTranslator openLayoutDtoTranslator,
            ITagDtoTranslator tagDtoTranslator,
            IClientTemplateDtoTranslator clientTemplateDtoTranslator,
            IDisplayRegionDtoTranslator displayRegionDtoTranslator,
            ISourceScheduleDtoTranslator sourceScheduleDtoTranslator,
            IDisplayControlPowerStateTranslator displayControlPowerStateTranslator,
            IProcessInformationDtoTranslator processInformationDtoTranslator,
            ISystemNotificationInfoDtoTranslator systemNotificationInfoDtoTranslator,
            ILayoutTranslator layoutTranslator,
            Server.WebAPI.Interface.Translators.ISourcePropertiesTranslator sourcePropertiesTranslator
        )

        {
            this.BannerDefinitionTranslator = bannerDefinitionTranslator;
            this.BannerRegionTranslator = bannerRegionTranslator;
            this.FavouriteDefinitionTranslator = favouriteDefinitionTranslator;
            this.WallTopologyDtoTranslator = wallTopologyDtoTranslator;
            this.OpenLayoutDtoTranslator = openLayoutDtoTranslator;
            this.TagDtoTranslator = tagDtoTranslator;
            this.ClientTemplateDtoTranslator = clientTemplateDtoTranslator;
            this.DisplayRegionDtoTranslator = displayRegionDtoTranslator;
            this.SourceScheduleDtoTranslator = sourceScheduleDtoTranslator;
            this.DisplayControlPowerStateTranslator = displayControlPowerStateTranslator;
            this.ProcessInformationDtoTranslator = processInformationDtoTranslator;
            this.SystemNotificationInfoDtoTranslator = systemNotificationInfoDtoTranslator;
            this.LayoutTranslator = layoutTranslator;
            this.SourcePropertiesTranslator = sourcePropertiesTranslator;

        }

        /// <summary>
        /// These properties only return the stored instances. They are read-only after
        /// construction.
        /// </summary>
        public IBannerDefinitionTranslator BannerDefinitionTranslator { get; }
        public IBannerRegionTranslator BannerRegionTranslator { get; }
        public IFavouriteDefinitionTranslator FavouriteDefinitionTranslator { get; }
        public IWallTopologyDtoTranslator WallTopologyDtoTranslator { get; }
        public IOpenLayoutDtoTranslator OpenLayoutDtoTranslator { get; }
        public ITagDtoTranslator TagDtoTranslator { get; }
        public IClientTemplateDtoTranslator ClientTemplateDtoTranslator { get; }
        public IDisplayRegionDtoTranslator DisplayRegionDtoTranslator { get; }
        public ISourceScheduleDtoTranslator SourceScheduleDtoTranslator { get; }
        public IDisplayControlPowerStateTranslator DisplayControlPowerStateTranslator { get; }
        public IProcessInformationDtoTranslator ProcessInformationDtoTranslator { get; }
        public ISystemNotificationInfoDtoTranslator SystemNotificationInfoDtoTranslator { get; }
        public ILayoutTranslator LayoutTranslator { get; }
        /// <summary>
        /// The source-properties translator is typed with the fully qualified
        /// Server.WebAPI.Interface.Translators interface, both in the constructor and here. That
        /// ties it to that namespace's contract.
        /// </summary>
        public Server.WebAPI.Interface.Translators.ISourcePropertiesTranslator SourcePropertiesTranslator { get; }
    }
}
