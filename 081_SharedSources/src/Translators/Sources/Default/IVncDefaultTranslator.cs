using Server.Domain.Models.Defaults.Interface;
using Server.Domain.Models.Sources.Definitions;
using Shared.Data.Models.Sources;
using Shared.Data.Models.Sources.Defaults.Interface;

namespace Shared.Sources.Translators.Sources.Default
{
    public interface IVncDefaultTranslator
    {
        /// <summary>
        /// Creates the <see cref="ISourceDefaults"/> for <see cref="VncSourceDefinition"/>
        /// </summary>
        /// <param name="source">
        /// <see cref="VncSource"/> instance to translate
        /// </param>
        ISourceDefaults CreateSourceDefaults(VncSource source);

        /// <summary>
        /// Creates the <see cref="ISourceDefaultsDb"/> for <see cref="VncSourceDefinition"/>
        /// </summary>
        /// <param name="source">
        /// <see cref="VncSourceDefinition"/> instance to translate
        /// </param>
        ISourceDefaultsDb CreateSourceDefaultsDb(VncSourceDefinition source);
    }
}
