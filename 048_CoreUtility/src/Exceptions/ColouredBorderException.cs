/*
 * A serializable exception holding only a message, which is passed straight to Exception.
 */
namespace Core.Utility.Exceptions
{
    using System;

    [Serializable]
    public class ColouredBorderException : Exception
    {
        public ColouredBorderException(string message)
            : base(message)
        {
        }
    }
}
