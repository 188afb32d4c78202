/*
 * A banner exception subtype holding only a message, which is handed straight to BannersException.
 */
namespace Core.Utility.Exceptions
{
    using System;

    [Serializable]
    public class BannerOperationFailedException : BannersException
    {
        public BannerOperationFailedException(string message)
          : base(message)
        {
        }
    }
}
