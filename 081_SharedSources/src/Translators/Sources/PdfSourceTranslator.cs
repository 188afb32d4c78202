/*
 * Translates PDF file sources to and from definitions, reusing the file-based base mapping and
 * adding defaults from the injected PDF default translator.
 */
using Server.Domain.Models.Sources.Definitions;
using Shared.Data.Models.Sources;
using Shared.Sources.Translators.Sources.Default;

namespace Shared.Sources.Translators.Sources
{
    internal class PdfSourceTranslator : FileSourceTranslator<PdfSource, PdfSourceDefinition>, IPdfSourceTranslator
    {
        private readonly IPdfDefaultTranslator defaultTranslator;
        
        public PdfSourceTranslator(IPdfDefaultTranslator defaultTranslator)
        {
            this.defaultTranslator = defaultTranslator;
        }

        protected override PdfSourceDefinition TranslateSourceToDefinition(PdfSource source)
        {
            var result = base.TranslateSourceToDefinition(source);
            // Whatever Defaults the new definition held is replaced with the default translator's
            // result for this source.
            result.Defaults = defaultTranslator.CreateSourceDefaults(source);

            return result;
        }

        protected override PdfSource TranslateDefinitionToSource(PdfSourceDefinition sourceDefinition)
        {
            var result = base.TranslateDefinitionToSource(sourceDefinition);
            // Runs after the base has set the path and passed the remaining fields to the
            // file-based helper.
            result.Defaults = defaultTranslator.CreateSourceDefaultsDb(sourceDefinition);
            
            return result;
        }
    }
}
