using Server.Domain.Models.Defaults.Interface;
using Server.Domain.Models.Sources.Definitions;
using Shared.Data.Models.Sources;
using Shared.Data.Models.Sources.Defaults.Interface;

namespace Shared.Sources.Translators.Sources.Default
{
    public interface IPdfDefaultTranslator
    {
        /// <summary>
        /// Creates the <see cref="ISourceDefaults"/> for <see cref="PdfSourceDefinition"/>
        /// </summary>
        /// <param name="source">
        /// <see cref="PdfSource"/> instance to translate
        /// </param>
        ISourceDefaults CreateSourceDefaults(PdfSource source);

        /// <summary>
        /// Creates the <see cref="ISourceDefaultsDb"/> for <see cref="PdfSourceDefinition"/>
        /// </summary>
        /// <param name="source">
        /// <see cref="PdfSourceDefinition"/> instance to translate
        /// </param>
        ISourceDefaultsDb CreateSourceDefaultsDb(PdfSourceDefinition source);
    }
}
