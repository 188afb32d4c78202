/*
 * Creates, updates and reads snapshots of cropped source definitions, which are built from an
 * existing parent definition. Creation looks up each initialiser's parent, converts the
 * initialiser with ToSourceDefinition and hands the result to the source definition service.
 * Updates change the crop fields on the stored definition, save it, then ask every live source
 * instance of that definition to refresh its crop area. Snapshots are allowed only for RGB and SQX
 * definitions.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Core.Utility.Exceptions;
using Server.Core.Interface.Repositories;
using Server.Core.Interface.Services;
using Server.Domain.Models.Sources.Definitions;
using Server.Domain.Models.Sources.SourceInitialisers;
using Shared.Sources.Interfaces;

namespace Server.Core.Services
{
    public class CroppingSourceDefinitionService : ICroppingSourceDefinitionService
    {
        private readonly ISourceDefinitionService sourceDefinitionService;
        private readonly ISourceInstanceRepository sourceInstanceRepository;
        private readonly ISourceDefinitionRepository sourceDefinitionRepository;
        private readonly IServerIdentityService serverIdentityService;

        public CroppingSourceDefinitionService(IServerIdentityService serverIdentityService, ISourceDefinitionRepository sourceDefinitionRepository, ISourceDefinitionService sourceDefinitionService, ISourceInstanceRepository sourceInstanceRepository)
        {
            this.sourceDefinitionService = sourceDefinitionService;
            this.sourceInstanceRepository = sourceInstanceRepository;
            this.sourceDefinitionRepository = sourceDefinitionRepository;
            this.serverIdentityService = serverIdentityService;
        }

        public async Task CreateCropDefinitionAsync(List<ICropSourceInitialiser> sourceInitialisers)
        {
            // Initialisers are added one at a time, each awaited; if the third one throws, the
            // first two stay added, since nothing here removes them.
            foreach (var definition in sourceInitialisers)
            {
                var parentDefinition = sourceDefinitionRepository.GetSourceDefinitionById(definition.ParentSourceDefinitionId);
                if (parentDefinition == null)
                    throw new SourceFailedToAddException("100032", definition.Name);

                // Only crops of network parents are tied to this server's wall ID; any other media
                // location gets Guid.Empty.
                var wallId = parentDefinition.MediaLocation == Domain.Enums.MediaLocation.Network ? serverIdentityService.ServerIdentity.WallId : Guid.Empty;

                var sourceDefinition = definition.ToSourceDefinition(wallId, parentDefinition);
                if (sourceDefinition == null)
                    throw new SourceFailedToAddException("100033", definition.Name);
                await sourceDefinitionService.AddSourceDefinitionAsync(sourceDefinition);
            }
        }

        public async Task UpdateCropDefinitionAsync(IUpdateCropSourceDefinition updateDto)
        {
            var sourceDefinition = sourceDefinitionRepository.GetSourceDefinitionById(updateDto.SourceDefinitionId);
            // The pattern fails for null as well as for a definition that is not cropped, and both
            // cases throw this exception.
            if (!(sourceDefinition is ICroppedSourceDefinition croppedSourceDefinition))
            {
                throw new InvalidSourceOperationException("UpdateCropDefinitionAsync - SourceDefinition does not exist");
            }

            croppedSourceDefinition.Crop = updateDto.CropRectangle;
            croppedSourceDefinition.OriginalSourceSize = updateDto.OriginalSourceSize;

            // Instances are refreshed only after the updated definition has been saved.
            await sourceDefinitionService.UpdateSourceDefinitionAsync(croppedSourceDefinition);

            var sourceInstancesForCropSourceDefinition = sourceInstanceRepository.GetSourceInstancesForSourceDefinitionId(croppedSourceDefinition.SourceDefinitionId);
            foreach (var sourceInstance in sourceInstancesForCropSourceDefinition)
            {
                // Null entries in the instance list are skipped.
                sourceInstance?.UpdateCropArea();
            }
        }

        public Guid GetCroppingSnapshot(Guid sourceDefinitionId)
        {
            var sourceDefinition = sourceDefinitionRepository.GetSourceDefinitionById(sourceDefinitionId);
            // A null definition fails both type tests, so it throws here rather than as a
            // NullReferenceException on the next call.
            if (!((sourceDefinition is IRgbSourceDefinition) || (sourceDefinition is ISqxSourceDefinition)))
            {
                throw new InvalidOperationException("GetCroppingSnapshot - SourceDefinition does not exist");
            }

            return sourceDefinition.GetSnapshot();
        }
    }
}
