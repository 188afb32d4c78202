/*
 * Handle returned by CreateArea, consumed by AssignAreaContent and DestroyArea.
 */
namespace NativeAPIs.VfxManaged.Osd.SafeHandles
{
    public class OsdSafeAreaHandle : OsdSafeHandleBase
    {
    }
}
