/*
 * A serializable exception holding only a message, which is passed straight to Exception.
 */
namespace Core.Utility.Exceptions
{
    using System;

    [Serializable]
    public class OnScreenDisplayException : Exception
    {
        public OnScreenDisplayException(string message)
          : base(message)
        {
        }
    }
}
