/*
 * Translates VNC sources between the two models. Host address, password and port are copied field
 * by field, and defaults are built by the injected IVncDefaultTranslator in each direction. The
 * shared helper adds tags when building a definition, and the common fields when building a
 * source.
 */
using Server.Domain.Models.Sources.Definitions;
using Shared.Data.Models.Sources;
using Shared.Sources.Translators.Sources.Default;

namespace Shared.Sources.Translators.Sources
{
    internal class VncSourceTranslator : SourceTranslatorBase<VncSource, VncSourceDefinition>, IVncSourceTranslator
    {
        private readonly IVncDefaultTranslator defaultTranslator;

        public VncSourceTranslator(IVncDefaultTranslator defaultTranslator)
        {
            this.defaultTranslator = defaultTranslator;
        }

        protected override VncSourceDefinition TranslateSourceToDefinition(VncSource source)
        {
            // Source id, name and wall id go through the constructor. A null WallId becomes
            // Guid.Empty.
            var vncSourceDefinition = new VncSourceDefinition(source.SourceId, source.Name, source.WallId.GetValueOrDefault())
                                      {
                                          Id = source.Id,
                                          HostAddress = source.HostAddress,
                                          Password    = source.Password,
                                          Port        = source.Port
                                      };

            // The defaults are built from the data-side source, so they depend on what that source
            // holds.
            vncSourceDefinition.Defaults = defaultTranslator.CreateSourceDefaults(source);
            
            SourceTranslatorHelper.CopyTagsFromSourceToDefinition(source, vncSourceDefinition);

            return vncSourceDefinition;
        }

        protected override VncSource TranslateDefinitionToSource(VncSourceDefinition sourceDefinition)
        {
            var source = new VncSource
                         {
                             HostAddress = sourceDefinition.HostAddress,
                             Password    = sourceDefinition.Password,
                             Port        = sourceDefinition.Port
                         };

            // Defaults are set before the helper call. The helper copies only identity, tag and
            // wall fields, so it leaves them in place.
            source.Defaults = defaultTranslator.CreateSourceDefaultsDb(sourceDefinition);

            return SourceTranslatorHelper.CopyDefinitionToSource(sourceDefinition, source, sourceDefinition.WallId);
        }
    }
}
