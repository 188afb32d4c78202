/*
 * Translates image file sources to and from definitions, layering defaults from an injected image
 * default translator over the shared file-based mapping.
 */
using Server.Domain.Models.Sources.Definitions;
using Shared.Data.Models.Sources;
using Shared.Sources.Translators.Sources.Default;

namespace Shared.Sources.Translators.Sources
{
    internal class ImageSourceTranslator : FileSourceTranslator<ImageSource, ImageSourceDefinition>, IImageSourceTranslator
    {
        private readonly IImageDefaultTranslator defaultTranslator;
        
        public ImageSourceTranslator(IImageDefaultTranslator defaultTranslator)
        {
            this.defaultTranslator = defaultTranslator;
        }

        protected override ImageSourceDefinition TranslateSourceToDefinition(ImageSource source)
        {
            var result = base.TranslateSourceToDefinition(source);
            // Defaults is assigned after the base mapping, so the value from the default
            // translator is the one the definition keeps.
            result.Defaults = defaultTranslator.CreateSourceDefaults(source);

            return result;
        }

        protected override ImageSource TranslateDefinitionToSource(ImageSourceDefinition sourceDefinition)
        {
            var result = base.TranslateDefinitionToSource(sourceDefinition);
            // The Db variant builds the stored form of the defaults from the definition.
            result.Defaults = defaultTranslator.CreateSourceDefaultsDb(sourceDefinition);
            
            return result;
        }
    }
}
