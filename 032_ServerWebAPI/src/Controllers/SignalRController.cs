using Microsoft.AspNetCore.Mvc;

using Server.WebAPI.Interface.Models.SignalR;

namespace Server.WebAPI.Controllers
{
    /// <summary>
    /// The SignalR controller.
    /// </summary>
    [ApiVersion("1")]
    [Route("[controller]")]
    [ApiController]
    public class SignalRController : ControllerBase
    {
        /// <summary>
        /// Get callback DTO's.
        /// </summary>
        /// <response code="200">Returns the callback Dto's to use for the SignalR requests.</response>
        /// <returns>The combined callback Dto's.</returns>
        [HttpGet]
        public ActionResult<CombinedCallbackDto> GetCallbackDtos()
        {
            return new CombinedCallbackDto();
        }
    }
}
