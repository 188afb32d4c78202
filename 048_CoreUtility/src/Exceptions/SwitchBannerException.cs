/*
 * A banner exception subtype that adds nothing beyond the message passed to its base.
 */
namespace Core.Utility.Exceptions
{
    using System;

    [Serializable]
    public class SwitchBannerException : BannersException
    {
        public SwitchBannerException(string message)
            : base(message)
        {
        }
    }
}
