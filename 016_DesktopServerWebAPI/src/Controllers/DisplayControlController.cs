/*
 * Exposes per-wall display settings over HTTP: memory slot, power state, power level, brightness
 * and contrast, each as a get and a set endpoint under the display-control route. Every action
 * first runs ThrowIfWallDoesNotExist against the wall repository, so an unknown wallId ends in an
 * InvalidRequestException carrying 404 before any display service is called. After that check each
 * action forwards the wallId, plus the single request field for setters, to one injected service
 * and returns that service's result unchanged.
 */
using System;
using DesktopServer.WebAPI.Interface.Models;
using DesktopServer.WebAPI.Models.Requests;
using Microsoft.AspNetCore.Mvc;
using NSwag.Annotations;
using System.Net;
using System.Threading.Tasks;
using DesktopServer.Core.Interface.Services;
using DesktopServer.DisplayControl.Interface.Services;
using DesktopServer.DisplayControl.Services;
using DesktopServer.WebAPI.Exceptions;
using DesktopServer.WebAPI.Enums;
using DesktopServer.Domain.Models;
using Shared.Data.Enums;

namespace DesktopServer.WebAPI.Controllers
{
    [ApiVersion("1")]
    [Route("api/v{version:apiVersion}/display-control")]
    [ApiController]
    public class DisplayControlController : ControllerBase
    {
        /// <summary>
        /// One service per setting family; the memory-slot get and set share the screen memory
        /// service, and the power-state get and set share the on-demand service.
        /// </summary>
        private readonly IDisplayControlScreenMemoryService displayControlScreenMemoryService;
        private readonly IDisplayPowerLevelService displayPowerLevelService;
        private readonly IDisplayBrightnessService displayBrightnessService;
        private readonly IDisplayContrastService displayContrastService;
        private readonly IDisplayPowerStateOnDemandService displayPowerStateOnDemandService;
        /// <summary>
        /// Used only by ThrowIfWallDoesNotExist, to confirm a wall exists before any display
        /// service is reached.
        /// </summary>
        private readonly IWallRepository wallRepository;

        public DisplayControlController(
            IDisplayControlScreenMemoryService displayControlScreenMemoryService,
            IDisplayPowerLevelService displayPowerLevelService,
            IDisplayPowerStateOnDemandService displayPowerStateOnDemandService,
            IWallRepository wallRepository,
            IDisplayBrightnessService displayBrightnessService,
            IDisplayContrastService displayContrastService)
        {
            this.displayControlScreenMemoryService = displayControlScreenMemoryService;
            this.displayPowerLevelService = displayPowerLevelService;
            this.displayPowerStateOnDemandService = displayPowerStateOnDemandService;
            this.wallRepository = wallRepository;
            this.displayBrightnessService = displayBrightnessService;
            this.displayContrastService = displayContrastService;
        }

        [HttpGet("wall/{wallId}/display-memory-slots")]
        [SwaggerResponse(HttpStatusCode.OK, typeof(DisplayMemorySlotsDto))]
        [SwaggerResponse(HttpStatusCode.NotFound, typeof(ProblemDetails), Description = "Wall does not exist")]
        public async Task<DisplayMemorySlotsDto> GetWallDisplayMemorySlots(Guid wallId)
        {
            // The guard runs before the service call, so a missing wall never reaches the screen
            // memory service.
            ThrowIfWallDoesNotExist(wallId);

            return await displayControlScreenMemoryService.GetMemorySlotsForWallAsync(wallId);
        }

        [HttpPost("wall/{wallId}/set-display-memory-slot")]
        [SwaggerResponse(HttpStatusCode.NotFound, typeof(ProblemDetails), Description = "Wall does not exist")]
        public async Task SetWallDisplayMemorySlot(Guid wallId, [FromBody] SetDisplayMemorySlotRequest request)
        {
            ThrowIfWallDoesNotExist(wallId);

            // Only request.MemorySlot is forwarded, and the string is passed as given with no
            // check at this layer.
            await displayControlScreenMemoryService.SetMemorySlotsForWallAsync(wallId, request.MemorySlot);
        }

        [HttpGet("wall/{wallId}/get-power-state")]
        [SwaggerResponse(HttpStatusCode.OK, typeof(DisplayControlPowerStateDto))]
        [SwaggerResponse(HttpStatusCode.NotFound, typeof(ProblemDetails), Description = "Wall does not exist")]
        public async Task<DisplayControlPowerStateDto> GetWallPowerState(Guid wallId)
        {
            ThrowIfWallDoesNotExist(wallId);

            return await displayPowerStateOnDemandService.GetPowerStateAsync(wallId);
        }

        /// <summary>
        /// Setters answer 200 with whatever DisplayError the service returns; the controller maps
        /// no DisplayError value to a different HTTP status, and only the wall guard produces 404.
        /// </summary>
        [HttpPost("wall/{wallId}/set-power-state")]
        [SwaggerResponse(HttpStatusCode.OK, typeof(DisplayError))]
        [SwaggerResponse(HttpStatusCode.NotFound, typeof(ProblemDetails), Description = "Wall does not exist")]
        public async Task<DisplayError> SetWallPowerState(Guid wallId, [FromBody] SetWallPowerStateRequest request)
        {
            ThrowIfWallDoesNotExist(wallId);

            return await displayPowerStateOnDemandService.SetPowerStateAsync(wallId, request.PowerState);
        }

        [HttpGet("wall/{wallId}/get-power-level")]
        [SwaggerResponse(HttpStatusCode.OK, typeof(DisplayControlPowerLevelDto))]
        [SwaggerResponse(HttpStatusCode.NotFound, typeof(ProblemDetails), Description = "Wall does not exist")]
        public async Task<DisplayControlPowerLevelDto> GetWallPowerLevel(Guid wallId)
        {
            ThrowIfWallDoesNotExist(wallId);

            return await displayPowerLevelService.GetPowerLevelAsync(wallId);
        }

        /// <summary>
        /// Same shape as the power-state setter: the PowerLevel enum from the body goes to the
        /// power-level service, whose DisplayError becomes the response.
        /// </summary>
        [HttpPost("wall/{wallId}/set-power-level")]
        [SwaggerResponse(HttpStatusCode.OK, typeof(DisplayError))]
        [SwaggerResponse(HttpStatusCode.NotFound, typeof(ProblemDetails), Description = "Wall does not exist")]
        public async Task<DisplayError> SetWallPowerLevel(Guid wallId, [FromBody] SetWallPowerLevelRequest request)
        {
            ThrowIfWallDoesNotExist(wallId);

            return await displayPowerLevelService.SetPowerLevelAsync(wallId, request.PowerLevel);
        }

        [HttpGet("wall/{wallId}/get-brightness")]
        [SwaggerResponse(HttpStatusCode.OK, typeof(DisplayControlBrightnessDto))]
        [SwaggerResponse(HttpStatusCode.NotFound, typeof(ProblemDetails), Description = "Wall does not exist")]
        public async Task<DisplayControlBrightnessDto> GetWallBrightness(Guid wallId)
        {
            ThrowIfWallDoesNotExist(wallId);

            return (await displayBrightnessService.GetBrightnessAsync(wallId));
        }


        [HttpPost("wall/{wallId}/set-brightness")]
        [SwaggerResponse(HttpStatusCode.OK, typeof(DisplayError))]
        [SwaggerResponse(HttpStatusCode.NotFound, typeof(ProblemDetails), Description = "Wall does not exist")]
        public async Task<DisplayError> SetWallBrightness(Guid wallId, [FromBody] SetWallBrightnessRequest request)
        {
            ThrowIfWallDoesNotExist(wallId);

            // Brightness is a float taken straight from the body; no range check happens here
            // before the brightness service receives it.
            return await displayBrightnessService.SetBrightnessAsync(wallId, request.Brightness);
        }

        [HttpGet("wall/{wallId}/get-contrast")]
        [SwaggerResponse(HttpStatusCode.OK, typeof(DisplayControlContrastDto))]
        [SwaggerResponse(HttpStatusCode.NotFound, typeof(ProblemDetails), Description = "Wall does not exist")]
        public async Task<DisplayControlContrastDto> GetWallContrast(Guid wallId)
        {
            ThrowIfWallDoesNotExist(wallId);

            return (await displayContrastService.GetContrastAsync(wallId));
        }


        [HttpPost("wall/{wallId}/set-contrast")]
        [SwaggerResponse(HttpStatusCode.OK, typeof(DisplayError))]
        [SwaggerResponse(HttpStatusCode.NotFound, typeof(ProblemDetails), Description = "Wall does not exist")]
        public async Task<DisplayError> SetWallContrast(Guid wallId, [FromBody] SetWallContrastRequest request)
        {
            ThrowIfWallDoesNotExist(wallId);

            // Contrast is a float taken straight from the body; like brightness, it gets no range
            // check in this controller.
            return await displayContrastService.SetContrastAsync(wallId, request.Contrast);
        }

        /// <summary>
        /// Shared guard for every action: it looks the wall up synchronously and throws when the
        /// repository returns null. ExceptionHandlerMiddleware, when in the pipeline, catches this
        /// exception type and writes it as a ProblemDetails response with the carried status.
        /// </summary>
        private void ThrowIfWallDoesNotExist(Guid wallId)
        {
            IWall wall = wallRepository.GetWallByWallId(wallId);

            if (wall == null)
            {
                // Reason WallDoesNotExist and status NotFound travel on the exception, and the
                // message embeds the requested wallId so the response Detail names the missing
                // wall.
                throw new InvalidRequestException(InvalidRequestReason.WallDoesNotExist, HttpStatusCode.NotFound,
                    $"A wall with ID {wallId} does not exist");
            }
        }
    }
}
