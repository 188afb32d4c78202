/*
 * Translates image source defaults in both directions: CreateSourceDefaults turns an ImageSource
 * into a SourceDefaultBase, and CreateSourceDefaultsDb turns an ImageSourceDefinition into a
 * SourceDefaultsDb. The frame colour is the only default handled here. The inherited
 * FrameColourTranslator helpers do the copying in each direction, so this class only creates the
 * target object and hands it over.
 */
using Server.Domain.Models.Defaults.DefaultModel;
using Server.Domain.Models.Defaults.Interface;
using Server.Domain.Models.Sources.Definitions;
using Shared.Data.Models.Sources;
using Shared.Data.Models.Sources.Defaults;
using Shared.Data.Models.Sources.Defaults.Interface;
using Shared.Sources.Translators.Sources.Default.CommonTranslator;


namespace Shared.Sources.Translators.Sources.Default
{
    /// <summary>
    ///     Translator for image source defaults analysis.
    /// </summary>
    public class ImageDefaultTranslator : FrameColourTranslator, IImageDefaultTranslator
    {
        /// <inheritdoc cref="IImageDefaultTranslator.CreateSourceDefaults(ImageSource)" />
        public ISourceDefaults CreateSourceDefaults(ImageSource source)
        {
            var sourceDefaults = new SourceDefaultBase();

            // When the source has no stored defaults, the caller gets the freshly constructed,
            // unfilled object rather than null.
            if (source.Defaults == null)
            {
                return sourceDefaults;
            }

            SetFrameColour(source, sourceDefaults);

            return sourceDefaults;
        }

        /// <inheritdoc cref="IImageDefaultTranslator.CreateSourceDefaultsDb(ImageSourceDefinition)" />
        public ISourceDefaultsDb CreateSourceDefaultsDb(ImageSourceDefinition source)
        {
            var sourceDefaultsDb = new SourceDefaultsDb();

            SetFrameColourDb(source, sourceDefaultsDb);

            return sourceDefaultsDb;
        }
    }
}
