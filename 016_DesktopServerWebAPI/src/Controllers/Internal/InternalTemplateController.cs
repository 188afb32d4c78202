/*
 * Internal endpoints that tell the global template service a template was added, deleted or
 * updated. Each takes a request object, reads only its TemplateId and awaits the matching service
 * call, so the service alone decides what to fetch, change or remove for that id.
 */
using System.Threading.Tasks;
using DesktopServer.Core.Interface.Services;
using DesktopServer.WebAPI.Interface.Models.Requests;
using Microsoft.AspNetCore.Mvc;

namespace DesktopServer.WebAPI.Controllers.Internal
{
    /// <summary>
    /// This controller should never be exposed on anything other than an internal API
    /// </summary>
    [ApiExplorerSettings(IgnoreApi = true)]
    [Route("api/internal/template")]
    [ApiController]
    public class InternalTemplateController : ControllerBase
    {
        private readonly IGlobalTemplateService globalTemplateService;

        public InternalTemplateController(IGlobalTemplateService globalTemplateService)
        {
            this.globalTemplateService = globalTemplateService;
        }

        /// <summary>
        /// With ApiController, the complex request parameter here and on the other two routes is
        /// bound from the JSON body.
        /// </summary>
        [HttpPost("add")]
        public async Task ProcessAddedTemplateAsync(AddTemplateRequest addTemplateRequest)
        {
            await globalTemplateService.AddTemplateByIdAsync(addTemplateRequest.TemplateId);
        }

        [HttpPost("delete")]
        public async Task ProcessDeletedTemplateAsync(DeleteTemplateRequest deleteTemplateRequest)
        {
            await globalTemplateService.DeleteTemplateByIdAsync(deleteTemplateRequest.TemplateId);
        }

        [HttpPost("update")]
        public async Task ProcessUpdatedTemplateAsync(UpdateTemplateRequest updateTemplateRequest)
        {
            await globalTemplateService.UpdateTemplateByIdAsync(updateTemplateRequest.TemplateId);
        }
    }
}
