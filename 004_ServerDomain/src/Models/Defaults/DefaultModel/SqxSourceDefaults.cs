/*
 * Builds the default property table for Sqx sources on top of the base FrameColour entry.
 * isProviderDefault is optional here and defaults to false, which leaves every value null. With
 * true, the keys get values: 1000 for jitter and caching, the shared border colours, chain audio
 * sync and automatic encryption mode.
 */
namespace Server.Domain.Models.Defaults.DefaultModel
{
    using NativeAPIs.ManagedSqx.Enums;

    using PropertyModel;

    using Server.Domain.Models.Defaults.Enum;
    using Server.Domain.Models.Defaults.Interface;

    using Shared.Data.Enums;

    public class SqxSourceDefaults : SourceDefaultBase
    {
        public SqxSourceDefaults(bool isProviderDefault = false)
        {
            this.Defaults.Add(DefaultTypes.AspectRatio, isProviderDefault ? new BoolPropertyDefault(true) : null);
            this.Defaults.Add(DefaultTypes.Jitter, isProviderDefault ? new IntPropertyDefault(1000) : null);
            this.Defaults.Add(DefaultTypes.Caching, isProviderDefault ? new IntPropertyDefault(1000) : null);
            this.Defaults.Add(DefaultTypes.BorderColour, isProviderDefault ? new ColourPropertyDefault(System.Windows.Media.Color.FromArgb(128, 255, 79, 79)) : null);
            this.Defaults.Add(DefaultTypes.BorderAltColour, isProviderDefault ? new ColourPropertyDefault(System.Windows.Media.Colors.Transparent) : null);
            this.Defaults.Add(DefaultTypes.AudioSynchronisation, isProviderDefault ? new EnumPropertyDefault(SqxSyncMode.Chain) : null);
            this.Defaults.Add(DefaultTypes.EncryptionMode, isProviderDefault ? new EnumPropertyDefault(AesEncryptionMode.Auto) : null);
        }
    }
}
