/*
 * Declares a registry of tracked streams that can be looked up by input, stream Uri or user, and
 * that also handles removal, debug logging and disposal.
 */
using System;
using System.Collections.Generic;
using DesktopServer.SQXStreamServer.Interface.Models;
using Server.Domain.Models;

namespace DesktopServer.SQXStreamServer.Interface.Services
{
    /// <summary>
    /// Track an array of ITrackedSqxStreams, this handles a single stream per input
    /// </summary>
    public interface ISqxRgbStreamTracker
    {
        ITrackedSqxStream GetTrackedStreamForInput(string input, bool useFriendlyName = false);
        
        /// <summary>
        /// Unlike GetTrackedStreamForInput, this method takes no friendly-name flag.
        /// </summary>
        ITrackedSqxStream GetExistingTrackedStreamForInput(string input);

        ITrackedSqxStream GetTrackedStreamForUri(Uri trackedStreamUri);

        List<ITrackedSqxStream> GetAllTrackedStreams();
        
        /// <summary>
        /// Filters by user, whereas GetAllTrackedStreams applies no filter; both return a List type
        /// that callers can modify.
        /// </summary>
        List<ITrackedSqxStream> GetAllTrackedStreamsForUser(ITrackableStreamUser trackableStreamUser);

        void RemoveTrackedStream(ITrackedSqxStream trackedSqxStream);

        void DebugLogActiveStreams();
        
        void Dispose();
    }
}
