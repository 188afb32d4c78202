/*
 * Exposes three endpoints that return a desktop capture DTO. One hands the work to the on-demand
 * capture service and returns its DTO. The other two call the capture provider and copy only its
 * DesktopCapture value into a fresh DesktopCaptureDto.
 */
namespace Server.WebAPI.Controllers
{
    using System.Net;
    using Microsoft.AspNetCore.Mvc;
    using NSwag.Annotations;
    using Server.Domain.Enums;
    using Server.Service.DesktopCapture;
    using Server.WebAPI.Interface.Models;
    using Server.WebAPI.Interface.Models.Requests;

    [ApiVersion("1")]
    [Route("api/v{version:apiVersion}/[controller]")]
    [ApiController]
    public class DesktopCaptureController : ControllerBase
    {
        private readonly IDesktopCaptureOnDemand desktopCaptureOnDemand;
        private readonly IDesktopCaptureProvider desktopCaptureProvider;

        public DesktopCaptureController(IDesktopCaptureOnDemand desktopCaptureOnDemand, IDesktopCaptureProvider desktopCaptureProvider)
        {
            this.desktopCaptureOnDemand = desktopCaptureOnDemand;
            this.desktopCaptureProvider = desktopCaptureProvider;
        }

        [HttpGet("get-capture")]
        public DesktopCaptureDto GetDesktopCapture()
        {
            // Passes null as the single argument and returns the on-demand service's DTO as it is.
            return this.desktopCaptureOnDemand.GetDesktopCapture(null);
        }

        [HttpPost("get-regular-capture")]
        [SwaggerResponse(HttpStatusCode.OK, typeof(DesktopCaptureDto))]
        public DesktopCaptureDto GetRegularDesktopCapture()
        {
            // Uses fixed settings: ResolutionFhd, and 3000000 in the argument that the advanced
            // endpoint fills from MaximumImageSizeInBytes.
            return new DesktopCaptureDto { DesktopCapture = this.desktopCaptureProvider.GetDesktopCapture(CaptureResolution.ResolutionFhd, 3000000).DesktopCapture };
        }

        [HttpPost("get-advanced-capture")]
        [SwaggerResponse(HttpStatusCode.OK, typeof(DesktopCaptureDto))]
        public DesktopCaptureDto GetAdvancedDesktopCapture([FromBody] DesktopCaptureRequest request)
        {
            // Both capture settings come straight from the request body and are passed to the
            // provider unchanged.
            return new DesktopCaptureDto { DesktopCapture = this.desktopCaptureProvider.GetDesktopCapture(request.CaptureResolution, request.MaximumImageSizeInBytes).DesktopCapture };
        }
    }
}
