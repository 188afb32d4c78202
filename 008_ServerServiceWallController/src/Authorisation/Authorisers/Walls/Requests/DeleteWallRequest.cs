/*
 * Wall request for the "Delete" activity; WallAuthoriser checks the permission named after the
 * given wall name.
 */
using System;
using Server.Service.WallController.Interface.Authorisation.Authorisers.Walls.Requests;

namespace Server.Service.WallController.Authorisation.Authorisers.Walls.Requests
{
    public class DeleteWallRequest : WallRequestBase
    {
        public DeleteWallRequest(string userPrincipalName, string wallName, string wallPort, Guid wallId, string serverName) : base("Delete", userPrincipalName, wallName, wallPort, wallId, serverName)
        {
        }
    }
}
