/*
 * Translates MsWord file sources to and from definitions in two steps, like the other file
 * translators: the shared file mapping runs first, then defaults come from the injected default
 * translator.
 */
using Server.Domain.Models.Sources.Definitions;
using Shared.Data.Models.Sources;
using Shared.Sources.Translators.Sources.Default;

namespace Shared.Sources.Translators.Sources
{
    internal class MsWordSourceTranslator : FileSourceTranslator<MsWordSource, MsWordSourceDefinition>, IMsWordSourceTranslator
    {
        private readonly IMsWordDefaultTranslator defaultTranslator;
        
        public MsWordSourceTranslator(IMsWordDefaultTranslator defaultTranslator)
        {
            this.defaultTranslator = defaultTranslator;
        }

        protected override MsWordSourceDefinition TranslateSourceToDefinition(MsWordSource source)
        {
            var result = base.TranslateSourceToDefinition(source);
            // Defaults comes only from the default translator, because the base mapping leaves it
            // unset.
            result.Defaults = defaultTranslator.CreateSourceDefaults(source);

            return result;
        }

        protected override MsWordSource TranslateDefinitionToSource(MsWordSourceDefinition sourceDefinition)
        {
            var result = base.TranslateDefinitionToSource(sourceDefinition);
            // In the reverse step, the definition is handed to CreateSourceDefaultsDb to build the
            // source's defaults.
            result.Defaults = defaultTranslator.CreateSourceDefaultsDb(sourceDefinition);

            return result;
        }
    }
}
