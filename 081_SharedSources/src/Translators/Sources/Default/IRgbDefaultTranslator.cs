using Server.Domain.Models.Defaults.Interface;
using Server.Domain.Models.Sources.Definitions;
using Shared.Data.Models.Sources;
using Shared.Data.Models.Sources.Defaults.Interface;

namespace Shared.Sources.Translators.Sources.Default
{
    public interface IRgbDefaultTranslator
    {
        /// <summary>
        /// Creates the <see cref="ISourceDefaults"/> for <see cref="RgbSourceDefinition"/>
        /// </summary>
        /// <param name="source">
        /// <see cref="RgbSource"/> instance to translate
        /// </param>
        ISourceDefaults CreateSourceDefaults(RgbSource source);

        /// <summary>
        /// Creates the <see cref="ISourceDefaultsDb"/> for <see cref="RgbSourceDefinition"/>
        /// </summary>
        /// <param name="source">
        /// <see cref="RgbSourceDefinition"/> instance to translate
        /// </param>
        ISourceDefaultsDb CreateSourceDefaultsDb(RgbSourceDefinition source);
    }
}
