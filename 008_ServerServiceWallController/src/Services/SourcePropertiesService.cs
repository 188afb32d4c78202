/*
 * Reads and changes source properties by loading a source definition or source instance by id,
 * finding the provider that owns it through the provider repository, and handing the property work
 * to that provider. Definition changes are saved through the source definition service afterwards.
 * An instance change may also redraw the frame of the top-level window that shows it. An unknown
 * id throws InvalidSourceOperationException, and a provider name with no match throws
 * NotSupportedException from the repository.
 */
using System;
using System.Threading.Tasks;
using Core.Utility;
using Core.Utility.Exceptions;
using Server.Core.Interface.Repositories;
using Server.Domain.Models.Frame;
using Server.Domain.Models.Sources;
using Server.Domain.Models.Sources.Definitions;
using Server.Domain.Models.Windows;
using Server.Provider.Utility.Interfaces;
using Server.Service.WallController.Interface.DisplayWindow;
using Server.Service.WallController.Operations.Frame;
using Server.WebAPI.Interface.Models.Enums;
using Server.WebAPI.Interface.Models.SourceProperties;
using Shared.Sources.Interfaces;

namespace Server.Service.WallController.Services
{
    public class SourcePropertiesService : ISourcePropertiesService
    {
        private readonly IDisplayWindowRepository displayWindowRegion;
        private readonly IFrameOperation frameOperation;
        private readonly IProviderRepository providerRepository;
        private readonly ISourceDefinitionRepository sourceDefinitionRepository;
        private readonly ISourceDefinitionService sourceDefinitionService;
        private readonly ISourceInstanceRepository sourceInstanceRepository;

        public SourcePropertiesService(
            IDisplayWindowRepository displayWindowRegion,
            IFrameOperation frameOperation,
            IProviderRepository providerRepository,
            ISourceDefinitionRepository sourceDefinitionRepository,
            ISourceDefinitionService sourceDefinitionService,
            ISourceInstanceRepository sourceInstanceRepository)
        {
            this.displayWindowRegion = displayWindowRegion;
            this.frameOperation = frameOperation;
            this.providerRepository = providerRepository;
            this.sourceDefinitionRepository = sourceDefinitionRepository;
            this.sourceDefinitionService = sourceDefinitionService;
            this.sourceInstanceRepository = sourceInstanceRepository;
        }

        /// <summary>
        /// The provider builds the model. A defaults group is appended only when the definition has
        /// defaults and the caller asked for them, and the provider name is then stamped on the
        /// model.
        /// </summary>
        public SourcePropertyModel GetSourceDefinitionProperties(Guid sourceDefinitionId, bool displayDefault)
        {
            var sourceDefinition = GetSourceDefinitionById(sourceDefinitionId);
            var provider = providerRepository.FindProviderBySourceDefinition(sourceDefinition);
            var sourcePropertyModel = provider.GetSourceDefinitionProperties(sourceDefinition);

            if(sourceDefinition.Defaults != null && displayDefault)
                sourcePropertyModel.Groups.Add(provider.GetSourceDefaultProperties(sourceDefinition));
                       
            sourcePropertyModel.ProviderName = provider.ProviderName;
            return sourcePropertyModel;
        }

        public SourcePropertyModel GetSourceInstanceProperties(Guid sourceInstanceId)
        {
            var sourceInstance = GetSourceInstanceById(sourceInstanceId);
            // The provider is found through the instance's source definition, because instances
            // carry no provider name of their own here.
            var provider = providerRepository.FindProviderBySourceDefinition(sourceInstance.SourceDefinition);

            var sourcePropertyModel = provider.GetSourceInstanceProperties(sourceInstance);
            sourcePropertyModel.ProviderName = provider.ProviderName;
            return sourcePropertyModel;
        }

        /// <summary>
        /// Unlike the definition and instance reads, the model from this call is returned without
        /// the provider name being set.
        /// </summary>
        public SourcePropertyModel GetSourceLayoutProperties(Guid sourceInstanceId)
        {
            var sourceInstance = GetSourceInstanceById(sourceInstanceId);
            var provider = providerRepository.FindProviderBySourceDefinition(sourceInstance.SourceDefinition);

            return provider.GetSourceLayoutProperties(sourceInstance);
        }

        /// <summary>
        /// The provider resets the defaults on the loaded definition object, and only then is the
        /// whole definition saved. Reversing the order would save the old values.
        /// </summary>
        public async Task ResetSourceDefaultProperties(Guid sourceDefinitionId)
        {
            var sourceDefinition = GetSourceDefinitionById(sourceDefinitionId);
            var provider = providerRepository.FindProviderBySourceDefinition(sourceDefinition);
            ValueGuard.ThrowIfNull(provider, "provider");
        
            provider.ResetSourceDefaultProperties(sourceDefinition);
            await sourceDefinitionService.UpdateSourceDefinitionAsync(sourceDefinition);
        }

        /// <summary>
        /// An empty SourceInstanceId means the property belongs to the source definition; any other
        /// id targets that source instance.
        /// </summary>
        public async Task SetSourcePropertyAsync(SourcePropertyInfo sourcePropertyInfo, bool layoutLoading = false)
        {
            ValueGuard.ThrowIfNull(sourcePropertyInfo, "sourcePropertyInfo");
            var sourceDefinition = GetSourceDefinitionById(sourcePropertyInfo.SourceDefinitionId);
            var provider = providerRepository.FindProviderBySourceDefinition(sourceDefinition);

            if (sourcePropertyInfo.SourceInstanceId == default(Guid))
            {
                // A rename is handled here only when the property type is Name and the info is a
                // SourcePropertyStringInfo. The new name is saved before the provider is told
                // about the rename.
                if (sourcePropertyInfo.SourcePropertyType == SourcePropertyType.Name && sourcePropertyInfo is SourcePropertyStringInfo sourcePropertyDefinitionNameInfo)
                {
                    sourceDefinition.Name = sourcePropertyDefinitionNameInfo.PropertyValue;
                    await sourceDefinitionService.UpdateSourceDefinitionAsync(sourceDefinition);
                    provider.ProcessRenamedSource(sourceDefinition);
                }
                else
                {
                    // Any other definition property is applied by the provider to the loaded
                    // definition, which is then saved.
                    provider.SetSourceDefinitionProperty(sourcePropertyInfo, sourceDefinition);
                    await sourceDefinitionService.UpdateSourceDefinitionAsync(sourceDefinition);
                }
            }
            else
            {
                // Instance properties are applied by the provider only; this branch does not save
                // the source definition.
                var sourceInstance = GetSourceInstanceById(sourcePropertyInfo.SourceInstanceId);
                provider.SetSourceInstanceProperty(sourcePropertyInfo, sourceInstance);
                await FrameColourUpdate(sourcePropertyInfo, sourceInstance, layoutLoading);
            }
        }

        /// <summary>
        /// Does nothing while a layout is loading. Otherwise it acts only on a FrameColour colour
        /// property, and sends the window showing the instance a frame model that includes the
        /// matching colour.
        /// </summary>
        private async Task FrameColourUpdate(SourcePropertyInfo sourcePropertyInfo, ISourceInstance instance, bool layoutLoading)
        {
            if(layoutLoading)
                return;
            
            if(sourcePropertyInfo is SourcePropertyColourInfo { SourcePropertyType: SourcePropertyType.FrameColour })
            {
                var displayWindow = displayWindowRegion.FindDisplayRegionBySourceInstanceId(instance.SourceInstanceId);
                // A source that is not on display, or whose window has a parent, gets no frame
                // update; only top-level windows are redrawn.
                if (displayWindow == null || displayWindow.Parent != null) return;

                var model = new WindowFrameModel()
                {
                    ColourFrameStyle = ColourFrameStyle.IncludeMatchingColour
                };

                await frameOperation.UpdateWindowFrameModel(displayWindow.WindowHandle, model);
            }
        }

        /// <summary>
        /// Turns a missing definition into an InvalidSourceOperationException, so none of the
        /// callers above ever see null.
        /// </summary>
        private ISourceDefinition GetSourceDefinitionById(Guid sourceDefinitionId)
        {
            var sourceDefinition = sourceDefinitionRepository.GetSourceDefinitionById(sourceDefinitionId);
            if (sourceDefinition == null)
                throw new InvalidSourceOperationException(
                    "100035GetSourceDefinitionById - SourceDefinition does not exist");

            return sourceDefinition;
        }

        /// <summary>
        /// Same rule for instances, with its own message code.
        /// </summary>
        private ISourceInstance GetSourceInstanceById(Guid sourceInstanceId)
        {
            var sourceInstance = sourceInstanceRepository.GetSourceInstanceById(sourceInstanceId);
            if (sourceInstance == null)
                throw new InvalidSourceOperationException("100034");

            return sourceInstance;
        }
    }
}
