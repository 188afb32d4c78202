/*
 * Memberless stream user, compared by reference, so each instance is distinct.
 */
using DesktopServer.SQXStreamServer.Interface.Services;
using Server.Domain.Models;

namespace DesktopServer.SQXStreamServer.Services
{
    public class TrackableStreamUser : ITrackableStreamUser
    {
    }
}
