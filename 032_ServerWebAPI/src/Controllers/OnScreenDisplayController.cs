using Microsoft.AspNetCore.Mvc;
using NSwag.Annotations;
using Server.Service.WallController.Operations.OSD.Interfaces;
using Server.WebAPI.Interface.Models.Osd;
using Server.WebAPI.Interface.Translators;
using Shared.Licensing.Interface;
using System.Net;

namespace Server.WebAPI.Controllers
{
    /// <summary>
    /// OnScreenDisplayController Controller.
    /// </summary>
    [ApiController]
    [ApiVersion("1")]
    [Route("api/v{version:apiVersion}/[controller]")]
    public class OnScreenDisplayController : ControllerBase
    {
        private readonly IControllerHelper controllerHelper;
        private readonly IOsdOperation osdOperation;
        private readonly IOsdTranslator osdTranslator;
        private readonly bool isWddm;
        private readonly ILicensing licensing;

        /// <summary>
        /// Initializes a new instance of the <see cref="OnScreenDisplayController" /> class.
        /// </summary>
        /// <param name="controllerHelper"> controllerHelper.</param>
        /// <param name="driverCheck">The driver check to determine display driver type</param>
        /// <param name="osdOperation">The <see cref="IOsdOperation" /> to handle the operations.</param>
        /// <param name="osdTranslator">The <see cref="IOsdTranslator" />.</param>
        /// <param name="licensing">The <see cref="ILicensing" />.</param>
        public OnScreenDisplayController(
            IControllerHelper controllerHelper,
            IDisplayDriverCheck driverCheck,
            IOsdOperation osdOperation,
            IOsdTranslator osdTranslator,
            ILicensing licensing)
        {
            this.controllerHelper = controllerHelper;
            this.osdOperation = osdOperation;
            this.osdTranslator = osdTranslator;
            isWddm = driverCheck.IsWddm;
            this.licensing = licensing;
        }

        /// <summary>
        /// Gets a new OSD model with default values.
        /// </summary>
        /// <returns>An OSD model to be used as a template</returns>
        [SwaggerResponse(HttpStatusCode.OK, typeof(OsdModelDto))]
        [SwaggerResponse(HttpStatusCode.BadRequest, typeof(ProblemDetails), Description = "OSD operation not supported by driver type.")]
        [SwaggerResponse(HttpStatusCode.BadRequest, typeof(ProblemDetails), Description = "OSD is not supported by the license.")]
        [HttpGet("default-model")]
        public OsdModelDto GetDefaultOsdModel()
        {
            controllerHelper.ThrowIfBasic("OSD");
            controllerHelper.ThrowIfXddm("OSD");

            return osdTranslator.CreateNewOsdModelDto();
        }

        /// <summary>
        /// Gets the settings that are available to use in an OSD model.
        /// </summary>
        /// <returns>The details of the available settings</returns>
        [SwaggerResponse(HttpStatusCode.OK, typeof(OsdAvailableSettingsDto))]
        [SwaggerResponse(HttpStatusCode.BadRequest, typeof(ProblemDetails), Description = "OSD operation not supported by driver type.")]
        [SwaggerResponse(HttpStatusCode.BadRequest, typeof(ProblemDetails), Description = "OSD is not supported by the license.")]
        [HttpGet("available-settings-lists")]
        public OsdAvailableSettingsDto GetOsdAvailableSettings()
        {
            controllerHelper.ThrowIfBasic("OSD");
            controllerHelper.ThrowIfXddm("OSD");

            return osdOperation.GetAvailableSettings();
        }
    }
}
