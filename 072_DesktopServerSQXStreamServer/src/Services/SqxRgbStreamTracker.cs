/*
 * Keeps one shared stream per RGB input, keyed by the input string, and asks the controller to
 * start a stream only when no entry exists for that input. Lookups by input, by stream URI and by
 * user all scan the same dictionary. Removing an entry also tells the controller to stop the
 * underlying stream. Disposing the tracker disposes the controller it was given, so the two share
 * one lifetime.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Core.Utility;
using Diagnostics.Logging;
using DesktopServer.SQXStreamServer.Interface.Models;
using DesktopServer.SQXStreamServer.Interface.Services;
using DesktopServer.SQXStreamServer.Models;
using Server.Domain.Models;

namespace DesktopServer.SQXStreamServer.Services
{
    public class SqxRgbStreamTracker : ISqxRgbStreamTracker, IDisposable
    {
        private static readonly string RequestToRemoveUntrackedStreamMessage =
            "WARNING: SqxRgbStreamTracker received request to remove non-tracked stream";

        private static readonly string CreatedNewStreamMessage = "Created new stream - Input: {0} URL: {1}";

        private static readonly string ReturningExistingStreamMessage = "Returning existing stream for input {0}";

        private static readonly string NoExistingStreamMessage = "No existing stream for input {0}";

        private static readonly string ActiveTrackedSQXStreamsMessage = "Active Tracked SQX Streams";

        private static readonly string TrackedSQXStreamMessage = "Input: {0} URL: {1} Tracked Users: {2}";

        private readonly ISqxStreamController sqxStreamController;
        /// <summary>
        /// Keys use the default ordinal, case-sensitive string comparison, so "a" and "A" would map
        /// to separate streams.
        /// </summary>
        private readonly Dictionary<string, ITrackedSqxStream> trackedSqxStreams = new Dictionary<string, ITrackedSqxStream>();
        private bool isDisposed;

        public SqxRgbStreamTracker(
            ISqxStreamController sqxStreamController)
        {
            this.sqxStreamController = sqxStreamController;
        }

        /// <inheritdoc />
        public ITrackedSqxStream GetExistingTrackedStreamForInput(string input)
        {
            // Unlike GetTrackedStreamForInput, this only looks and never starts a stream; a null
            // input makes TryGetValue throw ArgumentNullException.
            trackedSqxStreams.TryGetValue(input, out var existingTrackedStream);
            if (existingTrackedStream != null)
            {
                // We already have an active SQX stream for this input, so re-use it
                NativeDiagnostics.Log(string.Format(ReturningExistingStreamMessage, input));
                return existingTrackedStream;
            }

            NativeDiagnostics.Log(string.Format(NoExistingStreamMessage, input));
            return null;
        }

        /// <inheritdoc />
        public ITrackedSqxStream GetTrackedStreamForInput(string input, bool useFriendlyName = false)
        {
            trackedSqxStreams.TryGetValue(input, out var existingTrackedStream);
            if (existingTrackedStream != null)
            {
                // We already have an active SQX stream for this input, so re-use it
                NativeDiagnostics.Log(string.Format(ReturningExistingStreamMessage, input));
                return existingTrackedStream;
            }

            // Otherwise we create a new stream
            var newSqxStream = sqxStreamController.GetSqxStreamForRgbInput(input, useFriendlyName);
            var newTrackedSqxStream = new TrackedSqxStream(newSqxStream);
            // Cannot collide, because the lookup above has just missed this key.
            trackedSqxStreams.Add(input, newTrackedSqxStream);
            NativeDiagnostics.Log(string.Format(CreatedNewStreamMessage, input, newSqxStream.Uri.AbsoluteUri));
            return newTrackedSqxStream;
        }

        /// <inheritdoc />
        public ITrackedSqxStream GetTrackedStreamForUri(Uri trackedStreamUri)
        {
            // Matches on Uri equality; when nothing matches, FirstOrDefault yields a default pair
            // whose Value is null, so the method returns null.
            return trackedSqxStreams.FirstOrDefault(t => t.Value.OnDemandSqxStream.Uri == trackedStreamUri).Value;
        }

        /// <inheritdoc />
        public List<ITrackedSqxStream> GetAllTrackedStreamsForUser(ITrackableStreamUser trackableStreamUser)
        {
            // Checks every stream's user list, so cost grows with streams times users; a user
            // tracked on several inputs gets all of them.
            return trackedSqxStreams.Where(t => t.Value.ActiveUsers.Contains(trackableStreamUser)).Select(t => t.Value)
                .ToList();
        }

        /// <inheritdoc />
        public List<ITrackedSqxStream> GetAllTrackedStreams()
        {
            // Returns a new list, so callers can remove streams while iterating the result.
            return trackedSqxStreams.Select(t => t.Value).ToList();
        }

        /// <inheritdoc />
        public void RemoveTrackedStream(ITrackedSqxStream trackedSqxStream)
        {
            // Uses == on interface references, which compares by reference, so only the exact
            // tracked instance matches.
            var streamToRemove = trackedSqxStreams.FirstOrDefault(t => t.Value == trackedSqxStream);
            // A miss yields default(KeyValuePair), with null Key and Value, which is the case
            // handled here.
            if (ValueGuard.IsDefault(streamToRemove))
            {
                // This should not occur in normal operation - if it does then call stack should be checked
                NativeDiagnostics.Log(RequestToRemoveUntrackedStreamMessage);
                return;
            }

            // The entry is removed before the stop call, so if StopSqxStream throws, the tracker
            // has already dropped the stream.
            trackedSqxStreams.Remove(streamToRemove.Key);
            sqxStreamController.StopSqxStream(streamToRemove.Value.OnDemandSqxStream);
        }

        /// <inheritdoc />
        public void DebugLogActiveStreams()
        {
            NativeDiagnostics.Log(ActiveTrackedSQXStreamsMessage);
            NativeDiagnostics.Log("============================================");
            // Ordered by input key so repeated dumps list streams in the same order.
            foreach (var trackedSqxStream in trackedSqxStreams.OrderBy(t=>t.Key))
            {
                NativeDiagnostics.Log(string.Format(TrackedSQXStreamMessage, trackedSqxStream.Key,
                    trackedSqxStream.Value.OnDemandSqxStream.Uri.AbsoluteUri, trackedSqxStream.Value.ActiveUsers.Count));
            }
            NativeDiagnostics.Log("============================================");
        }

        public void Dispose()
        {
            Dispose(true);
        }

        private void Dispose(bool disposing)
        {
            // Only the first explicit Dispose does any work; later calls return early.
            if (!disposing || isDisposed) return;

            sqxStreamController.Dispose();

            isDisposed = true;
        }
    }
}
