/*
 * Exception raised when a window border is recoloured or reconfigured before it has a live drawing
 * context.
 */
using System;

namespace NativeAPIs.VfxEasy.Borders.Exceptions
{
    public class BorderNotInitialisedException : Exception
    {
        public BorderNotInitialisedException()
        {
        }
    }
}
