/*
 * Pairs one on-demand stream with the list of users currently attached to it, so a single stream
 * can be shared by several users. AddUser appends without a duplicate check. RemoveUser throws
 * when the user is absent; otherwise it removes that user and returns how many entries remain,
 * where zero means nobody is left on the stream.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Core.Utility;
using Diagnostics.Logging;
using DesktopServer.SQXStreamServer.Interface.Models;
using DesktopServer.SQXStreamServer.Interface.Services;
using NativeAPIs.SQXEasy.Interfaces;
using Server.Domain.Models;

namespace DesktopServer.SQXStreamServer.Models
{
    public class TrackedSqxStream : ITrackedSqxStream
    {
        private static readonly string RemoveUntrackedUserExceptionMessage =
            "Unable to remove a user that is not currently tracked";

        /// <summary>
        /// Exposed directly through ActiveUsers; entries keep insertion order and the same user may
        /// appear more than once.
        /// </summary>
        private readonly List<ITrackableStreamUser> trackableStreamUsers = new List<ITrackableStreamUser>();

        public TrackedSqxStream(IOnDemandSqxStream onDemandSqxStream)
        {
            ValueGuard.ThrowIfNull(onDemandSqxStream, nameof(onDemandSqxStream));
            OnDemandSqxStream = onDemandSqxStream;
        }

        /// <inheritdoc />
        public IOnDemandSqxStream OnDemandSqxStream { get; }

        /// <inheritdoc />
        public IReadOnlyList<ITrackableStreamUser> ActiveUsers => trackableStreamUsers;

        /// <inheritdoc />
        public void AddUser(ITrackableStreamUser trackableStreamUser)
        {
            ValueGuard.ThrowIfNull(trackableStreamUser, nameof(trackableStreamUser));
            // No duplicate check, so adding the same user twice leaves two entries.
            trackableStreamUsers.Add(trackableStreamUser);
        }

        /// <inheritdoc />
        public int RemoveUser(ITrackableStreamUser trackableStreamUser)
        {
            ValueGuard.ThrowIfNull(trackableStreamUser, nameof(trackableStreamUser));
            // Contains uses default equality, the same Equals that RemoveAll applies below, so the
            // check and the removal agree on which entries match.
            if (!ActiveUsers.Contains(trackableStreamUser))
            {
                // We should not be in this state when this has been called through correct interfaces
                NativeDiagnostics.Log(RemoveUntrackedUserExceptionMessage);
                throw new InvalidOperationException(RemoveUntrackedUserExceptionMessage);
            }

            // RemoveAll drops every matching entry, so a user added twice goes in one call; e.g.
            // [A, B, A] minus A leaves [B] and returns 1.
            trackableStreamUsers.RemoveAll(t => t.Equals(trackableStreamUser));
            return trackableStreamUsers.Count;
        }
    }
}
