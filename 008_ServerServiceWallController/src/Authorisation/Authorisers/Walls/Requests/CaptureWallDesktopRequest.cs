/*
 * Wall request for the "DesktopCapture" activity, the name WallAuthoriser switches on; it carries
 * the target wall's name, port, id and server.
 */
using System;
using Server.Service.WallController.Interface.Authorisation.Authorisers.Walls.Requests;

namespace Server.Service.WallController.Authorisation.Authorisers.Walls.Requests
{
    public class CaptureWallDesktopRequest : WallRequestBase
    {
        public CaptureWallDesktopRequest(string userPrincipalName, string wallName, string wallPort, Guid wallId, string serverName) : base("DesktopCapture", userPrincipalName, wallName, wallPort, wallId, serverName)
        {
        }
    }
}
