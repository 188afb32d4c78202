using System;

namespace Server.Provider.Utility.Exceptions
{
    /// <summary>
    /// Exception class for Win32Control window handle operations
    /// </summary>
    public class WindowHandleOperationFailedException : Exception
    {
        public WindowHandleOperationFailedException()
        {
        }

        public WindowHandleOperationFailedException(string message)
            : base(message)
        {
        }
    }
}
