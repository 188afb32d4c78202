using DesktopServer.SQXStreamServer.Interface.Models;
using Server.Domain.Models;

namespace DesktopServer.SQXStreamServer.Interface.Services
{
    /// <summary>
    /// Consumer SQX video streaming library build
    /// <p/> 
    /// Manage the lifecycle of SQX video streaming resources for RGB  
    /// </summary>
    public interface ISqxStreamService
    {
        ISqxStreamResponse RequestSqxStreamRgb(
            ITrackableStreamUser trackableStreamUser,
            string input,
            bool useFriendlyName = false);

        void RemoveTrackedRgbStreamForUser(ITrackableStreamUser trackableStreamUser, System.Uri sqxStreamUri);

        void RemoveAllTrackedRgbStreamsForUser(ITrackableStreamUser trackableStreamUser);
    }
}
