/*
 * Maps quant sources between the data model and the domain definition. Each direction copies the
 * window details field by field between two distinct QuantSourceWindow classes. It then builds the
 * outer object and takes its defaults from an injected default translator. Definitions produced
 * here are always marked as permanent.
 */
using Server.Domain.Enums;
using Server.Domain.Models.Sources;
using Server.Domain.Models.Sources.Definitions;
using Shared.Data.Models.Sources;
using Shared.Sources.Translators.Sources.Default;

namespace Shared.Sources.Translators.Sources
{
    /// <summary>
    /// Translates quant sources and their definitions.
    /// </summary>
    internal class QuantSourceTranslator : SourceTranslatorBase<QuantSource, QuantSourceDefinition>, IQuantSourceTranslator
    {
        /// <summary>
        /// Supplies the defaults in both directions: CreateSourceDefaults when reading a source,
        /// and CreateSourceDefaultsDb when writing one.
        /// </summary>
        private readonly IQuantDefaultTranslator defaultTranslator;
        
        public QuantSourceTranslator(IQuantDefaultTranslator defaultTranslator)
        {
            this.defaultTranslator = defaultTranslator;
        }

        /// <summary>
        /// Translate source to definition.
        /// </summary>
        /// <param name="source">Source to translate.</param>
        /// <returns> The <see cref="QuantSourceDefinition"/>.</returns>
        protected override QuantSourceDefinition TranslateSourceToDefinition(QuantSource source)
        {
            // The type is fully qualified because both imported namespaces define a
            // QuantSourceWindow. All eleven properties are copied one to one, so a property added
            // to either class must be added here and in the reverse copy. A null QuantSourceWindow
            // on the source throws NullReferenceException.
            var quantSourceWindow = new Server.Domain.Models.Sources.QuantSourceWindow
            {
                AreaUnscaled_rDuVmm = source.QuantSourceWindow.AreaUnscaled_rDuVmm,
                DesktopName = source.QuantSourceWindow.DesktopName,
                FullExePath = source.QuantSourceWindow.FullExePath,
                FullFilePath = source.QuantSourceWindow.FullFilePath,
                IconBase64 = source.QuantSourceWindow.IconBase64,
                PreloadId = source.QuantSourceWindow.PreloadId,
                PwIdStr = source.QuantSourceWindow.PwIdStr,
                ScDId = source.QuantSourceWindow.ScDId,
                ScId = source.QuantSourceWindow.ScId,
                SwIdStr = source.QuantSourceWindow.SwIdStr,
                Title = source.QuantSourceWindow.Title
            };

            // A null WallId becomes 0, and Lifetime is fixed to Permanent for every translated
            // source.
            var result = new QuantSourceDefinition(source.SourceId, source.Name, source.WallId.GetValueOrDefault(), quantSourceWindow)
            {
                Id = source.Id,
                Lifetime = SourceDefinitionLifetime.Permanent,
                Defaults = defaultTranslator.CreateSourceDefaults(source)
            };

            // The returned window object is new, so later changes to the source's window do not
            // reach it through this mapping.
            return result;
        }

        /// <summary>
        /// Translate definition to source.
        /// </summary>
        /// <param name="sourceDefinition">Source definition to translate.</param>
        /// <returns> The <see cref="QuantSource"/>.</returns>
        protected override QuantSource TranslateDefinitionToSource(QuantSourceDefinition sourceDefinition)
        {
            // Inside the Shared.Sources namespace, Data.Models resolves to Shared.Data.Models,
            // which selects the data-model window class. The definition's window must not be null.
            var quantSourceWindow = new Data.Models.Sources.QuantSourceWindow
            {
                AreaUnscaled_rDuVmm = sourceDefinition.QuantSourceWindow.AreaUnscaled_rDuVmm,
                DesktopName = sourceDefinition.QuantSourceWindow.DesktopName,
                FullExePath = sourceDefinition.QuantSourceWindow.FullExePath,
                FullFilePath = sourceDefinition.QuantSourceWindow.FullFilePath,
                IconBase64 = sourceDefinition.QuantSourceWindow.IconBase64,
                PreloadId = sourceDefinition.QuantSourceWindow.PreloadId,
                PwIdStr = sourceDefinition.QuantSourceWindow.PwIdStr,
                ScDId = sourceDefinition.QuantSourceWindow.ScDId,
                ScId = sourceDefinition.QuantSourceWindow.ScId,
                SwIdStr = sourceDefinition.QuantSourceWindow.SwIdStr,
                Title = sourceDefinition.QuantSourceWindow.Title
            };

            // Id is copied here before the helper call, together with the rebuilt window and the
            // stored form of the defaults.
            var source = new QuantSource
            {
                Id = sourceDefinition.Id, 
                QuantSourceWindow = quantSourceWindow,
                Defaults = defaultTranslator.CreateSourceDefaultsDb(sourceDefinition)
            };

            // The helper receives the definition, this source and the wall id for the remaining
            // common fields.
            return SourceTranslatorHelper.CopyDefinitionToSource(sourceDefinition, source, sourceDefinition.WallId);
        }
    }
}
