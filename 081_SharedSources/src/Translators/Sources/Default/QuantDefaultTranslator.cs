/*
 * Translates Quant source defaults in both directions: CreateSourceDefaults turns a QuantSource
 * into a SourceDefaultBase, and CreateSourceDefaultsDb turns a QuantSourceDefinition into a
 * SourceDefaultsDb. The frame colour is the only default handled here. The inherited
 * FrameColourTranslator helpers do the copying, so each method only creates the target object and
 * passes it along.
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
    ///     Translator for Quant source defaults analysis.
    /// </summary>
    public class QuantDefaultTranslator : FrameColourTranslator, IQuantDefaultTranslator
    {
        /// <inheritdoc cref="IQuantDefaultTranslator.CreateSourceDefaults(QuantSource)" />
        public ISourceDefaults CreateSourceDefaults(QuantSource source)
        {
            var sourceDefaults = new SourceDefaultBase();

            // When the source has no stored defaults, the new, unfilled object is returned instead
            // of null.
            if (source.Defaults == null)
            {
                return sourceDefaults;
            }

            SetFrameColour(source, sourceDefaults);

            return sourceDefaults;
        }

        /// <inheritdoc cref="IQuantDefaultTranslator.CreateSourceDefaultsDb(QuantSourceDefinition)" />
        public ISourceDefaultsDb CreateSourceDefaultsDb(QuantSourceDefinition source)
        {
            var sourceDefaultsDb = new SourceDefaultsDb();

            SetFrameColourDb(source, sourceDefaultsDb);

            return sourceDefaultsDb;
        }
    }
}
