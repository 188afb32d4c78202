/*
 * A banner exception that also carries region identifiers. The message-only constructor supplies
 * an empty list, so RegionsToClose starts non-null there.
 */
namespace Core.Utility.Exceptions
{
    using System;
    using System.Collections.Generic;

    [Serializable]
    public class BannerFontOutOfRangeException : BannersException
    {
        public BannerFontOutOfRangeException(string message)
            : base(message)
        {
            this.RegionsToClose = new List<Guid>();
        }

        public BannerFontOutOfRangeException(string message, List<Guid> regions)
            : base(message)
        {
            // Stores the caller's list reference as given, without copying it.
            this.RegionsToClose = regions;
        }

        public List<Guid> RegionsToClose { get; set; }
    }
}
