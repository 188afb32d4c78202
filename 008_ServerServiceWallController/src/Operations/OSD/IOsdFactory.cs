/*
 * Groups the OSD text factory, OSD font factory and VFX colour factory as read-only properties, so
 * one dependency supplies all three.
 */
using NativeAPIs.VfxEasy.Common.Factories;
using NativeAPIs.VfxEasy.Osd.Factories;

namespace Server.Service.WallController.Operations.OSD
{
    public interface IOsdFactory
    {
        IOsdTextFactory OsdTextFactory { get; }
        IOsdFontFactory OsdFontFactory { get; }
        IVfxColourFactory VfxColourFactory { get; }
    }
}
