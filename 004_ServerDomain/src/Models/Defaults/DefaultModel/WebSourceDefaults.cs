/*
 * Builds the default property table for web sources on top of the base FrameColour entry. With
 * isProviderDefault true, zoom is 100 and horizontal scroll, vertical scroll and refresh are 0.
 * With false, these keys hold null.
 */
namespace Server.Domain.Models.Defaults.DefaultModel
{
    using ISourceDefaults = Server.Domain.Models.Defaults.Interface.ISourceDefaults;

    using NativeAPIs.ManagedSqx.Enums;

    using PropertyModel;

    using Shared.Data.Enums;

    using Server.Domain.Models.Defaults.Enum;
    using Server.Domain.Models.Defaults.Interface;

    public class WebSourceDefaults : SourceDefaultBase, ISourceDefaults
    {
        public WebSourceDefaults(bool isProviderDefault)
        {
            this.Defaults.Add(DefaultTypes.Zoom, isProviderDefault ? new IntPropertyDefault(100) : null);
            this.Defaults.Add(DefaultTypes.HScroll, isProviderDefault ? new IntPropertyDefault(0) : null);
            this.Defaults.Add(DefaultTypes.VScroll, isProviderDefault ? new IntPropertyDefault(0) : null);
            this.Defaults.Add(DefaultTypes.Refresh, isProviderDefault ? new IntPropertyDefault(0) : null);
        }
    }
}
