/*
 * Counts open incoming streams against the decode limit reported by an ILicensing, so callers can
 * tell when that limit is reached. Counting is skipped whenever licensing reports unlimited
 * decodes, and increments and decrements share one lock so concurrent callers don't lose updates.
 */
using Shared.Licensing.Interface;
using Core.Utility;

namespace Shared.Licensing
{
    public class IncomingStreamTracker : IIncomingStreamTracker
    {
        private readonly object syncObject;
        private readonly ILicensing licensing;
        private int numberOfStreams;

        public IncomingStreamTracker(ILicensing licensing)
        {
            ValueGuard.ThrowIfNull(licensing, "licensing");

            this.licensing = licensing;
            numberOfStreams = 0;
            syncObject = new object();
        }

        public int NumberOfStreams => numberOfStreams;

        public bool AreMaximumLicensedStreamsOpen
        {
            get
            {
                // This is an equality test, not a range check: it is true only when the count
                // exactly matches the reported maximum, and always false while decodes are
                // unlimited.
                return StreamTrackingEnabled ? NumberOfStreams.Equals(licensing.GetMaximumNumberOfDecodes()) : false;
            }
        }

        private bool StreamTrackingEnabled => !licensing.AreDecodesUnLimited;

        public void IncrementStreamCount()
        {
            if (!StreamTrackingEnabled) return;

            lock (syncObject)
            {
                numberOfStreams++;
            }
        }

        public void DecrementStreamCount()
        {
            if (!StreamTrackingEnabled) return;

            lock (syncObject)
            {
                // Keeps the count from going below zero if decrements outnumber increments.
                if (numberOfStreams > 0)
                {
                    numberOfStreams--;
                }
            }
        }
    }
}
