/*
 * Sends translation between data-side sources and server-side source definitions to per-type
 * translators, chosen by the runtime type of the object passed in. The constructor registers every
 * translator under both its source and definition type, and child translators also under their
 * child types in a second dictionary. Bulk translation makes two passes: parents first, then
 * children, so each child can find its parent among the definitions already built. Single-item
 * translation of a child builds it without resolving a parent object.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Server.Domain.Models.Sources.Definitions;
using Shared.Data.Models.Sources;

namespace Shared.Sources.Translators.Sources
{
    internal class SourceTranslationService : ISourceTranslationService
    {
        /// <summary>
        /// A single dictionary serves both directions. Lookups use the exact runtime type, so a
        /// subclass with no registration of its own is not found.
        /// </summary>
        private readonly Dictionary<Type, ISourceTranslator> sourceTranslators = new Dictionary<Type, ISourceTranslator>();
        private readonly Dictionary<Type, IChildSourceTranslator> childSourceTranslators = new Dictionary<Type, IChildSourceTranslator>();

        public SourceTranslationService(params ISourceTranslator[] sourceTranslators)
        {
            foreach (var translator in sourceTranslators)
            {
                // Dictionary.Add throws on a duplicate key, so two translators claiming the same
                // type make construction fail. So does one translator whose source and definition
                // types are equal.
                this.sourceTranslators.Add(translator.SourceType,     translator);
                this.sourceTranslators.Add(translator.DefinitionType, translator);
            }

            // Only translators that also implement IChildSourceTranslator are added here, keyed by
            // their child definition and child source types.
            foreach (var childSourceTranslator in sourceTranslators.OfType<IChildSourceTranslator>())
            {
                childSourceTranslators.Add(childSourceTranslator.ChildDefinitionType, childSourceTranslator);
                childSourceTranslators.Add(childSourceTranslator.ChildSourceType,     childSourceTranslator);
            }
        }

        public List<ISourceDefinition> TranslateSourcesToSourceDefinitions(List<SourceBase> sources)
        {
            var sourceDefinitions = new List<ISourceDefinition>();

            // Non-child sources go first, so the list holds every parent definition before any
            // child is matched against it.
            foreach (var sourceBase in sources.Where(s => !(s is ChildSourceBase)))
            {
                sourceDefinitions.Add(TranslateSourceBaseToSourceDefinition(sourceBase));
            }

            foreach (var childSourceBase in sources.OfType<ChildSourceBase>())
            {
                // The list being built is passed in, so the child translator searches the parents
                // already translated in the first pass.
                var childSourceDefinition = TranslateChildSourceBaseToSourceDefinition(childSourceBase, sourceDefinitions);
                if (childSourceDefinition != null)
                {
                    sourceDefinitions.Add(childSourceDefinition);
                }
                else
                {
                    // A null result means no parent was found. The whole call then aborts, and no
                    // partial list is returned.
                    throw new InvalidOperationException("Child source definition with no parent definition");
                }
            }

            return sourceDefinitions;
        }

        public ISourceDefinition TranslateSourceToSourceDefinition(SourceBase source)
        {
            if (source is ChildSourceBase child)
            {
                // There is no definition list here to search, so the translator builds the child
                // from its parent id alone.
                return TranslateChildSourceBaseToSourceDefinition(child);
            }

            return TranslateSourceBaseToSourceDefinition(source);
        }

        public SourceBase TranslateSourceDefinitionToSourceBase(ISourceDefinition sourceDefinition)
        {
            var sourceDefinitionType = sourceDefinition.GetType();

            // The child check comes first. A child definition whose type is missing from
            // childSourceTranslators falls through to the InvalidOperationException below, not to
            // a NotSupportedException.
            if (sourceDefinition is IChildSourceDefinition childSourceDefinition)
            {
                if (childSourceTranslators.TryGetValue(sourceDefinitionType, out var translator))
                {
                    return translator.TranslateChildDefinitionToSource(childSourceDefinition);
                }
            }
            else if (sourceDefinition is SourceDefinitionBase defBase)
            {
                if (sourceTranslators.TryGetValue(sourceDefinitionType, out var translator))
                {
                    return translator.TranslateDefinitionToSource(defBase);
                }

                throw new NotSupportedException($"No translator exists for source definition type: {sourceDefinitionType}");
            }

            // Also reached by any definition that is neither a child definition nor a
            // SourceDefinitionBase.
            throw new InvalidOperationException("sourceDefinition does not derive from SourceBase");
        }
        
        private ISourceDefinition TranslateChildSourceBaseToSourceDefinition(ChildSourceBase childSourceBase, IEnumerable<ISourceDefinition> sourceDefinitions)
        {
            var childType = childSourceBase.GetType();

            // Keyed by the exact runtime child type, as registered from ChildSourceType.
            if (childSourceTranslators.TryGetValue(childType, out var translator))
            {
                return translator.TranslateChildSourceToDefinition(childSourceBase, sourceDefinitions);
            }

            throw new NotSupportedException($"No translator exists for source base type: {childType}");
        }

        private ISourceDefinition TranslateChildSourceBaseToSourceDefinition(ChildSourceBase childSourceBase)
        {
            var childType = childSourceBase.GetType();

            if (childSourceTranslators.TryGetValue(childType, out var translator))
            {
                return translator.TranslateChildSourceToDefinitionWithoutParent(childSourceBase);
            }

            throw new NotSupportedException($"No translator exists for source base type: {childType}");
        }

        private ISourceDefinition TranslateSourceBaseToSourceDefinition(SourceBase sourceBase)
        {
            var sourceType = sourceBase.GetType();

            if (sourceTranslators.TryGetValue(sourceType, out var translator))
            {
                return translator.TranslateSourceToDefinition(sourceBase);
            }

            throw new NotSupportedException($"No translator exists for source base type: {sourceType}");
        }
    }
}
