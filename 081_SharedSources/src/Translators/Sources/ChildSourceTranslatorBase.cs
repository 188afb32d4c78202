/*
 * Adds an untyped surface for child sources to the typed source translator. Callers hold a child
 * only as ChildSourceBase or ISourceDefinition. The public methods cast these to the closed
 * generic types and forward them to abstract typed methods that each concrete translator
 * implements. The two Type properties report those closed types, which the casts require the
 * inputs to match.
 */
using System;
using System.Collections.Generic;
using Server.Domain.Models.Sources.Definitions;
using Shared.Data.Models.Sources;

namespace Shared.Sources.Translators.Sources
{
    internal abstract class ChildSourceTranslatorBase<TSource, TSourceDefinition, TChildSource, TChildSourceDefinition> 
            : SourceTranslatorBase<TSource, TSourceDefinition>, IChildSourceTranslator
        where TSource : SourceBase
        where TSourceDefinition : SourceDefinitionBase
        where TChildSource : ChildSourceBase
        where TChildSourceDefinition : ChildSourceDefinition<TSourceDefinition>
    {
        /// <summary>
        /// The existing definitions are passed in so an implementation can look up the child's
        /// parent among them.
        /// </summary>
        protected abstract TChildSourceDefinition TranslateChildSourceToDefinition(
            TChildSource childSource, IEnumerable<ISourceDefinition> existingSourceDefinitions);

        protected abstract TChildSourceDefinition TranslateChildSourceToDefinitionWithoutParent(TChildSource childSource);

        protected abstract TChildSource TranslateChildDefinitionToSource(TChildSourceDefinition childSourceDefinition);

        public Type ChildDefinitionType => typeof(TChildSourceDefinition);

        public Type ChildSourceType => typeof(TChildSource);

        public SourceDefinitionBase TranslateChildSourceToDefinition(ChildSourceBase childSourceBase,
            IEnumerable<ISourceDefinition> existingSourceDefinitions)
        {
            // A child of any other type throws InvalidCastException here. A null passes the cast
            // and reaches the typed method as null.
            var childSource = (TChildSource)childSourceBase;
            return TranslateChildSourceToDefinition(childSource, existingSourceDefinitions);
        }

        public SourceDefinitionBase TranslateChildSourceToDefinitionWithoutParent(ChildSourceBase childSourceBase)
        {
            var childSource = (TChildSource)childSourceBase;
            return TranslateChildSourceToDefinitionWithoutParent(childSource);
        }

        public SourceBase TranslateChildDefinitionToSource(ISourceDefinition childSourceDefinition)
        {
            // Follows the same cast rule as above, applied to definitions.
            var childSourceDefinitionTyped = (TChildSourceDefinition)childSourceDefinition;
            return TranslateChildDefinitionToSource(childSourceDefinitionTyped);
        }
    }
}
