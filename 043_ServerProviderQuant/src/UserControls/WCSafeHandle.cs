using System;
using Microsoft.Win32.SafeHandles;

namespace Server.Provider.Quant.UserControls
{
    /// <summary>
    /// Holds the window handle of the splash screen's host container. The container owns and
    /// destroys the window, so releasing here only forgets the handle.
    /// </summary>
    public class WCSafeHandle : SafeHandleZeroOrMinusOneIsInvalid
    {
        public WCSafeHandle(IntPtr windowHandle) : base(false)
        {
            SetHandle(windowHandle);
        }

        protected override bool ReleaseHandle()
        {
            handle = IntPtr.Zero;
            return true;
        }
    }
}
