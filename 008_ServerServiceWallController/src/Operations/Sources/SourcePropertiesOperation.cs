/*
 * Reads and writes source properties by delegating to the properties service. Instance properties
 * are found through the display region that shows the source, and they are returned merged with
 * that source's definition properties. Setting a property is followed by a layout-changed
 * notification.
 */
using System;
using System.Threading.Tasks;
using Core.Utility;
using Server.Service.WallController.Interface.DisplayWindow;
using Server.Service.WallController.Operations.Layouts;
using Server.Service.WallController.Operations.Sources.Interfaces;
using Server.Service.WallController.Services;
using Server.WebAPI.Interface.Models.SourceProperties;
namespace Server.Service.WallController.Operations.Sources
{
    public class SourcePropertiesOperation : ISourcePropertiesOperation
    {
        private readonly ICurrentLayoutService currentLayoutService;
        private readonly IDisplayWindowRepository displayWindowRepository;
        private readonly ISourcePropertiesService sourcePropertiesService;

        public SourcePropertiesOperation(
            ICurrentLayoutService currentLayoutService,
            IDisplayWindowRepository displayWindowRepository,
            ISourcePropertiesService sourcePropertiesService)
        {
            this.currentLayoutService = currentLayoutService;
            this.displayWindowRepository = displayWindowRepository;
            this.sourcePropertiesService = sourcePropertiesService;
        }

        public SourcePropertyModel GetSourceDefinitionProperties(Guid sourceDefinitionId)
        {
            // Passes true as the service flag, whereas the instance path below passes false for
            // the same definition lookup.
            return this.sourcePropertiesService.GetSourceDefinitionProperties(sourceDefinitionId, true);
        }

        public SourcePropertyModel GetSourceInstanceProperties(Guid displayRegionId)
        {
            var region = this.displayWindowRepository.FindDisplayRegionById(displayRegionId);
            // Returns null when the region is unknown, shows no source, or its current source has
            // no instance.
            if (region?.CurrentSource?.Instance == null)
            {
                return null;
            }

            var sourceInstance = region.CurrentSource.Instance;
            var sourceInstanceProperties = this.sourcePropertiesService.GetSourceInstanceProperties(sourceInstance.SourceInstanceId);
            var sourceDefinitionProperties =
                this.sourcePropertiesService.GetSourceDefinitionProperties(sourceInstance.SourceDefinition.SourceDefinitionId, false);

            // Appends the instance groups after the definition groups on the definition model,
            // which is then returned as the combined result; this needs the service to return a
            // non-null model with a Groups list.
            sourceDefinitionProperties.Groups.AddRange(sourceInstanceProperties.Groups);

            return sourceDefinitionProperties;
        }

        public async Task SetSourcePropertyAsync(SourcePropertyInfo sourcePropertyInfo)
        {
            ValueGuard.ThrowIfNull(sourcePropertyInfo, nameof(sourcePropertyInfo));
            await this.sourcePropertiesService.SetSourcePropertyAsync(sourcePropertyInfo, false);
            // The layout is told of the change only after the property write completes; resetting
            // defaults below sends no such notification.
            await this.currentLayoutService.LayoutChangedAsync();
        }

        public async Task ResetSourceDefaultProperties(Guid sourceDefinitionId)
        {
            ValueGuard.ThrowIfDefault(sourceDefinitionId, nameof(sourceDefinitionId));
            await this.sourcePropertiesService.ResetSourceDefaultProperties(sourceDefinitionId);
        }
    }
}
