using Server.Domain.Models.Defaults;
using Server.Domain.Models.Defaults.Interface;
using Server.Domain.Models.Sources.Definitions;
using Shared.Data.Models.Sources;
using Shared.Data.Models.Sources.Defaults.Interface;

namespace Shared.Sources.Translators.Sources.Default
{
    public interface IAccDefaultTranslator
    {
        /// <summary>
        /// Creates the <see cref="ISourceDefaults"/> for <see cref="AccSource"/>
        /// </summary>
        /// <param name="source">
        /// <see cref="AccSource"/> instance to translate
        /// </param>
        ISourceDefaults CreateSourceDefaults(AccSource source);

        /// <summary>
        /// Creates the <see cref="ISourceDefaultsDb"/> for <see cref="AccSourceDefinition"/>
        /// </summary>
        /// <param name="source">
        /// <see cref="AccSourceDefinition"/> instance to translate
        /// </param>
        ISourceDefaultsDb CreateSourceDefaultsDb(AccSourceDefinition source);
    }
}
