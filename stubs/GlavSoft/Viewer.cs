// Stand-in for the GlavSoft RemoteCore SDK (VNC viewer engine, not served here): the event arguments
// that the viewer hands to its error, authentication-error and password-request commands.
using System;

namespace GlavSoft.RemoteCoreSDK.Viewer
{
    public class ErrorEventArgs : EventArgs
    {
        public ErrorEventArgs(string message)
        {
            this.Message = message;
        }

        public string Message { get; }
    }

    public class PasswordRequestedEventArgs : EventArgs
    {
        public string Password { get; set; }
    }
}
