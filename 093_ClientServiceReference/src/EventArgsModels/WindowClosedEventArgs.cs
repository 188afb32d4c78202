/*
 * Carries a window handle to event handlers. The handle is kept as a string, exactly as passed.
 */
using System;
using Client.Domain.Models;

namespace Client.ServiceReference.EventArgsModels
{
    public class WindowClosedEventArgs : EventArgs
    {
        public WindowClosedEventArgs(string windowHandle)
        {
            WindowHandle = windowHandle;
        }

        public string WindowHandle { get; }
    }
}
