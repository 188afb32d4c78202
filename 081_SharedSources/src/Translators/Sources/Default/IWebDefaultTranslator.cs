using Server.Domain.Models.Defaults.Interface;
using Server.Domain.Models.Sources.Definitions;
using Shared.Data.Models.Sources;
using Shared.Data.Models.Sources.Defaults.Interface;

namespace Shared.Sources.Translators.Sources.Default
{
    public interface IWebDefaultTranslator
    {
        /// <summary>
        /// Creates the <see cref="ISourceDefaults"/> for <see cref="WebSourceDefinition"/>
        /// </summary>
        /// <param name="source">
        /// <see cref="WebSource"/> instance to translate
        /// </param>
        ISourceDefaults CreateSourceDefaults(WebSource source);

        /// <summary>
        /// Creates the <see cref="ISourceDefaultsDb"/> for <see cref="WebSourceDefinition"/>
        /// </summary>
        /// <param name="source">
        /// <see cref="WebSourceDefinition"/> instance to translate
        /// </param>
        ISourceDefaultsDb CreateSourceDefaultsDb(WebSourceDefinition source);
    }
}
