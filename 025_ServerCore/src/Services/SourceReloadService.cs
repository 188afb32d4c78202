/*
 * When a source definition is flagged as needing a reload, reloads every display region that shows
 * it, then clears the flag. It checks each window's top region and that region's direct child
 * regions. Deeper levels are not searched.
 */
using System.Linq;
using System.Threading.Tasks;
using Server.Domain.Models.Sources.Definitions;
using Server.Domain.Models.Windows;
using Server.Service.WallController.Interface.DisplayWindow;
using Server.Service.WallController.Operations.Sources.Interfaces;

namespace Server.Core.Services
{
    public class SourceReloadService : ISourceReloadService
    {
        private readonly IDisplayWindowRepository displayWindowRepository;
        /// <summary>
        /// Lazy defers resolving the region source service until the first reload actually needs
        /// it.
        /// </summary>
        private readonly System.Lazy<IRegionSourceService> regionSourceService;

        public SourceReloadService(IDisplayWindowRepository displayWindowRepository,
                                   System.Func<IRegionSourceService> regionSourceServiceFunc)
        {
            this.displayWindowRepository = displayWindowRepository;
            regionSourceService = new System.Lazy<IRegionSourceService>(regionSourceServiceFunc);
        }

        #region ISourceReloadService implementation

        public async Task ReloadSourceIfRequired(ISourceDefinition sourceDefinition)
        {
            // Returns at once for definitions that are not flagged, so the flag is cleared only
            // after a reload pass has run.
            if (!sourceDefinition.RequiresReload)
            {
                return;
            }

            // Fetch all window regions and their child regions that use this source
            var allRegions = displayWindowRepository.DisplayWindows.Select(d => d.Region)
                                                    .Concat(displayWindowRepository.DisplayWindows.SelectMany(d => d.Region?.Regions ?? Enumerable.Empty<IDisplayRegion>()))
                                                    .Where(r => r != null && r.Sources.Any(s => s.Definition.Equals(sourceDefinition)));

            // The query above is lazy and is evaluated as this loop runs. Null regions are
            // dropped, and top-level regions come before child regions. Reloads run one after
            // another.
            foreach (var region in allRegions)
            {
                await regionSourceService.Value.ReloadSourcesAsync(region);
            }

            // Reached only if every reload completed. If one throws, the flag stays set and the
            // next call tries again.
            sourceDefinition.ClearRequiresReload();
        }

        #endregion
    }
}
