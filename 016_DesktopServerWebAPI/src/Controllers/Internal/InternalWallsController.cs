/*
 * A single internal endpoint records the last opened layout for a wall. The wall id comes from the
 * route and the layout id from the JSON body, and both are handed together to the wall config
 * update service.
 */
using System;
using System.Threading.Tasks;
using DesktopServer.Core.Interface.Services;
using DesktopServer.WebAPI.Models.Requests.Internal;
using Microsoft.AspNetCore.Mvc;

namespace DesktopServer.WebAPI.Controllers.Internal
{
    /// <summary>
    /// This controller should never be exposed on anything other than an internal API
    /// </summary>
    [ApiExplorerSettings(IgnoreApi = true)]
    [Route("api/internal/walls")]
    [ApiController]
    public class InternalWallsController : ControllerBase
    {
        /// <summary>
        /// The only dependency; the endpoint awaits one call on it.
        /// </summary>
        private readonly IWallConfigUpdateService wallConfigUpdateService;

        public InternalWallsController(IWallConfigUpdateService wallConfigUpdateService)
        {
            this.wallConfigUpdateService = wallConfigUpdateService;
        }

        [HttpPost("{wallId}/set-last-open-layout")]
        public async Task SetLastOpenLayoutIdAsync(Guid wallId, [FromBody] SetLastOpenLayoutRequest request)
        {
            await wallConfigUpdateService.SetLastLayoutForWallAsync(wallId, request.LayoutId);
        }
    }
}
