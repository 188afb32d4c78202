/*
 * OSD element with no members beyond its base backend reference.
 */
using NativeAPIs.VfxManaged.Osd;

namespace NativeAPIs.VfxEasy.Osd
{
    public class OsdBitmap : OsdBase
    {
        public OsdBitmap(IVfxManagedOsd vfxManagedOsd)
            : base(vfxManagedOsd)
        {
        }
    }
}
