/*
 * Thin facade that forwards a user's stream requests and removals to the RGB stream coordinator,
 * wrapping the address of a requested stream in a response object.
 */
using System;
using DesktopServer.SQXStreamServer.Interface.Models;
using DesktopServer.SQXStreamServer.Interface.Services;
using DesktopServer.SQXStreamServer.Models;
using Server.Domain.Models;

namespace DesktopServer.SQXStreamServer.Services
{
    public class SqxStreamService : ISqxStreamService
    {
        private readonly ISqxRgbStreamCoordinator sqxRgbStreamCoordinator;

        public SqxStreamService(
            ISqxRgbStreamCoordinator sqxRgbStreamCoordinator)
        {
            this.sqxRgbStreamCoordinator = sqxRgbStreamCoordinator;
        }

        /// <inheritdoc />
        public ISqxStreamResponse RequestSqxStreamRgb(ITrackableStreamUser trackableStreamUser, string input, bool useFriendlyName = false)
        {
            // Coordinator exceptions propagate rather than becoming a FailureMessage, so every
            // returned response carries an empty failure message.
            var onDemandSqxStream = sqxRgbStreamCoordinator.AddTrackedStreamUser(trackableStreamUser, input, useFriendlyName);
            return new SqxStreamResponse(onDemandSqxStream.Uri, string.Empty);
        }

        /// <inheritdoc />
        public void RemoveTrackedRgbStreamForUser(ITrackableStreamUser trackableStreamUser, Uri sqxStreamUri)
        {
            // The URI identifies which of the user's streams to release.
            sqxRgbStreamCoordinator.RemoveTrackedStreamForUser(trackableStreamUser, sqxStreamUri);
        }

        /// <inheritdoc />
        public void RemoveAllTrackedRgbStreamsForUser(ITrackableStreamUser trackableStreamUser)
        {
            // Releases every stream the user is tracked against.
            sqxRgbStreamCoordinator.RemoveAllTrackedStreamsForUser(trackableStreamUser);
        }
    }
}
