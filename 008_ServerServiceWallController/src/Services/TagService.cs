/*
 * Edits the tags and the single location tag stored on source definitions, and lists the distinct
 * tags in use across all definitions. Each edit loads the definition by id, changes it, calls
 * ClearRequiresReload and saves it through the source definition service. The two read methods
 * query the repository's definitions directly and save nothing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Server.Domain.Models.Sources;
using Server.Domain.Models.Sources.Definitions;
using Shared.Sources.Interfaces;

namespace Server.Service.WallController.Services
{
    public class TagService : ITagService
    {
        private readonly ISourceDefinitionRepository sourceDefinitionRepository;
        private readonly ISourceDefinitionService sourceDefinitionService;

        public TagService(ISourceDefinitionRepository sourceDefinitionRepository, ISourceDefinitionService sourceDefinitionService)
        {
            this.sourceDefinitionRepository = sourceDefinitionRepository;
            this.sourceDefinitionService = sourceDefinitionService;
        }

        /// <summary>
        /// Duplicates are detected by Name alone, so a tag with an existing name is ignored even if
        /// its other fields differ, and in that case nothing is saved.
        /// </summary>
        public async Task AddTagToSourceDefinitionAsync(Guid sourceDefinitionId, ITag tag)
        {
            var sourceDefinition = GetSourceDefinition(sourceDefinitionId);
            if (sourceDefinition.Tags.Any(t => t.Name == tag.Name))
                return;    
            
            sourceDefinition.Tags.Add(tag);
            sourceDefinition.ClearRequiresReload();
            
            await sourceDefinitionService.UpdateSourceDefinitionAsync(sourceDefinition);      
        }
        
        /// <summary>
        /// When the current location tag already equals the new one, the method returns without
        /// saving.
        /// </summary>
        public async Task SetLocationTagForSourceDefinitionAsync(Guid sourceDefinitionId, ITag locationTag)
        {
            var sourceDefinition = GetSourceDefinition(sourceDefinitionId);
            if (sourceDefinition.LocationTag != null && sourceDefinition.LocationTag.Equals(locationTag))
                return;

            sourceDefinition.LocationTag = locationTag;
            sourceDefinition.ClearRequiresReload();
            
            await sourceDefinitionService.UpdateSourceDefinitionAsync(sourceDefinition);
        }

        /// <summary>
        /// Unlike the add, removal matches with Equals rather than by name, and the definition is
        /// saved even when no tag matched.
        /// </summary>
        public async Task RemoveTagFromSourceDefinitionAsync(Guid sourceDefinitionId, ITag tag)
        {
            var sourceDefinition = GetSourceDefinition(sourceDefinitionId);

            sourceDefinition.Tags.RemoveAll(t => t.Equals(tag));
            
            sourceDefinition.ClearRequiresReload();
            await sourceDefinitionService.UpdateSourceDefinitionAsync(sourceDefinition);

        }
        
         /// <summary>
         /// Clears the location tag and saves, even if the definition had none.
         /// </summary>
         public async Task RemoveLocationTagFromSourceDefinitionAsync(Guid sourceDefinitionId)
        {
            var sourceDefinition = GetSourceDefinition(sourceDefinitionId);
            sourceDefinition.LocationTag = null;

            sourceDefinition.ClearRequiresReload();
            await sourceDefinitionService.UpdateSourceDefinitionAsync(sourceDefinition);
        }

        /// <summary>
        /// Distinct relies on ITag's own equality, so two tags with the same name but unequal
        /// objects would both be listed.
        /// </summary>
        public List<ITag> GetTags()
        {
            var tagList = sourceDefinitionRepository.SourceDefinitions
                .SelectMany(s => { return s.Tags; })
                .Distinct().ToList();

            return tagList;
        }

        public List<ITag> GetLocationTags()
        {
            var locationTagList = sourceDefinitionRepository.SourceDefinitions
                .Where(s => s.LocationTag != null)
                .Select(s => s.LocationTag)
                .Distinct().ToList();

            return locationTagList;
        }

        /// <summary>
        /// A missing definition throws InvalidOperationException here, not the
        /// InvalidSourceOperationException used by SourcePropertiesService.
        /// </summary>
        private ISourceDefinition GetSourceDefinition(Guid sourceDefinitionId)
        {
            var sourceDefinition = sourceDefinitionRepository.GetSourceDefinitionById(sourceDefinitionId);
            if (sourceDefinition == null)
                throw new InvalidOperationException("SourceDefinition does not exist");

            return sourceDefinition;
        }
    }
}
