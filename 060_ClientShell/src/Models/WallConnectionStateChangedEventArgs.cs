/*
 * Event data carrying a wall's new connection state and, optionally, an error message. The message
 * defaults to null.
 */
using System;

namespace Client.Shell.Models
{
    public class WallConnectionStateChangedEventArgs : EventArgs
    {
        public WallConnectionStateChangedEventArgs(WallConnectionState wallConnectionState,
            string errorMessage = null)
        {
            WallConnectionState = wallConnectionState;
            ErrorMessage = errorMessage;
        }

        public WallConnectionState WallConnectionState { get; }
        public string ErrorMessage { get; }
    }
}
