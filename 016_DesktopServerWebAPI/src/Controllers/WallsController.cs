/*
 * Versioned public API for listing, creating, changing, deleting, purging, starting and stopping
 * walls. Endpoints that target one wall first look it up in the wall repository and pass it
 * through ThrowIfWallDoesNotExist, so a missing id becomes a 404 InvalidRequestException before
 * any service is called. Changes are applied by the wall update service onto the wall's WallConfig
 * and then saved through the wall management service. License refusals arrive as
 * WallLicenseOperationException and are turned into 400 errors with the WallOperationNotAllowed
 * reason.
 */
using DesktopServer.Core.Exceptions;
using DesktopServer.Core.Interface.Models;
using DesktopServer.Core.Interface.Services;
using DesktopServer.Core.Services.Interfaces;
using DesktopServer.Domain.Models;
using DesktopServer.WebAPI.Interface.Models;
using DesktopServer.WebAPI.Interface.Models.Requests;
using DesktopServer.WebAPI.Models.Requests;
using DesktopServer.WebAPI.Translators;
using Microsoft.AspNetCore.Mvc;
using NSwag.Annotations;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using DesktopServer.Core.Services;
using DesktopServer.WebAPI.Enums;
using DesktopServer.WebAPI.Exceptions;
using Microsoft.Extensions.Logging;

namespace DesktopServer.WebAPI.Controllers
{
    [ApiVersion("1")]
    [Route("api/v{version:apiVersion}/[controller]")]
    [ApiController]
    public class WallsController : ControllerBase
    {
        private readonly IWallManagementService wallManagementService;
        private readonly IWallRepository wallRepository;
        private readonly IWallSecurityUpdateService wallSecurityUpdateService;
        private readonly IWallTranslator wallTranslator;
        private readonly IWallUpdateService wallUpdateService;

        public WallsController
        (
            IWallManagementService wallManagementService,
            IWallRepository wallRepository,
            IWallSecurityUpdateService wallSecurityUpdateService,
            IWallTranslator wallTranslator,
            IWallUpdateService wallUpdateService
        )
        {
            this.wallSecurityUpdateService = wallSecurityUpdateService;
            this.wallManagementService = wallManagementService;
            this.wallRepository = wallRepository;
            this.wallTranslator = wallTranslator;
            this.wallUpdateService = wallUpdateService;
        }

        [HttpGet]
        public ActionResult<IEnumerable<WallDto>> GetWalls()
        {
            // Reads the repository's Walls synchronously and materialises every translated DTO
            // with ToList before returning, so an empty repository gives an empty list.
            return wallRepository.Walls.Select(x => wallTranslator.TranslateWallToDto(x)).ToList();
        }

        [HttpGet("deleted")]
        public async Task<IEnumerable<WallDto>> GetDeletedWalls()
        {
            var wallList = await wallRepository.GetDeletedWallsAsync();

            // Same projection as GetWalls, but over the walls the repository reports as deleted,
            // fetched asynchronously.
            return wallList.Select(x =>
            {
                return wallTranslator.TranslateWallToDto(x);
            }).ToList();
        }

        [HttpGet("{wallId}")]
        [SwaggerResponse(HttpStatusCode.NotFound, typeof(ProblemDetails), Description = "Wall does not exist")]
        [SwaggerResponse(HttpStatusCode.OK, typeof(WallDto), Description = "Success")]
        public ActionResult<WallDto> GetWallById(Guid wallId)
        {
            var wall = wallRepository.GetWallByWallId(wallId);
            // Throws before translation, so TranslateWallToDto never receives null from this
            // endpoint.
            ThrowIfWallDoesNotExist(wall, wallId);

            return wallTranslator.TranslateWallToDto(wall);
        }

        [HttpPost("create")]
        [SwaggerResponse(HttpStatusCode.BadRequest, typeof(ProblemDetails), Description = "The license does not allow walls to be created")]
        public async Task<ActionResult> CreateWallAsync(UpdateWallRequest request)
        {
            // Only the request is given to NewWall; this route takes no wall id.
            var wall = new NewWall(request);

            try
            {
                // The second argument is false here. The call is awaited inside the try, so a
                // license refusal raised asynchronously is still caught.
                await wallManagementService.AddWallAsync(wall, false);
                return Ok();
            }
            catch (WallLicenseOperationException)
            {
                // The original exception is replaced, so its message does not reach the client.
                throw new InvalidRequestException(InvalidRequestReason.WallOperationNotAllowed, HttpStatusCode.BadRequest, "The license does not allow walls to be created");
            }
        }

        [HttpPost("{wallId}/update")]
        [SwaggerResponse(HttpStatusCode.NotFound, typeof(ProblemDetails), Description = "Wall does not exist")]
        public async Task UpdateWallAsync(Guid wallId, UpdateWallRequest request)
        {
            var wall = wallRepository.GetWallByWallId(wallId);
            ThrowIfWallDoesNotExist(wall, wallId);

            // Name and port are captured before the request is applied, so the later security
            // update receives the values the wall had beforehand. The port is kept as a string,
            // for example 8080 becomes "8080".
            var originalName = wall.WallConfig.WallName;
            var originalPort = wall.WallConfig.WallPort.ToString();

            wallUpdateService.UpdateWallConfigFromRequest(wall.WallConfig, request);
            await wallManagementService.UpdateWallAsync(wall);
            // Runs only after the wall is saved; if the save throws, security is not updated.
            await wallSecurityUpdateService.UpdateSecurityOnWallNameChange(wall, originalName, originalPort);
        }

        [HttpPost("{wallId}/update-frame")]
        [SwaggerResponse(HttpStatusCode.NotFound, typeof(ProblemDetails), Description = "Wall does not exist")]
        public async Task UpdateWallFrameAsync(Guid wallId, UpdateWallFrameRequest request)
        {
            var wall = wallRepository.GetWallByWallId(wallId);
            ThrowIfWallDoesNotExist(wall, wallId);

            // Frame and default layout updates follow the same apply-then-save order but skip the
            // security step.
            wallUpdateService.UpdateWallConfigFromFrameRequest(wall.WallConfig, request);
            await wallManagementService.UpdateWallAsync(wall);
        }

        [HttpPost("{wallId}/update-default-layout")]
        [SwaggerResponse(HttpStatusCode.NotFound, typeof(ProblemDetails), Description = "Wall does not exist")]
        public async Task UpdateWallLayoutAsync(Guid wallId, UpdateWallDefaultLayoutRequest request)
        {
            var wall = wallRepository.GetWallByWallId(wallId);
            ThrowIfWallDoesNotExist(wall, wallId);

            wallUpdateService.UpdateWallConfigFromLayoutRequest(wall.WallConfig, request);
            await wallManagementService.UpdateWallAsync(wall);
        }

        [HttpDelete("{wallId}")]
        [SwaggerResponse(HttpStatusCode.NotFound, typeof(ProblemDetails), Description = "Wall does not exist")]
        public async Task DeleteWallAsync(Guid wallId)
        {
            var wall = wallRepository.GetWallByWallId(wallId);
            ThrowIfWallDoesNotExist(wall, wallId);

            await wallManagementService.DeleteWallAsync(wall);
        }

        [HttpPost("{wallId}/purge")]
        [SwaggerResponse(HttpStatusCode.NotFound,   typeof(ProblemDetails), Description = "Wall does not exist")]
        [SwaggerResponse(HttpStatusCode.BadRequest, typeof(ProblemDetails), Description = "Wall not deleted so cannot be purged")]
        public async Task PurgeWallAsync(Guid wallId)
        {
            var wall = wallRepository.GetWallByWallId(wallId);
            ThrowIfWallDoesNotExist(wall, wallId);

            // Order matters: a missing wall gives 404 first, and only an existing wall not marked
            // Deleted gives 400. Purge is therefore only called for walls whose config is marked
            // Deleted.
            if (!wall.WallConfig.Deleted)
            {
                throw new InvalidRequestException(InvalidRequestReason.WallNotDeleted, HttpStatusCode.BadRequest, "The provided wall has not been deleted, so cannot be purged");
            }

            await wallManagementService.PurgeWallAsync(wall);
        }

        [HttpPost("{wallId}/start")]
        [SwaggerResponse(HttpStatusCode.NotFound, typeof(ProblemDetails), Description = "Wall does not exist")]
        [SwaggerResponse(HttpStatusCode.BadRequest, typeof(ProblemDetails), Description = "The license does not allow the wall to be started")]
        public void StartWall(Guid wallId)
        {
            var wall = wallRepository.GetWallByWallId(wallId);
            ThrowIfWallDoesNotExist(wall, wallId);

            try
            {
                // StartWall is synchronous, so the endpoint returns only after the service call
                // completes or throws; only the license exception is converted.
                wallManagementService.StartWall(wall);
            }
            catch (WallLicenseOperationException)
            {
                throw new InvalidRequestException(InvalidRequestReason.WallOperationNotAllowed, HttpStatusCode.BadRequest, "The license does not allow the wall to be started");
            }
        }

        [HttpPost("{wallId}/stop")]
        [SwaggerResponse(HttpStatusCode.NotFound, typeof(ProblemDetails), Description = "Wall does not exist")]
        public async Task StopWallAsync(Guid wallId)
        {
            var wall = wallRepository.GetWallByWallId(wallId);
            ThrowIfWallDoesNotExist(wall, wallId);

            // Stopping has no license handling, unlike starting.
            await wallManagementService.StopWallAsync(wall);
        }

        [HttpPost("auto-create-from-display-groups")]
        [SwaggerResponse(HttpStatusCode.BadRequest, typeof(ProblemDetails), Description = "The license does not allow walls to be auto created from display groups")]
        public async Task AutoCreateWallsFromDisplayGroupsAsync([FromBody] AutoCreateWallsFromDisplayGroupsRequest request)
        {
            try
            {
                // Only the start-after-creation flag comes from the request; which display groups
                // are used is left to the service.
                await wallManagementService.AutoCreateDisplayGroupWalls(request.StartWallsAfterCreation);
            }
            catch (WallLicenseOperationException)
            {
                throw new InvalidRequestException(InvalidRequestReason.WallOperationNotAllowed, HttpStatusCode.BadRequest, "The license does not allow walls to be auto created from display groups");
            }
        }

        /// <summary>
        /// Shared guard for the single-wall endpoints. A null lookup result becomes an
        /// InvalidRequestException with NotFound, the WallDoesNotExist reason and the requested id
        /// in the message.
        /// </summary>
        private static void ThrowIfWallDoesNotExist(IWall wall, Guid wallId)
        {
            if (wall == null)
            {
                throw new InvalidRequestException(InvalidRequestReason.WallDoesNotExist, HttpStatusCode.NotFound,
                    $"A wall with ID {wallId} does not exist");
            }
        }
    }
}
