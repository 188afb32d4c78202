/*
 * Checks whether the current user may capture this wall's desktop, but only when URM is active;
 * otherwise the method returns at once. It builds a CaptureWallDesktopRequest from the user's UPN,
 * the server identity's wall name, port and id, and the local machine name. It then hands that
 * request to the authorisation service.
 */
namespace Server.WebAPI.Authorisation
{
    using System;
    using Shared.Licensing.Interface.Services;
    using Interface.Authorisation;
    using Service.WallController.Interface.Authorisation;
    using Service.WallController.Authorisation.Authorisers.Walls.Requests;
    using Server.Core.Interface.Services;
    using SecurityInfrastructure;

    public class DesktopCaptureAuthorisationService : IDesktopCaptureAuthorisationService
    {
        private readonly IAuthorisationService authorisationService;
        private readonly IServerIdentityService serverIdentityService;
        private readonly IUserPrincipalProxy userPrincipalProxy;
        private readonly Lazy<bool> urmActive;

        public DesktopCaptureAuthorisationService(IAuthorisationService authorisationService, ISecurityStatusService securityStatusService, IServerIdentityService serverIdentityService, IUserPrincipalProxy userPrincipalProxy)
        {
            this.authorisationService = authorisationService;
            this.serverIdentityService = serverIdentityService;
            this.userPrincipalProxy = userPrincipalProxy;
            // The URM status is read once, on first use, and is then cached for the lifetime of
            // this instance.
            this.urmActive = new Lazy<bool>(() => securityStatusService.IsUrmActive);
        }

        public void AuthoriseDesktopCaptureUpdate()
        {
            if (!this.urmActive.Value) return; // early exit

            var upn = this.userPrincipalProxy.GetCurrentUserPrincipalName();
            var wallName = this.serverIdentityService.ServerIdentity.WallName;
            var wallPort = this.serverIdentityService.ServerIdentity.WallPort;
            var wallId = this.serverIdentityService.ServerIdentity.WallId;
            var machineName = Environment.MachineName;

            // The wall port is passed as a string because the request takes it in that form.
            var request = new CaptureWallDesktopRequest(upn, wallName, wallPort.ToString(), wallId, machineName);
            this.authorisationService.AuthoriseActivity(request);
        }
    }
}
