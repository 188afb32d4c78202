/*
 * A border attached to a window by its handle and later disposed.
 */
using System;

namespace NativeAPIs.Shared.Vfx.Interfaces
{
    public interface IBorder
    {
        void AttachToWindow(IntPtr handleToWindow);
        void Dispose();
    }
}
