using Server.Domain.Models.Defaults.Interface;
using Server.Domain.Models.Defaults.PropertyModel;
using Server.Domain.Models.Sources.Definitions;
using Shared.Data.Models.Sources;
using Shared.Data.Models.Sources.Defaults.Interface;
using Shared.Data.Models.Sources.Defaults.PropertyModel;

namespace Shared.Sources.Translators.Sources.Default.CommonTranslator
{
    public abstract class BorderTranslators : AspectRatioTranslator
    {
        public void SetBorderColours(SourceBase source, ISourceDefaults defaults)
        {
            if (source.Defaults.Defaults.ContainsKey(Data.Models.Sources.Defaults.Enum.DefaultTypesDb.BorderColourNotSelectable))
            {
                var borderColourNotSelectableDefaultDb = (ColourPropertyDefaultDb)source.Defaults.Defaults[Data.Models.Sources.Defaults.Enum.DefaultTypesDb.BorderColourNotSelectable];
                if (borderColourNotSelectableDefaultDb != null)
                {
                    defaults.Defaults[Server.Domain.Models.Defaults.Enum.DefaultTypes.BorderColourNotSelectable] = new ColourPropertyDefault(borderColourNotSelectableDefaultDb.DefaultValue);
                }
            }

            if (source.Defaults.Defaults.ContainsKey(Data.Models.Sources.Defaults.Enum.DefaultTypesDb.BorderColourSelectable))
            {
                var borderColourSelectableDefaultDb = (ColourPropertyDefaultDb)source.Defaults.Defaults[Data.Models.Sources.Defaults.Enum.DefaultTypesDb.BorderColourSelectable];
                if (borderColourSelectableDefaultDb != null)
                {
                    defaults.Defaults[Server.Domain.Models.Defaults.Enum.DefaultTypes.BorderColourSelectable] = new ColourPropertyDefault(borderColourSelectableDefaultDb.DefaultValue);
                }
            }
        }

        public void SetBorderColoursDb(ISourceDefinition source, ISourceDefaultsDb defaults)
        {
            var borderColourNotSelectableDefault = (ColourPropertyDefault)source.Defaults.Defaults[Server.Domain.Models.Defaults.Enum.DefaultTypes.BorderColourNotSelectable];
            defaults.Defaults.Add(Data.Models.Sources.Defaults.Enum.DefaultTypesDb.BorderColourNotSelectable, borderColourNotSelectableDefault != null ? new ColourPropertyDefaultDb(borderColourNotSelectableDefault.DefaultValue) : null);

            var borderColourSelectableDefault = (ColourPropertyDefault)source.Defaults.Defaults[Server.Domain.Models.Defaults.Enum.DefaultTypes.BorderColourSelectable];
            defaults.Defaults.Add(Data.Models.Sources.Defaults.Enum.DefaultTypesDb.BorderColourSelectable, borderColourSelectableDefault != null ? new ColourPropertyDefaultDb(borderColourSelectableDefault.DefaultValue) : null);
        }
    }
}
