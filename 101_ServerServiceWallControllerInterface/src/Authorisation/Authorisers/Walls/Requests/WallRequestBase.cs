using System;

namespace Server.Service.WallController.Interface.Authorisation.Authorisers.Walls.Requests
{
    public abstract class WallRequestBase : AuthorisationRequest
    {
        protected WallRequestBase(string activityName, string userPrincipalName, string wallName, string wallPort, Guid wallId, string serverName)
            : base(activityName, userPrincipalName)
        {
            this.WallName = wallName;
            this.WallPort = wallPort;
            this.WallId = wallId;
            this.ServerName = serverName;
        }

        public string WallName { get; }

        public string WallPort { get; }

        public Guid WallId { get; }

        public string ServerName { get; }
    }
}
