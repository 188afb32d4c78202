/*
 * Counts the users of each tracked SQX RGB stream. Adding puts a user on the stream the tracker
 * returns for an input. When a removal leaves a stream with zero users, that stream is removed
 * from the tracker. Both adding and per-user removal run under one lock, so a user cannot join a
 * stream while it is being torn down. Lookups made for a removal happen before the lock is taken.
 */
using System;
using System.Linq;
using Core.Utility;
using DesktopServer.SQXStreamServer.Exceptions;
using DesktopServer.SQXStreamServer.Interface.Models;
using DesktopServer.SQXStreamServer.Interface.Services;
using Diagnostics.Logging;
using NativeAPIs.SQXEasy.Interfaces;
using Server.Domain.Models;

namespace DesktopServer.SQXStreamServer.Services
{
    public class SqxRgbStreamCoordinator : ISqxRgbStreamCoordinator
    {
        /// <summary>
        /// Logged instead of throwing, so a removal for an unknown or already-stopped stream is
        /// harmless.
        /// </summary>
        private static readonly string InvalidRemoveRequestMessage = "WARNING: Received invalid request to remove user from non-tracked stream";

        private readonly ISqxRgbStreamTracker sqxRgbStreamTracker;
        private readonly object startStreamLockObject = new object();

        public SqxRgbStreamCoordinator(ISqxRgbStreamTracker sqxRgbStreamTracker)
        {
            this.sqxRgbStreamTracker = sqxRgbStreamTracker;
        }

        /// <summary>
        /// Looking up and adding happen under the same lock as removal. Adding the same user to the
        /// same input twice throws UserAlreadyTrackedAgainstStreamException. The stream object is
        /// returned so the caller can read its URI.
        /// </summary>
        public IOnDemandSqxStream AddTrackedStreamUser(ITrackableStreamUser trackableStreamUser, string input, bool useFriendlyName = false)
        {
            ValueGuard.ThrowIfNull(trackableStreamUser, nameof(trackableStreamUser));
            ValueGuard.ThrowIfNullOrEmpty(input, nameof(input));

            ITrackedSqxStream trackedSqxStream;
            lock (startStreamLockObject)
            {
                trackedSqxStream = sqxRgbStreamTracker.GetTrackedStreamForInput(input, useFriendlyName);
                if (trackedSqxStream.ActiveUsers.Contains(trackableStreamUser))
                {
                    throw new UserAlreadyTrackedAgainstStreamException();
                }

                trackedSqxStream.AddUser(trackableStreamUser);
                sqxRgbStreamTracker.DebugLogActiveStreams();
            }

            return trackedSqxStream.OnDemandSqxStream;
        }

        public void RemoveTrackedStreamForUser(ITrackableStreamUser trackableStreamUser, Uri sqxStreamUri)
        {
            ValueGuard.ThrowIfNull(trackableStreamUser, nameof(trackableStreamUser));
            ValueGuard.ThrowIfNull(sqxStreamUri, nameof(sqxStreamUri));

            // A URI with no tracked stream is logged and ignored, so repeated removals do not
            // throw.
            ITrackedSqxStream trackedSqxStream = sqxRgbStreamTracker.GetTrackedStreamForUri(sqxStreamUri);
            if (trackedSqxStream is null)
            {
                NativeDiagnostics.Log(InvalidRemoveRequestMessage);
                return;
            }

            RemoveUserFromTrackedStream(trackedSqxStream, trackableStreamUser);
        }

        public void RemoveAllTrackedStreamsForUser(ITrackableStreamUser trackableStreamUser)
        {
            ValueGuard.ThrowIfNull(trackableStreamUser, nameof(trackableStreamUser));

            var trackedSqxStreams = sqxRgbStreamTracker.GetAllTrackedStreamsForUser(trackableStreamUser);
            foreach (var trackedSqxStream in trackedSqxStreams)
            {
                RemoveUserFromTrackedStream(trackedSqxStream, trackableStreamUser);
            }
        }

        /// <summary>
        /// Removes every user of type T from every stream, which stops any stream left with no
        /// users; streams that still have users of other types keep running.
        /// </summary>
        public void RemoveAllTrackedStreamsForAllUsers<T>() where T : ITrackableStreamUser
        {
            var trackedSqxStreams = sqxRgbStreamTracker.GetAllTrackedStreams();
            foreach (var stream in trackedSqxStreams)
            {
                // The ToList() allows us to edit stream before the enumerator has completed.
                var users = stream.ActiveUsers.OfType<T>().ToList();
                foreach (T user in users)
                {
                    RemoveUserFromTrackedStream(stream, user);
                }
            }
        }

        private void RemoveUserFromTrackedStream(ITrackedSqxStream trackedSqxStream, ITrackableStreamUser trackableStreamUser)
        {
            lock (startStreamLockObject)
            {
                // Two users, remove one: the count is 1 and the stream stays. Remove the other:
                // the count is 0 and the stream is removed.
                int activeUserCount = trackedSqxStream.RemoveUser(trackableStreamUser);
                if (activeUserCount == 0)
                {
                    NativeDiagnostics.Log($"No more users tracked against stream for {trackedSqxStream.OnDemandSqxStream?.Uri}, stopping stream.");
                    sqxRgbStreamTracker.RemoveTrackedStream(trackedSqxStream);
                }

                sqxRgbStreamTracker.DebugLogActiveStreams();
            }
        }
    }
}
