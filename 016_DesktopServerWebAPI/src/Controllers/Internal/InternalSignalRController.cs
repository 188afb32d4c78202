using DesktopServer.WebAPI.Models.SignalR.Internal;
using Microsoft.AspNetCore.Mvc;

namespace DesktopServer.WebAPI.Controllers.Internal
{
    /// <summary>
    /// This exists only to generate the controller model in the Swagger spec, and is not visible in the public-facing Swagger spec.
    /// </summary>
    [ApiExplorerSettings(IgnoreApi = true)]
    [Route("api/internal/[controller]")]
    [ApiController]
    public class InternalSignalRController : ControllerBase
    {
        [HttpGet]
        public ActionResult<CombinedInternalCallbackDto> GetInternalCallbackDtos()
        {
            return new CombinedInternalCallbackDto();
        }
    }
}
