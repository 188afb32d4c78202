using Server.Domain.Models.Sources.Definitions;
using Shared.Data.Models.Sources;
using System.Collections.Generic;

namespace Shared.Sources.Translators.Sources
{
    /// <summary>
    /// Provides the ability to translate <see cref="SourceBase"/> instances into
    /// corresponding <see cref="SourceDefinitionBase"/> instances.
    /// </summary>
    public interface ISourceTranslationService
    {
        /// <summary>
        /// Translate the provided <see cref="List{SourceBase}"/> to a collection of <see cref="SourceDefinitionBase"/>
        /// instances.
        /// </summary>
        /// <param name="sources">Source instance to translate</param>
        List<ISourceDefinition> TranslateSourcesToSourceDefinitions(
           List<SourceBase> sources
       );

        /// <summary>
        /// Translates the provided <see cref="SourceBase"/> into the corresponding
        /// <see cref="SourceDefinitionBase"/> instance.
        /// </summary>
        /// <param name="source">
        /// Source instance to translate
        /// </param>
        ISourceDefinition TranslateSourceToSourceDefinition(SourceBase source);

        /// <summary>
        /// Translates the provided <see cref="SourceDefinitionBase"/> into the corresponding
        /// <see cref="SourceBase"/> instance.
        /// </summary>
        /// <param name="sourceDefinition">
        /// Source Definition instance to translate
        /// </param>
        SourceBase TranslateSourceDefinitionToSourceBase(ISourceDefinition sourceDefinition);
    }
}
