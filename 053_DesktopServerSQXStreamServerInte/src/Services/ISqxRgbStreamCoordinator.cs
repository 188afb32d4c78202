/*
 * Declares how users are attached to and detached from on-demand RGB streams: per input, per
 * stream Uri, or in bulk.
 */
using NativeAPIs.SQXEasy.Interfaces;
using Server.Domain.Models;

namespace DesktopServer.SQXStreamServer.Interface.Services
{
    public interface ISqxRgbStreamCoordinator
    {
        IOnDemandSqxStream AddTrackedStreamUser(
            ITrackableStreamUser trackableStreamUser,
            string input,
            bool useFriendlyName = false);

        void RemoveTrackedStreamForUser(ITrackableStreamUser trackableStreamUser, System.Uri sqxStreamUri);
        
        void RemoveAllTrackedStreamsForUser(ITrackableStreamUser trackableStreamUser);

        /// <summary>
        /// The type argument selects which kind of user is removed and must implement
        /// ITrackableStreamUser.
        /// </summary>
        void RemoveAllTrackedStreamsForAllUsers<T>() where T : ITrackableStreamUser;
    }
}
