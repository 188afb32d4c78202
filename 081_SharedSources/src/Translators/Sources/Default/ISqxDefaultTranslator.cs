using Server.Domain.Models.Defaults.Interface;
using Server.Domain.Models.Sources.Definitions;
using Shared.Data.Models.Sources;
using Shared.Data.Models.Sources.Defaults.Interface;

namespace Shared.Sources.Translators.Sources.Default
{
    public interface ISqxDefaultTranslator
    {
        /// <summary>
        /// Creates the <see cref="ISourceDefaults"/> for <see cref="SqxSourceDefinition"/>
        /// </summary>
        /// <param name="source">
        /// <see cref="SqxSource"/> instance to translate
        /// </param>
        ISourceDefaults CreateSourceDefaults(SqxSource source);

        /// <summary>
        /// Creates the <see cref="ISourceDefaultsDb"/> for <see cref="SqxSourceDefinition"/>
        /// </summary>
        /// <param name="source">
        /// <see cref="SqxSourceDefinition"/> instance to translate
        /// </param>
        ISourceDefaultsDb CreateSourceDefaultsDb(SqxSourceDefinition source);
    }
}
