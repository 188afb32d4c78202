/*
 * Translates MsWord source defaults in both directions: CreateSourceDefaults turns an MsWordSource
 * into a SourceDefaultBase, and CreateSourceDefaultsDb turns an MsWordSourceDefinition into a
 * SourceDefaultsDb. The frame colour is the only default handled here. The inherited
 * FrameColourTranslator helpers copy it, so each method just creates the target object and passes
 * it along.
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
    ///     Translator for MsWord source defaults analysis.
    /// </summary>
    public class MsWordDefaultTranslator : FrameColourTranslator, IMsWordDefaultTranslator
    {
        /// <inheritdoc cref="IMsWordDefaultTranslator.CreateSourceDefaults(MsWordSource)" />
        public ISourceDefaults CreateSourceDefaults(MsWordSource source)
        {
            var sourceDefaults = new SourceDefaultBase();

            // When the source has no stored defaults, the caller gets the new, unfilled object
            // rather than null.
            if (source.Defaults == null)
            {
                return sourceDefaults;
            }

            SetFrameColour(source, sourceDefaults);

            return sourceDefaults;
        }

        /// <inheritdoc cref="IMsWordDefaultTranslator.CreateSourceDefaultsDb(MsWordSourceDefinition)" />
        public ISourceDefaultsDb CreateSourceDefaultsDb(MsWordSourceDefinition source)
        {
            var sourceDefaultsDb = new SourceDefaultsDb();

            SetFrameColourDb(source, sourceDefaultsDb);

            return sourceDefaultsDb;
        }
    }
}
