using System;
using System.Collections.Generic;
using Server.Domain.Models.Sources.Definitions;
using Shared.Data.Models.Sources;

namespace Shared.Sources.Translators.Sources
{
    /// <summary>
    /// Provides the ability to translate instances of a specific type of <see cref="ChildSourceBase"/> into
    /// a corresponding type of <see cref="SourceDefinitionBase"/>. 
    /// </summary>
    internal interface IChildSourceTranslator
    {
        /// <summary>
        /// Gets the <see cref="Type"/> of <see cref="ChildSourceBase"/>.
        /// </summary>
        Type ChildSourceType { get; }

        /// <summary>
        /// Gets the <see cref="Type"/> of <see cref="SourceDefinitionBase"/>.
        /// </summary>
        Type ChildDefinitionType { get; }

        /// <summary>
        /// Translate the specified <see cref="ChildSourceBase"/> instance into an instance of 
        /// <see cref="SourceDefinitionBase"/> and return.
        /// </summary>
        /// <param name="childSourceBase">
        /// <see cref="ChildSourceBase"/> instance to translate
        /// </param>
        /// <param name="existingSourceDefinitions">
        /// List of existing <see cref="ISourceDefinition"/> instnaces to be checked before creating a new one.
        /// </param>
        SourceDefinitionBase TranslateChildSourceToDefinition(ChildSourceBase childSourceBase, IEnumerable<ISourceDefinition> existingSourceDefinitions);

        /// <summary>
        /// Translate the specified <see cref="ChildSourceBase"/> instance into an instance of 
        /// <see cref="SourceDefinitionBase"/> and return.
        /// </summary>
        /// <param name="childSourceBase">
        /// <see cref="ChildSourceBase"/> instance to translate
        /// </param>
        SourceDefinitionBase TranslateChildSourceToDefinitionWithoutParent(ChildSourceBase childSourceBase);

        /// <summary>
        /// Translate the specified <see cref="SourceDefinitionBase"/> instance into an instance of 
        /// <see cref="SourceBase"/> and return.
        /// </summary>
        /// <param name="childSourceDefinition">
        /// <see cref="SourceDefinitionBase"/> instance to translate
        /// </param>
        SourceBase TranslateChildDefinitionToSource(ISourceDefinition childSourceDefinition);
    }
}
