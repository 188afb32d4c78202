/*
 * Reads and sets the display power level of the wall this server belongs to by forwarding each
 * request to the desktop server client, using the wall id from the server identity service.
 * Reading copies the client's response into a DisplayControlPowerLevelDto, with one info entry for
 * each item in the response's list. Setting returns the client's result cast to DisplayError. No
 * state is kept beyond the two injected services, so the methods can be called in any order.
 */
using System.Threading.Tasks;
using Server.Core.Interface.Services;
using Server.Service.WallController.Interface.Models;
using Server.ServiceReference;
using Shared.Data.Enums;

namespace Server.Service.WallController.Operations.DisplayControls
{
    /// <inheritdoc />
    public class PowerLevelOperation : IPowerLevelOperation
    {
        private readonly IDesktopServerClient desktopServerClient;

        private readonly IServerIdentityService serverIdentityService;

        /// <summary>
        /// Initializes a new instance of the <see cref="PowerLevelOperation"/> class.
        /// </summary>
        /// <param name="desktopServerClient">Web Api service for calling the point to point Rest services.</param>
        /// <param name="serverIdentityService">Gets information about the server.</param>
        public PowerLevelOperation(
            IDesktopServerClient desktopServerClient,
            IServerIdentityService serverIdentityService)
        {
            this.desktopServerClient = desktopServerClient;
            this.serverIdentityService = serverIdentityService;
        }

        /// <inheritdoc />
        public async Task<DisplayControlPowerLevelDto> GetPowerLevelAsync()
        {
            // The wall id is read from the server identity on every call, so each request targets
            // whichever wall the identity reports at that moment.
            var response = await desktopServerClient.GetPowerLevelAsync(serverIdentityService.ServerIdentity.WallId);

            var powerLevelDto = new DisplayControlPowerLevelDto
            {
                WallId = response.WallId,
                CurrentPowerLevel = response.CurrentPowerLevel,
                CurrentAndSupportedPowerLevels = new System.Collections.Generic.List<DisplayControlPowerLevelInfoDto>()
            };

            // Each item is copied field by field into a new info DTO in the response's order; an
            // empty response list gives an empty CurrentAndSupportedPowerLevels.
            foreach (var item in response.CurrentAndSupportedPowerLevels)
            {
                var dto = new DisplayControlPowerLevelInfoDto
                {
                    CurrentPowerLevel = item.CurrentPowerLevel,
                    SupportedPowerLevelFlags = item.SupportedPowerLevelFlags
                };

                powerLevelDto.CurrentAndSupportedPowerLevels.Add(dto);
            }
            
            return powerLevelDto;
        }

        /// <inheritdoc />
       public async Task<DisplayError> SetPowerLevelAsync(PowerLevel newLevel)
        {
            var response = await desktopServerClient.SetPowerLevelAsync(serverIdentityService.ServerIdentity.WallId, newLevel);

            // The client's result is converted by an explicit cast and returned without any check
            // of its value here.
            return (DisplayError)response;
        }
    }
}
