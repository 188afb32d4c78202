/*
 * Translates RGB sources, and the child sources that reference a parent RGB source, between the
 * data model and domain definitions. Parent sources map field by field, with defaults from an
 * injected default translator. Children map either against an already translated parent
 * definition, which they attach themselves to, or standalone with only the parent's id. The
 * attaching path therefore needs the parent translated first and present in the existing
 * definitions.
 */
using System.Collections.Generic;
using System.Linq;
using Server.Domain.Models.Sources;
using Server.Domain.Models.Sources.Definitions;
using Shared.Data.Models.Sources;
using Shared.Sources.Translators.Sources.Default;

namespace Shared.Sources.Translators.Sources
{
    internal class RgbSourceTranslator : ChildSourceTranslatorBase<RgbSource, RgbSourceDefinition, RgbChildSource, RgbChildSourceDefinition>, IRgbSourceTranslator
    {
        private readonly IRgbDefaultTranslator defaultTranslator;
        
        public RgbSourceTranslator(IRgbDefaultTranslator defaultTranslator)
        {
            this.defaultTranslator = defaultTranslator;
        }

        protected override RgbSourceDefinition TranslateSourceToDefinition(RgbSource source)
        {
            // This constructor takes only the id and name. The location tag is rebuilt as a new
            // domain Tag carrying just its name, and a null tag stays null.
            var result = new RgbSourceDefinition(source.SourceId, source.Name)
            {
                Id = source.Id, 
                CardType = source.CardType,
                Chassis = source.Chassis,
                Identifier = source.Identifier,
                IdentifierIndex = source.IdentifierIndex,
                InputNumber = source.InputNumber,
                IsStreaming = source.IsStreaming,
                LocationTag = source.LocationTag == null ? null : new Server.Domain.Models.Sources.Tag(source.LocationTag.Name),
                Slot = source.Slot,
                SlotIndex = source.SlotIndex,
                StreamUri = source.StreamUri,
                AutoReconnect = source.AutoReconnect,
                RemoteConnectionAddress = source.RemoteConnectionAddress,
                RemoteConnectionPort = source.RemoteConnectionPort
            };

            // Defaults and tags are applied after the initializer, on top of the copied hardware,
            // streaming and connection fields.
            result.Defaults = defaultTranslator.CreateSourceDefaults(source);
            SourceTranslatorHelper.CopyTagsFromSourceToDefinition(source, result);
            return result;
        }

        protected override RgbSource TranslateDefinitionToSource(RgbSourceDefinition sourceDefinition)
        {
            var source = new RgbSource
            {
                CardType = sourceDefinition.CardType, 
                Chassis = sourceDefinition.Chassis,
                Identifier = sourceDefinition.Identifier,
                IdentifierIndex = sourceDefinition.IdentifierIndex,
                InputNumber = sourceDefinition.InputNumber,
                IsStreaming = sourceDefinition.IsStreaming,
                Slot = sourceDefinition.Slot,
                SlotIndex = sourceDefinition.SlotIndex,
                StreamUri = sourceDefinition.StreamUri,
                RemoteConnectionAddress = sourceDefinition.RemoteConnectionAddress,
                RemoteConnectionPort = sourceDefinition.RemoteConnectionPort,
                AutoReconnect = sourceDefinition.AutoReconnect
            };

            // The wall id comes from the definition and is handed to the helper along with the
            // partly filled source.
            source.Defaults = defaultTranslator.CreateSourceDefaultsDb(sourceDefinition);
            return SourceTranslatorHelper.CopyDefinitionToSource(sourceDefinition, source, sourceDefinition.WallId);
        }

        protected override RgbChildSourceDefinition TranslateChildSourceToDefinition(
            RgbChildSource childSource, IEnumerable<ISourceDefinition> existingSourceDefinitions)
        {
            // OfType skips definitions of other types, so a non-RGB definition with the same id
            // never matches, and among several RGB matches the first wins. Example: a child whose
            // ParentSourceId is 7 finds the RGB definition whose SourceDefinitionId is 7.
            var parentDefinition = existingSourceDefinitions.OfType<RgbSourceDefinition>()
                .FirstOrDefault(s => s.SourceDefinitionId == childSource.ParentSourceId);

            if (parentDefinition == null)
            {
                // When no parent definition is found, the child is not translated and the caller
                // receives null instead of an exception.
                return null;
            }

            var result = new RgbChildSourceDefinition(parentDefinition, childSource.SourceId, childSource.Name, childSource.WallId.GetValueOrDefault())
            {
                Id = childSource.Id,
                Crop = childSource.Crop,
                OriginalSourceSize = childSource.ParentOriginalSize
            };

            SourceTranslatorHelper.CopyTagsFromSourceToDefinition(childSource, result);

            // As a side effect, each successful call adds the new child definition to the parent's
            // child collection.
            parentDefinition.ChildSourceDefinitions.Add(result);
            return result;
        }

        protected override RgbChildSourceDefinition TranslateChildSourceToDefinitionWithoutParent(
            RgbChildSource childSource)
        {
            // Used when no parent definition is available. The child keeps only the parent's id
            // and is not added to any parent's child collection.
            var result = new RgbChildSourceDefinition(childSource.ParentSourceId, childSource.SourceId,
                childSource.Name, childSource.WallId.GetValueOrDefault())
            {
                Id = childSource.Id,
                Crop = childSource.Crop,
                OriginalSourceSize = childSource.ParentOriginalSize
            };

            SourceTranslatorHelper.CopyTagsFromSourceToDefinition(childSource, result);

            return result;
        }

        protected override RgbChildSource TranslateChildDefinitionToSource(
            RgbChildSourceDefinition childSourceDefinition)
        {
            // ParentSourceDefinition must not be null, because its SourceDefinitionId is read to
            // fill ParentSourceId.
            var source = new RgbChildSource
            {
                Crop = childSourceDefinition.Crop,
                ParentOriginalSize = childSourceDefinition.OriginalSourceSize,
                ParentSourceId = childSourceDefinition.ParentSourceDefinition.SourceDefinitionId
            };

            // The helper gets the child definition, this source and the child's own wall id.
            return SourceTranslatorHelper.CopyDefinitionToSource(childSourceDefinition, source, 
                childSourceDefinition.WallId);
        }
    }
}
