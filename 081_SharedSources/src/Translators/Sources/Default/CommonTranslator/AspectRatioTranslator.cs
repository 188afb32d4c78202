using Server.Domain.Models.Defaults.Interface;
using Server.Domain.Models.Defaults.PropertyModel;
using Server.Domain.Models.Sources.Definitions;
using Shared.Data.Models.Sources;
using Shared.Data.Models.Sources.Defaults.Interface;
using Shared.Data.Models.Sources.Defaults.PropertyModel;

namespace Shared.Sources.Translators.Sources.Default.CommonTranslator
{
    public abstract class AspectRatioTranslator : FrameColourTranslator
    {
        public void SetAspectRatio(SourceBase source, ISourceDefaults defaults)
        {
            var aspectRatioLockedDefaultDb = (BoolPropertyDefaultDb)source.Defaults.Defaults[Data.Models.Sources.Defaults.Enum.DefaultTypesDb.AspectRatioLocked];
            if (aspectRatioLockedDefaultDb != null)
            {
                defaults.Defaults[Server.Domain.Models.Defaults.Enum.DefaultTypes.AspectRatioLocked] = new BoolPropertyDefault(aspectRatioLockedDefaultDb.DefaultValue);
            }
        }

        public void SetAspectRatioDb(ISourceDefinition source, ISourceDefaultsDb defaults)
        {
            var aspectRatioLockedDefault = (BoolPropertyDefault)source.Defaults.Defaults[Server.Domain.Models.Defaults.Enum.DefaultTypes.AspectRatioLocked];
            defaults.Defaults.Add(Data.Models.Sources.Defaults.Enum.DefaultTypesDb.AspectRatioLocked, aspectRatioLockedDefault != null ? new BoolPropertyDefaultDb(aspectRatioLockedDefault.DefaultValue) : null);
        }
    }
}
