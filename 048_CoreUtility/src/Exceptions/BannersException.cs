/*
 * The common base for the banner exception family; it takes a message only.
 */
namespace Core.Utility.Exceptions
{
    using System;

    [Serializable]
    public class BannersException : Exception
    {
        public BannersException(string message)
            : base(message)
        {
        }
    }
}
