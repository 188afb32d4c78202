namespace Shared.Licensing.Interface
{
    /// <summary>
    /// Keeps track of the number of incoming streams.
    /// </summary>
    public interface IIncomingStreamTracker
    {
        /// <summary>
        /// Gets the number of streams.
        /// </summary>
        int NumberOfStreams { get; }

        /// <summary>
        /// Gets a value indicating whether the number of open streams has reached the maximum licensed number of streams.
        /// </summary>
        bool AreMaximumLicensedStreamsOpen { get; }

        /// <summary>
        /// Add to the incoming stream count
        /// </summary>
        void IncrementStreamCount();

        /// <summary>
        /// Subtract from the incoming stream count.
        /// </summary>
        void DecrementStreamCount();
    }
}
