/*
 * Relays display power state to IPowerStateOperation. The GET awaits the operation's DTO and
 * returns it through ActionResult's implicit conversion. The POST forwards only the request's
 * PowerState and sends back no body. The class does not derive from ControllerBase, so it has no
 * helper methods such as Ok or BadRequest.
 */
namespace Server.WebAPI.Controllers
{
    using System.Threading.Tasks;
    using Microsoft.AspNetCore.Mvc;
    using Server.Service.WallController.Operations.DisplayControls;
    using Server.WebAPI.Interface.Models;
    using Server.WebAPI.Interface.Models.Requests;

    [ApiController]
    [ApiVersion("1")]
    [Route("api/v{version:apiVersion}/[controller]")]
    public class DisplayControlController
    {
        private readonly IPowerStateOperation powerStateOperation;

        public DisplayControlController(IPowerStateOperation powerStateOperation)
        {
            this.powerStateOperation = powerStateOperation;
        }

        [HttpGet("power-state")]
        public async Task<ActionResult<DisplayControlPowerStateDto>> GetPowerStateAsync()
        {
            return await this.powerStateOperation.GetPowerStateAsync();
        }

        [HttpPost("power-state/set")]
        public async Task SetPowerStateAsync([FromBody] SetPowerStateRequest request)
        {
            await this.powerStateOperation.SetPowerStateAsync(request.PowerState);
        }
    }
}
