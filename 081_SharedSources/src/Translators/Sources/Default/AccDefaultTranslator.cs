/*
 * Builds default settings for an Acc source in both directions: from the data-side source into an
 * AccSourceDefaults, and from the server-side definition into a SourceDefaultsDb. Aspect ratio and
 * frame colour are the only values carried, copied by inherited Set helpers.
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
    public class AccDefaultTranslator : AspectRatioTranslator, IAccDefaultTranslator
    {
        public ISourceDefaults CreateSourceDefaults(AccSource source)
        {
            var defaults = new AccSourceDefaults(false);
            // When the source has no defaults, the new AccSourceDefaults(false) object is returned
            // as is, and neither setter runs.
            if (source.Defaults == null)
            {
                return defaults;
            }

            SetAspectRatio(source, defaults);
            SetFrameColour(source, defaults);

            return defaults;
        }

        /// <summary>
        /// This direction has no null check, so both setters always run against the definition.
        /// </summary>
        public ISourceDefaultsDb CreateSourceDefaultsDb(AccSourceDefinition source)
        {
            var defaults = new SourceDefaultsDb();

            SetAspectRatioDb(source, defaults);
            SetFrameColourDb(source, defaults);

            return defaults;
        }
    }
}
