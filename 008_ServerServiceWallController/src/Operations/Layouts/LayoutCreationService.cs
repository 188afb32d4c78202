/*
 * Captures the wall's current state as a new, unsaved Layout. The layout records the wall's
 * identity, its desktop size, its frame settings, the active application sources, the current
 * template, every display window and every banner region. Display windows are read on the WPF UI
 * thread, while banner regions are read on the calling thread. Each windows and banners entry is
 * produced by the layout translator. Storing or opening the result is left to the caller.
 */
namespace Server.Service.WallController.Operations.Layouts
{
    using System.Collections.Generic;
    using System.Linq;

    using global::Core.Infrastructure.Internals;
    using global::Core.Utility.Interfaces;
    using Domain.Models.Layouts;
    using Interface.DisplayWindow;
    using Operations.Applications;
    using Operations.Interfaces;
    using Server.Core.Interface;
    using Server.Core.Interface.Services;
    using Server.Service.WallController.Asset;
    using Server.Service.WallController.Operations.Layouts.Interfaces;

    public class LayoutCreationService : ILayoutCreationService
    {
        private readonly ILayoutFrameTranslator layoutFrameTranslator;
        private readonly IWpfUiThreadService wpfUiThreadService;
        private readonly IDisplayWindowRepository windowRepository;
        private readonly IServerIdentityService serverIdentityService;
        private readonly ILayoutTranslator layoutTranslators;
        private readonly IGuidGenerator guidGenerator;
        private readonly IWallTemplateOperations wallTemplateOperations;
        private readonly IApplicationOperations applicationOperations;
        private readonly IWallConfigService wallConfigService;
        private readonly IWallTopologyService wallTopologyService;
        private readonly IBannerRegionRepository bannerRegionRepository;

        public LayoutCreationService(
            ILayoutFrameTranslator layoutFrameTranslator,
            IWpfUiThreadService wpfUiThreadService,
            IDisplayWindowRepository windowRepository,
            IServerIdentityService serverIdentityService,
            ILayoutTranslator layoutTranslators,
            IGuidGenerator guidGenerator,
            IWallTemplateOperations wallTemplateOperations,
            IApplicationOperations applicationOperations,
            IWallConfigService wallConfigService,
            IWallTopologyService wallTopologyService,
            IBannerRegionRepository bannerRegionRepository)
        {
            this.layoutFrameTranslator = layoutFrameTranslator;
            this.wpfUiThreadService = wpfUiThreadService;
            this.windowRepository = windowRepository;
            this.serverIdentityService = serverIdentityService;
            this.layoutTranslators = layoutTranslators;
            this.guidGenerator = guidGenerator;
            this.wallTemplateOperations = wallTemplateOperations;
            this.applicationOperations = applicationOperations;
            this.wallConfigService = wallConfigService;
            this.wallTopologyService = wallTopologyService;
            this.bannerRegionRepository = bannerRegionRepository;
        }

        /// <summary>
        /// The new layout always gets a new id from the Guid generator, even when a layout with the
        /// same name already exists; replacing by name is handled by the repository.
        /// </summary>
        public Layout CreateLayout(string name, bool allowOverwrite = true)
        {
            // The template is read before the layout is built; a null template still gives the
            // layout a non-null, empty LayoutTemplate.
            var template = this.wallTemplateOperations.GetTemplate();

            var newWallLayout = new Layout
                                    {
                                        Name = name,
                                        LayoutId = this.guidGenerator.GetGuid(),
                                        Origin = new LayoutOrigin
                                                     {
                                                         WallId = this.serverIdentityService.ServerIdentity.WallId,
                                                         WallName = this.serverIdentityService.ServerIdentity.WallName,
                                                         Port = this.serverIdentityService.ServerIdentity.WallPort.ToString(),
                                                         Height = this.wallTopologyService.WallTopology.DesktopRelativeBounds.Height,
                                                         Width = this.wallTopologyService.WallTopology.DesktopRelativeBounds.Width,
                                                         Host = System.Environment.MachineName,
                                                         FrameModel = this.layoutFrameTranslator.ToLayoutWallFrameModel(this.wallConfigService.WallConfig.FrameModel)
                                                     },
                                                     Windows = new List<LayoutWindow>(),
                                                     Banners = new List<LayoutBanner>(),
                                        Applications = this.applicationOperations.GetActiveApplicationSourceDefinitions().Select(x => new LayoutApplication { ApplicationId = x.SourceDefinitionId }).ToList(),
                                        AllowOverwrite = allowOverwrite,
                                        Template = this.GetLayoutTemplate(template)
                                    };

            // Assigned inside the UI thread delegate; the call blocks, so the list is filled
            // before the banner loop runs and before the layout is returned.
            List<IDisplayWindow> displayWindows = null;
            this.wpfUiThreadService.RunOnUiThreadBlocking(
                () =>
                    {
                        // The display window repository is only read on the UI thread.
                        displayWindows = this.windowRepository.GetWindowsByZOrder();
                        // Reversing means Windows lists the windows in the opposite order to the
                        // repository's z-order list, for example A, B, C is stored as C, B, A.
                        displayWindows.Reverse();

                        displayWindows.ForEach(x => { newWallLayout.Windows.Add(this.layoutTranslators.DisplayWindowToLayoutWindow(x)); });
                    });

            // Banner regions are read on the calling thread, after all windows have been added.
            foreach (var region in this.bannerRegionRepository.BannerRegions)
            {
                newWallLayout.Banners.Add(this.layoutTranslators.BannerRegionToLayoutBanner(region));
            }

            return newWallLayout;
        }

        /// <summary>
        /// Copies the template name, the column and row totals and the position and span of each
        /// cell into the layout's own template types.
        /// </summary>
        private LayoutTemplate GetLayoutTemplate(Domain.Models.Templates.Template template)
        {
            if (template == null)
            {
                // With no template, the layout still gets a non-null Template, with all its values
                // left at their defaults.
                return new LayoutTemplate();
            }

            return new LayoutTemplate
                                    {
                                        TemplateName = template.Name,
                                        Columns = template.TotalColumns,
                                        Rows = template.TotalRows,
                                        Cells = template.Cells.Select(
                                            x => new LayoutTemplateCell
                                            {
                                                Column = x.Column,
                                                ColumnSpan = x.ColumnSpan,
                                                Row = x.Row,
                                                RowSpan = x.RowSpan
                                            }).ToList()
                                    };
        }
    }
}
