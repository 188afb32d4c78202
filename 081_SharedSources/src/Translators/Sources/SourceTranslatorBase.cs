/*
 * Adapts a strongly typed translator pair to the untyped ISourceTranslator interface. Each public
 * method casts its argument to TSource or TSourceDefinition and forwards it to an abstract typed
 * overload that subclasses implement. DefinitionType and SourceType expose the generic arguments,
 * so the translation service can register one instance under both types.
 */
using System;
using Server.Domain.Models.Sources.Definitions;
using Shared.Data.Models.Sources;

namespace Shared.Sources.Translators.Sources
{
    internal abstract class SourceTranslatorBase<TSource, TSourceDefinition> : ISourceTranslator
        where TSource : SourceBase
        where TSourceDefinition : SourceDefinitionBase
    {
        public Type DefinitionType => typeof(TSourceDefinition);
        public Type SourceType     => typeof(TSource);

        public SourceDefinitionBase TranslateSourceToDefinition(SourceBase source)
        {
            // The explicit cast throws InvalidCastException for a source of another type. The
            // service avoids this by selecting the translator through the runtime type.
            var typedSource = (TSource)source;
            return TranslateSourceToDefinition(typedSource);
        }

        public SourceBase TranslateDefinitionToSource(SourceDefinitionBase sourceDefinition)
        {
            var typedSourceDefinition = (TSourceDefinition)sourceDefinition;
            return TranslateDefinitionToSource(typedSourceDefinition);
        }

        protected abstract TSourceDefinition TranslateSourceToDefinition(TSource source);

        protected abstract TSource TranslateDefinitionToSource(TSourceDefinition sourceDefinition);
    }
}
