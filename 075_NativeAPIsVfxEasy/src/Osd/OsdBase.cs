/*
 * Base for OSD elements, holding the backend that derived classes call. Derived classes may swap
 * it through the protected setter.
 */
using NativeAPIs.VfxManaged.Osd;

namespace NativeAPIs.VfxEasy.Osd
{
	public class OsdBase
	{
        public OsdBase(IVfxManagedOsd vfxOsd)
		{
		    VfxManagedOsd = vfxOsd;
		}

        protected IVfxManagedOsd VfxManagedOsd { get; set; }
	}
}
