/*
 * Declares the shared context lifecycle: CreateContext takes a window handle and context type, and
 * DestroyContext takes the returned handle.
 */
using NativeAPIs.VfxManaged.Common.Enums;
using NativeAPIs.VfxManaged.Common.SafeHandles;
using System;

namespace NativeAPIs.VfxManaged
{
    public interface IVfxManagedCommon
    {
        VfxSafeContextHandle CreateContext(IntPtr windowHandle, VfxContextType contextType);

        void DestroyContext(VfxSafeContextHandle contextHandle);
    }
}
