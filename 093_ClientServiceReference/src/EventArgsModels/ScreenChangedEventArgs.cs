/*
 * Passes a ScreenDto from the DesktopServer web API types to event handlers.
 */
using System;
using Client.ServiceReference.WebAPI.DesktopServer;
using Core.Utility;

namespace Client.ServiceReference.EventArgsModels
{
    public class ScreenChangedEventArgs : EventArgs
    {
        public ScreenChangedEventArgs(ScreenDto screen)
        {
            // Unlike most of these argument classes, the screen goes through
            // ValueGuard.ThrowIfNull before it is stored.
            ValueGuard.ThrowIfNull(screen,nameof(screen));

            Screen = screen;
        }

        public ScreenDto Screen { get;}
    }
}
