/*
 * Wall request for the "Create" activity; it passes Guid.Empty as the wall id, which the creation
 * check never reads.
 */
using System;
using Server.Service.WallController.Interface.Authorisation.Authorisers.Walls.Requests;

namespace Server.Service.WallController.Authorisation.Authorisers.Walls.Requests
{
    public class CreateWallRequest : WallRequestBase
    {
        public CreateWallRequest(string userPrincipalName, string wallName, string wallPort, string serverName) : base("Create", userPrincipalName, wallName, wallPort, Guid.Empty, serverName)
        {
        }
    }
}
