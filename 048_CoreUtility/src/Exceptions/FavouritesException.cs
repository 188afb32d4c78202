/*
 * A serializable exception holding only a message, which is passed straight to Exception.
 */
namespace Core.Utility.Exceptions
{
    using System;

    [Serializable]
    public class FavouritesException : Exception
    {
        public FavouritesException(string message)
            : base(message)
        {
        }
    }
}
