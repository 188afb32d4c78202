using Server.Domain.Models.Defaults.Interface;
using Server.Domain.Models.Sources.Definitions;
using Shared.Data.Models.Sources;
using Shared.Data.Models.Sources.Defaults.Interface;

namespace Shared.Sources.Translators.Sources.Default
{
    public interface IImageDefaultTranslator
    {
        /// <summary>
        /// Creates the <see cref="ISourceDefaults"/> for <see cref="ImageSourceDefinition"/>
        /// </summary>
        /// <param name="source">
        /// <see cref="ImageSource"/> instance to translate
        /// </param>
        ISourceDefaults CreateSourceDefaults(ImageSource source);

        /// <summary>
        /// Creates the <see cref="ISourceDefaultsDb"/> for <see cref="ImageSourceDefinition"/>
        /// </summary>
        /// <param name="source">
        /// <see cref="ImageSourceDefinition"/> instance to translate
        /// </param>
        ISourceDefaultsDb CreateSourceDefaultsDb(ImageSourceDefinition source);
    }
}
