using DesktopServer.SQXStreamServer.Interface.Services;

namespace DesktopServer.SQXStreamServer.Services
{
    public class TrackableStreamUser : ITrackableStreamUser
    {
    }
}
