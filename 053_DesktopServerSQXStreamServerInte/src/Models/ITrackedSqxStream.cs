/*
 * Declares an on-demand stream together with the list of users registered against it.
 */
using System.Collections.Generic;
using DesktopServer.SQXStreamServer.Interface.Services;
using NativeAPIs.SQXEasy.Interfaces;
using Server.Domain.Models;

namespace DesktopServer.SQXStreamServer.Interface.Models
{
    public interface ITrackedSqxStream
    {
        IOnDemandSqxStream OnDemandSqxStream { get; }

        /// <summary>
        /// The list is exposed read-only, so membership changes go through AddUser and RemoveUser.
        /// </summary>
        IReadOnlyList<ITrackableStreamUser> ActiveUsers { get; }

        void AddUser(ITrackableStreamUser trackableStreamUser);

        int RemoveUser(ITrackableStreamUser trackableStreamUser);
    }
}
