using Server.Domain.Models.Defaults.Interface;
using Server.Domain.Models.Sources.Definitions;
using Shared.Data.Models.Sources;
using Shared.Data.Models.Sources.Defaults.Interface;

namespace Shared.Sources.Translators.Sources.Default
{
    public interface IMsWordDefaultTranslator
    {
        /// <summary>
        /// Creates the <see cref="ISourceDefaults"/> for <see cref="MsWordSourceDefinition"/>
        /// </summary>
        /// <param name="source">
        /// <see cref="MsWordSource"/> instance to translate
        /// </param>
        ISourceDefaults CreateSourceDefaults(MsWordSource source);

        /// <summary>
        /// Creates the <see cref="ISourceDefaultsDb"/>> for <see cref="MsWordSourceDefinition"/>
        /// </summary>
        /// <param name="source">
        /// <see cref="MsWordSourceDefinition"/> instance to translate
        /// </param>
        ISourceDefaultsDb CreateSourceDefaultsDb(
            MsWordSourceDefinition source);
    }
}
