using Server.Domain.Models.Defaults.Interface;
using Server.Domain.Models.Defaults.PropertyModel;
using Server.Domain.Models.Sources.Definitions;
using Shared.Data.Models.Sources;
using Shared.Data.Models.Sources.Defaults.Interface;
using Shared.Data.Models.Sources.Defaults.PropertyModel;

namespace Shared.Sources.Translators.Sources.Default.CommonTranslator
{
    public class FrameColourTranslator
    {
        public void SetFrameColour(SourceBase source, ISourceDefaults defaults)
        {
            if (!source.Defaults.Defaults.ContainsKey(Data.Models.Sources.Defaults.Enum.DefaultTypesDb.FrameColour)) return;

            var frameColourDefaultDb = (ColourPropertyDefaultDb)source.Defaults.Defaults[Data.Models.Sources.Defaults.Enum.DefaultTypesDb.FrameColour];
            if (frameColourDefaultDb != null)
            {
                defaults.Defaults[Server.Domain.Models.Defaults.Enum.DefaultTypes.FrameColour] = new ColourPropertyDefault(frameColourDefaultDb.DefaultValue);
            }
        }

        public void SetFrameColourDb(ISourceDefinition source, ISourceDefaultsDb defaults)
        {
            var frameColourDefault = (ColourPropertyDefault)source.Defaults.Defaults[Server.Domain.Models.Defaults.Enum.DefaultTypes.FrameColour];
            defaults.Defaults.Add(Data.Models.Sources.Defaults.Enum.DefaultTypesDb.FrameColour, frameColourDefault != null ? new ColourPropertyDefaultDb(frameColourDefault.DefaultValue) : null);
        }
    }
}
