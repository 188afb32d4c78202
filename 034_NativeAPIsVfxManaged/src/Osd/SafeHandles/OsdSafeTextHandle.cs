/*
 * Handle returned by CreateText, consumed by AssignAreaContent and DestroyText.
 */
namespace NativeAPIs.VfxManaged.Osd.SafeHandles
{
    public class OsdSafeTextHandle : OsdSafeHandleBase
    {
    }
}
