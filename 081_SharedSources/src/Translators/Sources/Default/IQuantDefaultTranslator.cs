using Server.Domain.Models.Defaults.Interface;
using Server.Domain.Models.Sources.Definitions;
using Shared.Data.Models.Sources;
using Shared.Data.Models.Sources.Defaults.Interface;

namespace Shared.Sources.Translators.Sources.Default
{
    public interface IQuantDefaultTranslator
    {
        /// <summary>
        /// Creates the <see cref="ISourceDefaults"/> for <see cref="QuantSourceDefinition"/>
        /// </summary>
        /// <param name="source">
        /// <see cref="QuantSource"/> instance to translate
        /// </param>
        ISourceDefaults CreateSourceDefaults(QuantSource source);

        /// <summary>
        /// Creates the <see cref="ISourceDefaultsDb"/> for <see cref="QuantSourceDefinition"/>
        /// </summary>
        /// <param name="source">
        /// <see cref="QuantSourceDefinition"/> instance to translate
        /// </param>
        ISourceDefaultsDb CreateSourceDefaultsDb(QuantSourceDefinition source);
    }
}
