using System;

namespace Server.Service.WallController.Interface.Authorisation.Authorisers.Walls.Requests
{
    public class ConnectToWallRequest : WallRequestBase
    {
        public ConnectToWallRequest(string userPrincipalName, string wallName, string wallPort, Guid wallId, string serverName)
            : base(WallActivity.Connect, userPrincipalName, wallName, wallPort, wallId, serverName)
        {
        }
    }
}
