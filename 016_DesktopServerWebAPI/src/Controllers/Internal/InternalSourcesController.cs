/*
 * Internal endpoints that react to global source definitions being added, deleted or updated, plus
 * one that opens firewall rules for a capture stream port. Add and delete go straight to the
 * global source definition update handler. Update first asks the RGB stream controller service to
 * update streaming for the definition, and only then lets the handler process it, so a streaming
 * failure stops the definition update. A streaming failure is turned into a 400
 * InvalidRequestException with the InternalStreamingOperationError reason.
 */
using System;
using System.Net;
using System.Threading.Tasks;
using DesktopServer.Core.Services.Interfaces;
using DesktopServer.SQXStreamServer.Interface.Exceptions;
using DesktopServer.SQXStreamServer.Interface.Services;
using DesktopServer.WebAPI.Enums;
using DesktopServer.WebAPI.Exceptions;
using Microsoft.AspNetCore.Mvc;
using NSwag.Annotations;
using Shared.Sources.Services;
using static DesktopServer.Core.Services.FirewallService;

namespace DesktopServer.WebAPI.Controllers.Internal
{
    /// <summary>
    /// This controller should never be exposed on anything other than an internal API
    /// </summary>
    [ApiExplorerSettings(IgnoreApi = true)]
    [Route("api/internal/sources")]
    [ApiController]
    public class InternalSourcesController : ControllerBase
    {
        /// <summary>
        /// Used by all three definition endpoints; each call passes true as its second argument.
        /// </summary>
        private readonly IGlobalSourceDefinitionUpdateHandler globalSourceDefinitionUpdateHandler;
        private readonly IRgbStreamControllerService rgbStreamControllerService;
        private readonly IFirewallService firewallService;

        public InternalSourcesController(IGlobalSourceDefinitionUpdateHandler globalSourceDefinitionUpdateHandler, IRgbStreamControllerService rgbStreamControllerService, IFirewallService firewallService)
        {
            this.globalSourceDefinitionUpdateHandler = globalSourceDefinitionUpdateHandler;
            this.rgbStreamControllerService = rgbStreamControllerService;
            this.firewallService = firewallService;
        }

        [HttpPost("process-added-global")]
        public async Task ProcessAddedGlobalSourceDefinition(string sourceDefinitionDatabaseId)
        {
            await globalSourceDefinitionUpdateHandler.ProcessAddedGlobalSourceDefinitionAsync(sourceDefinitionDatabaseId, true);
        }

        [HttpPost("process-deleted-global")]
        public async Task ProcessDeletedGlobalSourceDefinition(Guid sourceDefinitionId)
        {
            await globalSourceDefinitionUpdateHandler.ProcessDeletedGlobalSourceDefinitionAsync(sourceDefinitionId, true);
        }
        
        [HttpPost("process-updated-global")]
        [SwaggerResponse(HttpStatusCode.BadRequest, typeof(ProblemDetails), Description = "The source definition could not be updated.")]
        [SwaggerResponse(HttpStatusCode.BadRequest, typeof(ProblemDetails), Description = "Could not update the streaming status.")]
        public async Task ProcessUpdatedGlobalSourceDefinition(string sourceDefinitionDatabaseId)
        {
            // Only StreamingOperationFailureException is translated; any other exception from the
            // streaming call propagates unchanged. In both cases the handler call after the try
            // block is not reached.
            try
            {
                // On an attempt to update the streaming status from the CMS we check to
                // see if a new update was found and if we successfully updated it
                // if not we return an error.
                await rgbStreamControllerService.UpdateStreamingAsync(sourceDefinitionDatabaseId);
            }
            catch (StreamingOperationFailureException)
            {
                // The original exception is replaced, so callers get BadRequest, the
                // InternalStreamingOperationError reason and this fixed message, not the
                // underlying streaming error.
                throw new InvalidRequestException(InvalidRequestReason.InternalStreamingOperationError,
                    HttpStatusCode.BadRequest,
                    "Could not update the streaming status.");
            }
            // Reached only after streaming updated without throwing, so the handler never
            // processes a definition whose streaming update failed.
            await globalSourceDefinitionUpdateHandler.ProcessUpdatedGlobalSourceDefinitionAsync(sourceDefinitionDatabaseId, true);
        }


        [HttpGet("open-quant-stream-port")]
        public void OpenQuantStreamPort(ushort port)
        {
            // Two incoming rules with the same display name are opened for the port; for example,
            // port 5000 gives two rules named Quant Capture Stream #5000. The second call differs
            // only by naming UDP and passing true as the first boolean.
            firewallService.OpenPort(Ports.Custom, Location.Incoming, port , $"Quant Capture Stream #{port}", "", false, false);
            firewallService.OpenPort(Ports.Custom, Location.Incoming, port, $"Quant Capture Stream #{port}", "UDP", true, false);
        }
    }
}
