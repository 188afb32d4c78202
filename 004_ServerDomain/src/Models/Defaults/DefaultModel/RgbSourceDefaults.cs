/*
 * Builds the default property table for Rgb sources on top of the base FrameColour entry. With
 * isProviderDefault true, each key gets a value: keep aspect ratio, no rotation, weave
 * deinterlacing, automatic pixel format and the border colours. With false, every key is present
 * with a null value.
 */
namespace Server.Domain.Models.Defaults.DefaultModel
{
    using PropertyModel;

    using Server.Domain.Models.Defaults.Enum;
    using Server.Domain.Models.Defaults.Interface;

    public class RgbSourceDefaults : SourceDefaultBase, ISourceDefaults
    {
        public RgbSourceDefaults(bool isProviderDefault)
        {
            // Dictionary.Add throws on a duplicate key, so no key added here may repeat
            // FrameColour from the base constructor.
            this.Defaults.Add(DefaultTypes.AspectRatio, isProviderDefault ? new BoolPropertyDefault(true) : null);
            this.Defaults.Add(DefaultTypes.Rotation, isProviderDefault ? new EnumPropertyDefault(NativeAPIs.Shared.Rgb.Enums.RotationAngle.RotationAngle0) : null);
            this.Defaults.Add(DefaultTypes.Deinterlace, isProviderDefault ? new EnumPropertyDefault(NativeAPIs.Shared.Rgb.Enums.Interlacing.Weave) : null);
            this.Defaults.Add(DefaultTypes.PixelFormat, isProviderDefault ? new EnumPropertyDefault(NativeAPIs.Shared.Rgb.Enums.RgbPixelFormatUserFacing.Auto) : null);
            this.Defaults.Add(DefaultTypes.BorderColour, isProviderDefault ? new ColourPropertyDefault(System.Windows.Media.Color.FromArgb(128, 255, 79, 79)) : null);
            this.Defaults.Add(DefaultTypes.BorderAltColour, isProviderDefault ? new ColourPropertyDefault(System.Windows.Media.Colors.Transparent) : null);
        }
    }
}
