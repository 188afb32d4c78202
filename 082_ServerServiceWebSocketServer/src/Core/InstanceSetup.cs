/*
 * Holds this instance's port and id. Init copies QuantId and CollaborationPort from the identity
 * service's current ServerIdentity; before Init runs, both stay 0.
 */
using Server.Core.Interface.Services;

namespace Server.Service.WebSocketServer.Core
{
    public class InstanceSetup : IInstanceSetup
    {
        private readonly IServerIdentityService serverIdentityService;

        public InstanceSetup(IServerIdentityService serverIdentityService)
        {
            this.serverIdentityService = serverIdentityService;
        }

        public int Port { get; private set; }
        public long WcId { get; private set; }


        public void Init(string name, string wallId)
        {
            WcId = serverIdentityService.ServerIdentity.QuantId;
            Port = serverIdentityService.ServerIdentity.CollaborationPort;
        }
    }
}
