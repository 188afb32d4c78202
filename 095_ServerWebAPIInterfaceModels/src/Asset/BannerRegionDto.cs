using Server.WebAPI.Interface.Models.Primitives;
using System;

namespace Server.WebAPI.Interface.Models.Asset
{
    public class BannerRegionDto
    {
        /// <summary>
        /// Unique banner instance name associated with the cli.
        /// Should for example, remove the need for WPF/WallControllers to monitor Banner windows to
        /// maintain corresponding CLI controlled banners.
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Banner region margin for cli/osd manipulation
        /// </summary>
        public int Margin { get; set; }

        /// <summary>
        /// Banner region cliReferenceId with which to control from outside the application
        /// </summary>
        public int CliReferenceId { get; set; }

        /// <summary>
        /// Banner creation area
        /// </summary>
        public RectangleDto BannerArea { get; set; }

        /// <summary>
        /// Set the global region unique id
        /// </summary>
        public Guid BannerRegionId { get; set; }

        /// <summary>
        /// Set the global banner unique id
        /// </summary>
        public Guid BannerDefinitionId { get; set; }

        /// <summary>
        /// Conversion value from UI circumstances to pixels
        /// </summary>
        public double ScalarPtToPx { get; set; }
    }
}
