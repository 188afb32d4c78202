/*
 * Handle returned by CreateTextFormat, consumed by CreateText and DestroyTextFormat.
 */
namespace NativeAPIs.VfxManaged.Osd.SafeHandles
{
    public class OsdSafeTextFormatHandle : OsdSafeHandleBase
    {
    }
}
