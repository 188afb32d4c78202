namespace Server.Domain.Enums
{
    using System.ComponentModel;

    public enum StreamUrlType
    {
        /// <summary>
        /// Url points to a stream file containing a content display container.
        /// </summary>
        [Description("Live stream")]
        LiveStream = 0,

        /// <summary>
        /// Url points to a VOD stream playlist (These have been downloaded from stream to file)
        /// </summary>
        [Description("VOD stream")]
        VideoOnDemandStream = 1,
        Unknown = 2,

        /// <summary>
        /// Url is neither the live stream nor the VOD stream of the source.
        /// </summary>
        [Description("Other")]
        Other = 3
    }
}
