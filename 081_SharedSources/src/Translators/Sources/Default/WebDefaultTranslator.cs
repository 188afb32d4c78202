using Server.Domain.Models.Defaults.DefaultModel;
using Server.Domain.Models.Defaults.Enum;
using Shared.Data.Models.Sources.Defaults.Enum;
using Server.Domain.Models.Defaults.Interface;
using Server.Domain.Models.Defaults.PropertyModel;
using Server.Domain.Models.Sources.Definitions;
using Shared.Data.Models.Sources;
using Shared.Data.Models.Sources.Defaults;
using Shared.Data.Models.Sources.Defaults.Interface;
using Shared.Data.Models.Sources.Defaults.PropertyModel;
using Shared.Sources.Translators.Sources.Default.CommonTranslator;

namespace Shared.Sources.Translators.Sources.Default
{
    public class WebDefaultTranslator : FrameColourTranslator, IWebDefaultTranslator
    {
        public ISourceDefaults CreateSourceDefaults(WebSource source)
        {
            var webSourceDefaults = new WebSourceDefaults(false);
            if (source.Defaults == null)
            {
                return webSourceDefaults;
            }

            var horizontalAlignmentDefaultDb = (IntPropertyDefaultDb)source.Defaults.Defaults[DefaultTypesDb.HorizontalAlignment];
            if (horizontalAlignmentDefaultDb != null)
            {
                webSourceDefaults.Defaults[DefaultTypes.HorizontalAlignment] = new IntPropertyDefault(horizontalAlignmentDefaultDb.DefaultValue);
            }

            var verticalAlignmentDefaultDb = (IntPropertyDefaultDb)source.Defaults.Defaults[DefaultTypesDb.VerticalAlignment];
            if (verticalAlignmentDefaultDb != null)
            {
                webSourceDefaults.Defaults[DefaultTypes.VerticalAlignment] = new IntPropertyDefault(verticalAlignmentDefaultDb.DefaultValue);
            }

            var minimumWidthDefaultDb = (IntPropertyDefaultDb)source.Defaults.Defaults[DefaultTypesDb.MinimumWidth];
            if (minimumWidthDefaultDb != null)
            {
                webSourceDefaults.Defaults[DefaultTypes.MinimumWidth] = new IntPropertyDefault(minimumWidthDefaultDb.DefaultValue);
            }

            var minimumHeightDefaultDb = (IntPropertyDefaultDb)source.Defaults.Defaults[DefaultTypesDb.MinimumHeight];
            if (minimumHeightDefaultDb != null)
            {
                webSourceDefaults.Defaults[DefaultTypes.MinimumHeight] = new IntPropertyDefault(minimumHeightDefaultDb.DefaultValue);
            }

            SetFrameColour(source, webSourceDefaults);

            return webSourceDefaults;
        }

        public ISourceDefaultsDb CreateSourceDefaultsDb(WebSourceDefinition source)
        {
            var defaults = new SourceDefaultsDb();

            var horizontalAlignmentDefault = (IntPropertyDefault)source.Defaults.Defaults[DefaultTypes.HorizontalAlignment];
            defaults.Defaults.Add(DefaultTypesDb.HorizontalAlignment, horizontalAlignmentDefault != null ? new IntPropertyDefaultDb(horizontalAlignmentDefault.DefaultValue) : null);

            var verticalAlignmentDefault = (IntPropertyDefault)source.Defaults.Defaults[DefaultTypes.VerticalAlignment];
            defaults.Defaults.Add(DefaultTypesDb.VerticalAlignment, verticalAlignmentDefault != null ? new IntPropertyDefaultDb(verticalAlignmentDefault.DefaultValue) : null);

            var minimumWidthDefault = (IntPropertyDefault)source.Defaults.Defaults[DefaultTypes.MinimumWidth];
            defaults.Defaults.Add(DefaultTypesDb.MinimumWidth, minimumWidthDefault != null ? new IntPropertyDefaultDb(minimumWidthDefault.DefaultValue) : null);

            var minimumHeightDefault = (IntPropertyDefault)source.Defaults.Defaults[DefaultTypes.MinimumHeight];
            defaults.Defaults.Add(DefaultTypesDb.MinimumHeight, minimumHeightDefault != null ? new IntPropertyDefaultDb(minimumHeightDefault.DefaultValue) : null);

            SetFrameColourDb(source, defaults);

            return defaults;
        }
    } 
}
