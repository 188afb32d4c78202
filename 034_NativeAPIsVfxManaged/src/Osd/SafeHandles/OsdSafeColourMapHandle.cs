/*
 * Handle returned by CreateColourMap, consumed by CreateText and DestroyColourMap.
 */
namespace NativeAPIs.VfxManaged.Osd.SafeHandles
{
    public class OsdSafeColourMapHandle : OsdSafeHandleBase
    {

    }
}
