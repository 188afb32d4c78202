/*
 * Carries a watcher's exception to OnError subscribers. GetException is virtual, so a derived
 * class may supply a different exception.
 */
namespace Core.Utility.Filesystem
{
    using System;

    public class NotificationErrorEventArgs : EventArgs
    {
        private Exception exception = null;

        public NotificationErrorEventArgs(Exception exception)
        {
            this.exception = exception;
        }

        public virtual Exception GetException()
        {
            return this.exception;
        }
    }
}
