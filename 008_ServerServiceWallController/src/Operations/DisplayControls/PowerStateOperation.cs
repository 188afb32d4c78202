/*
 * Reads and sets the display power state for this server's wall through the desktop server client,
 * using the wall id from the server identity service on each call. The read maps the client's
 * response onto a DisplayControlPowerStateDto, and the write returns the client's result cast to
 * DisplayError.
 */
using Server.Service.WallController.Operations.DisplayControls;
using Server.WebAPI.Interface.Models;
using Server.WebAPI.Interface.Models.Enums;
using System.Threading.Tasks;
using Server.ServiceReference;
using Server.Core.Interface.Services;

namespace Server.Service.WallController.Operations.DisplayControls
{
    /// <inheritdoc />
    public class PowerStateOperation : IPowerStateOperation
    {
        private readonly IDesktopServerClient desktopServerClient;

        private readonly IServerIdentityService serverIdentityService;

        /// <summary>
        ///     Initializes a new instance of the <see cref="PowerStateOperation" /> class.
        /// </summary>
        /// <param name="desktopServerClient">Web Api service for calling the point to point Rest services.</param>
        /// <param name="serverIdentityService">Gets information about the server.</param>
        public PowerStateOperation(
            IDesktopServerClient desktopServerClient,
            IServerIdentityService serverIdentityService)
        {
            this.desktopServerClient = desktopServerClient;
            this.serverIdentityService = serverIdentityService;
        }

       public async Task<DisplayControlPowerStateDto> GetPowerStateAsync()
        {
            // The wall id is looked up at call time rather than stored, so a change of identity
            // applies to the next request.
            var response = await desktopServerClient.GetPowerStateAsync(serverIdentityService.ServerIdentity.WallId);

            // IsTransition takes the response's IsScreenTransition flag, while the other three
            // fields copy across under the same names.
            var powerStateDto = new DisplayControlPowerStateDto
            {
                WallId = response.WallId,
                CurrentPowerState = response.CurrentPowerState,
                SupportedPowerState = response.SupportedPowerState,
                IsTransition = response.IsScreenTransition
            };

            return powerStateDto;
        }

        /// <inheritdoc />
        public async Task<DisplayError> SetPowerStateAsync(PowerState newState)
        {
            var response = await desktopServerClient.SetPowerStateAsync(serverIdentityService.ServerIdentity.WallId, newState);

            // The result is cast straight to DisplayError and returned without being inspected
            // here, so callers must check it for a failure value.
            return (DisplayError)response;
        }
    }
}
