using DesktopServer.WebAPI.Models.SignalR;
using Microsoft.AspNetCore.Mvc;

namespace DesktopServer.WebAPI.Controllers
{
    /// <summary>
    /// This exists only to generate the controller model in the Swagger spec
    /// </summary>
    [Route("[controller]")]
    [ApiController]
    public class SignalRController : ControllerBase
    {
        [HttpGet]
        public ActionResult<CombinedCallbackDto> GetCallbackDtos()
        {
            return new CombinedCallbackDto();
        }
    }
}
