/*
 * Extends URI translation for web sources with defaults and a browser control type. The type is an
 * int on the data side and a DefinitionBrowserControlType on the definition side, and it is cast
 * in each direction, so their numeric values must line up.
 */
using Server.Domain.Models.Sources.Definitions;
using Shared.Data.Models.Sources;
using Shared.Sources.Translators.Sources.Default;

namespace Shared.Sources.Translators.Sources
{
    internal class WebSourceTranslator : UriSourceTranslator<WebSource, WebSourceDefinition>, IWebSourceTranslator
    {
        private readonly IWebDefaultTranslator defaultTranslator;

        public WebSourceTranslator(IWebDefaultTranslator defaultTranslator)
        {
            this.defaultTranslator = defaultTranslator;
        }

        protected override WebSourceDefinition TranslateSourceToDefinition(WebSource source)
        {
            // The base method fills the common fields and tags first. This override then adds the
            // web-specific ones.
            var returnValue = base.TranslateSourceToDefinition(source);

            returnValue.Defaults = defaultTranslator.CreateSourceDefaults(source);
            returnValue.BrowserControlType = (Server.Domain.Enums.DefinitionBrowserControlType)source.BrowserControlType;
            return returnValue;
		}

        protected override WebSource TranslateDefinitionToSource(WebSourceDefinition sourceDefinition)
        {
            var result = base.TranslateDefinitionToSource(sourceDefinition);

            result.Defaults = defaultTranslator.CreateSourceDefaultsDb(sourceDefinition);
            // The enum is stored as its numeric value, matching the cast used in the other
            // direction.
            result.BrowserControlType = (int)sourceDefinition.BrowserControlType;
            return result;
        }
    }
}
