using System;
using Server.Domain.Models.Sources.Definitions;
using Shared.Data.Models.Sources;

namespace Shared.Sources.Translators.Sources
{
    /// <summary>
    /// Provides the ability to translate instances of a specific type of <see cref="SourceBase"/> into
    /// a corresponding type of <see cref="SourceDefinitionBase"/>. 
    /// </summary>
    internal interface ISourceTranslator
    {
        /// <summary>
        /// Gets the <see cref="Type"/> of <see cref="SourceBase"/>.
        /// </summary>
        Type SourceType { get; }

        /// <summary>
        /// Gets the <see cref="Type"/> of <see cref="SourceDefinitionBase"/>.
        /// </summary>
        Type DefinitionType { get; }

        /// <summary>
        /// Translate the specified <see cref="SourceBase"/> instance into an instance of 
        /// <see cref="SourceDefinitionBase"/> and return.
        /// </summary>
        /// <param name="source">
        /// <see cref="SourceBase"/> instance to translate
        /// </param>
        SourceDefinitionBase TranslateSourceToDefinition(SourceBase source);

        /// <summary>
        /// Translate the specified <see cref="SourceDefinitionBase"/> instance into an instance of 
        /// <see cref="SourceBase"/> and return.
        /// </summary>
        /// <param name="sourceDefinition">
        /// <see cref="SourceDefinitionBase"/> instance to translate
        /// </param>
        SourceBase TranslateDefinitionToSource(SourceDefinitionBase sourceDefinition);
    }
}
