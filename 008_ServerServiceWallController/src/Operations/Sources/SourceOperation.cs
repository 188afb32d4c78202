/*
 * Answers whether any open source instance was created from a given source definition, by scanning
 * the instance repository.
 */
using System;
using System.Linq;
using Server.Core.Interface.Repositories;
using Server.Domain.Models.Sources;
using Server.Service.WallController.Operations.Sources.Interfaces;

namespace Server.Service.WallController.Operations.Sources
{
    public class SourceOperation : ISourceOperation
    {
        private readonly ISourceInstanceRepository sourceInstanceRepository;

        public SourceOperation(ISourceInstanceRepository sourceInstanceRepository)
        {
            this.sourceInstanceRepository = sourceInstanceRepository;
        }

        public bool IsSourceOpen(Guid sourceDefinitionId)
        {
            // Any stops at the first instance whose definition id matches, and an empty repository
            // yields false.
            return this.sourceInstanceRepository.SourceInstances.Any((ISourceInstance s) => s.SourceDefinition.SourceDefinitionId == sourceDefinitionId);
        }
    }
}
