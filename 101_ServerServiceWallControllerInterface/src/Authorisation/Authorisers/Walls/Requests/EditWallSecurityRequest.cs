using System;

namespace Server.Service.WallController.Interface.Authorisation.Authorisers.Walls.Requests
{
    public class EditWallSecurityRequest : WallRequestBase
    {
        public EditWallSecurityRequest(string userPrincipalName, string wallName, string wallPort, Guid wallId, string serverName)
            : base(WallActivity.EditSecurity, userPrincipalName, wallName, wallPort, wallId, serverName)
        {
        }
    }
}
