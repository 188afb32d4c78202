/*
 * Translates ACC file sources to and from their definitions by reusing the shared file-based
 * mapping and then attaching defaults built by an injected default translator.
 */
using Shared.Sources.Translators.Sources.Default;
using SystemInterface.IO;
using SystemWrapper.IO;
using Server.Domain.Models.Sources.Definitions;
using Shared.Data.Models.Sources;

namespace Shared.Sources.Translators.Sources
{
    internal class AccSourceTranslator : FileSourceTranslator<AccSource, AccSourceDefinition>, IAccSourceTranslator
    {
        private readonly IAccDefaultTranslator defaultTranslator;
        
        public AccSourceTranslator(IAccDefaultTranslator defaultTranslator)
        {
            this.defaultTranslator = defaultTranslator;
        }

        protected override AccSourceDefinition TranslateSourceToDefinition(AccSource source)
        {
            // The base call fills Id, path, name, ids, wall id and tags. Defaults is set
            // afterwards because the base mapping does not touch it.
            var result = base.TranslateSourceToDefinition(source);
            result.Defaults = defaultTranslator.CreateSourceDefaults(source);

            return result;
        }

        protected override AccSource TranslateDefinitionToSource(AccSourceDefinition sourceDefinition)
        {
            var result = base.TranslateDefinitionToSource(sourceDefinition);
            // The reverse direction uses the Db variant of the default builder, which takes the
            // definition rather than the stored source.
            result.Defaults = defaultTranslator.CreateSourceDefaultsDb(sourceDefinition);

            return result;
        }
    }
}
