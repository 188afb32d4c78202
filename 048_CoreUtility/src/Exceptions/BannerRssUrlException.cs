/*
 * A banner exception subtype that adds nothing beyond the message passed to its base.
 */
namespace Core.Utility.Exceptions
{
    using System;

    [Serializable]
    public class BannerRssUrlException : BannersException
    {
        public BannerRssUrlException(string message)
            : base(message)
        {
        }
    }
}
