using System;
using System.Net;
using System.Threading.Tasks;

using Core.Utility.Exceptions;
using Core.Utility.Interfaces;

using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;

using NSwag.Annotations;

using Server.Domain.Models;
using Server.Domain.Models.ColouredBorders;
using Server.Service.WallController.Operations.Border;
using Server.Service.WallController.Operations.OSD.Interfaces;
using Server.Service.WallController.Operations.Sources.Interfaces;
using Server.WebAPI.Exceptions;
using Server.WebAPI.Interface.Models.Dto;
using Server.WebAPI.Interface.Models.Osd;
using Server.WebAPI.Interface.Models.Requests;
using Server.WebAPI.Interface.Models.Requests.V2;
using Server.WebAPI.Interface.Translators;
using Shared.Licensing.Interface;
using Server.WebAPI.Interface.Models.Enums;

namespace Server.WebAPI.Controllers
{
    /// <summary>
    /// Display Regions Controller.
    /// </summary>
    [ApiVersion("1")]
    [ApiVersion("2")]
    [Route("api/v{version:apiVersion}/[controller]")]
    [ApiController]
    public class RegionsController : ControllerBase
    {
        private readonly IColouredBorderOperation _colouredBorderOperations;
        private readonly IColouredBorderTranslator _colouredBorderTranslator;
        private readonly IControllerHelper _controllerHelper;
        private readonly IOsdOperation _osdOperation;
        private readonly IRegionControllerVersionTranslator _versionTranslator;
        private readonly IRegionSourceService _regionSourceService;
        private readonly IHttpContextAccessorWrapper _httpContextAccessorWrapper;
        private readonly ILicensing _licensing;

        /// <summary>
        /// Initializes a new instance of the <see cref="RegionsController"/> class.
        /// </summary>
        /// <param name="colouredBorderOperations">Coloured border operations reference.</param>
        /// <param name="colouredBorderTranslator">Coloured border translator reference.</param>
        /// <param name="controllerHelper">Controller Helper reference</param>
        /// <param name="httpContextAccessorWrapper">Http context accessor reference.</param>
        /// <param name="osdOperation">Osd operation reference.</param>
        /// <param name="versionTranslator">Version translator reference.</param>
        /// <param name="regionSourceService">Region Sources Service reference</param>
        public RegionsController(
            IColouredBorderOperation colouredBorderOperations,
            IColouredBorderTranslator colouredBorderTranslator,
            IControllerHelper controllerHelper,
            IHttpContextAccessorWrapper httpContextAccessorWrapper,
            IOsdOperation osdOperation,
            IRegionControllerVersionTranslator versionTranslator,
            IRegionSourceService regionSourceService)
        {
            _colouredBorderOperations = colouredBorderOperations;
            _colouredBorderTranslator = colouredBorderTranslator;
            _controllerHelper = controllerHelper;
            _osdOperation = osdOperation;
            _versionTranslator = versionTranslator;
            _regionSourceService = regionSourceService;
            _httpContextAccessorWrapper = httpContextAccessorWrapper;
            _licensing= _licensing;

        }

        /// <summary>
        /// Adds region sources.
        /// </summary>
        /// <param name="request">The source request.</param>
        /// <response code="200">Region sources added.</response>
        /// <exception cref="InvalidRequestException">(REGIONAL_WALL_UPDATE_IN_PROGRESS)Thrown when the region is busy.</exception>
        /// <exception cref="InvalidRequestException">(BASIC_MODE_REQUIRED)Thrown when the wall is not in basic mode.</exception>
        /// <exception cref="InvalidRequestException">(INVALID_NUMBER_GIVEN)Thrown when the request input has an invalid amount of sources.</exception>
        /// <exception cref="InvalidRequestException">(INPUT_UNAVAILABLE)Thrown when the sources are already on the wall.</exception>
        /// <exception cref="InvalidRequestException">(INVALID_INPUT_REGIONAL_REQUEST)Thrown when the input sources are not supported by driver mode.</exception>
        [HttpPost("add-sources")]
        [MapToApiVersion("1")]
        public async Task AddRegionSourcesAsync([FromBody] NewRegionSourcesRequest request)
        {
            await _regionSourceService.AddSourcesAsync(request);
        }

        /// <summary>
        /// Switches region sources.
        /// </summary>
        /// <param name="request">The source request.</param>
        /// <response code="200">Region sources switched.</response>
        /// <exception cref="InvalidRequestException">(DRIVER_NOT_SUPPORTED)Thrown when command is not supported by the driver type.</exception>
        /// <exception cref="InvalidRequestException">(REGIONAL_WALL_UPDATE_IN_PROGRESS)Thrown when the region is busy.</exception>
        /// <exception cref="InvalidRequestException">(BASIC_MODE_REQUIRED)Thrown when the wall is not in basic mode.</exception>
        /// <exception cref="InvalidRequestException">(INVALID_NUMBER_GIVEN)Thrown when the request input has an invalid amount of sources.</exception>
        /// <exception cref="InvalidRequestException">(INPUT_UNAVAILABLE)Thrown when the sources are already on the wall.</exception>
        [HttpPost("switch-sources")]
        [MapToApiVersion("2")]
        public async Task SwitchRegionSourcesAsync([FromBody] NewRegionSourcesRequestV2 request)
        {
            await _regionSourceService.SwitchSourcesAsync(request);
        }


        /// <summary>
        /// Switches region sources.
        /// </summary>
        /// <param name="request">The source request.</param>
        /// <response code="200">Region sources switched.</response>
        /// <exception cref="InvalidRequestException">(DRIVER_NOT_SUPPORTED)Thrown when command is not supported by the driver type.</exception>
        /// <exception cref="InvalidRequestException">(REGIONAL_WALL_UPDATE_IN_PROGRESS)Thrown when the region is busy.</exception>
        /// <exception cref="InvalidRequestException">(BASIC_MODE_REQUIRED)Thrown when the wall is not in basic mode.</exception>
        /// <exception cref="InvalidRequestException">(INVALID_NUMBER_GIVEN)Thrown when the request input has an invalid amount of sources.</exception>
        /// <exception cref="InvalidRequestException">(INPUT_UNAVAILABLE)Thrown when the sources are already on the wall.</exception>
        [HttpPost("switch-sources")]
        [MapToApiVersion("1")]
        public async Task SwitchRegionSourcesAsync([FromBody] NewRegionSourcesRequest request)
        {
            NewRegionSourcesRequestV2 requestV2 = _versionTranslator.ConvertNewRegionSourcesRequestV2(request);
            await _regionSourceService.SwitchSourcesAsync(requestV2);
        }

        /// <summary>
        /// Updates region sources.
        /// </summary>
        /// <param name="request">The source request.</param>
        /// <response code="200">Region sources updated.</response>
        /// <exception cref="InvalidRequestException">(REGIONAL_WALL_UPDATE_IN_PROGRESS)Thrown when the region is busy.</exception>
        /// <exception cref="InvalidRequestException">(BASIC_MODE_REQUIRED)Thrown when the wall is not in basic mode.</exception>
        /// <exception cref="InvalidRequestException">(INVALID_NUMBER_GIVEN)Thrown when the request input has an invalid amount of sources.</exception>
        /// <exception cref="InvalidRequestException">(INPUT_UNAVAILABLE)Thrown when the sources are already on the wall.</exception>
        /// <exception cref="InvalidRequestException">(INVALID_INPUT_REGIONAL_REQUEST)Thrown when the input sources are not supported by driver mode.</exception>
        [HttpPost("update-sources")]
        [MapToApiVersion("1")]
        public async Task UpdateRegionSourcesAsync([FromBody] UpdateRegionSourcesRequest request)
        {
            await _regionSourceService.UpdateSourcesAsync(request);

        }

        /// <summary>
        /// Updates OSD.
        /// </summary>
        /// <param name="id">The Display Region id.</param>
        /// <param name="updateOsdRequest">The new OSD Model.</param>
        /// <response code="200">OSD update success.</response>
        /// <exception cref="InvalidRequestException">(BASIC_MODE_REQUIRED)Thrown when the wall is not in basic mode.</exception>
        /// <exception cref="InvalidRequestException">(ON_SCREEN_DISPLAY_NOT_SUPPORTED)Thrown when OSD is not supported by license.</exception>
        /// <exception cref="InvalidRequestException">(FAILED_TO_ADD_OSD_NOT_INIT)Thrown when wall is not initialized</exception>
        [SwaggerResponse(HttpStatusCode.BadRequest, typeof(ProblemDetails), Description = "OSD operation not supported by driver type.")]
        [SwaggerResponse(HttpStatusCode.BadRequest, typeof(ProblemDetails), Description = "OSD is not supported by the license.")]
        [SwaggerResponse(HttpStatusCode.BadRequest, typeof(ProblemDetails), Description = "Failed to add OSD.")]
        [HttpPost("{id}/on-screen-display/update")]
        public async Task UpdateOnScreenDisplayAsync(string id, [FromBody] UpdateOsdRequest updateOsdRequest)
        {
            _controllerHelper.ThrowIfBasic("OSD");
            _controllerHelper.ThrowIfXddm("OSD");

            try
            {
                if (string.IsNullOrWhiteSpace(updateOsdRequest.TextDto.OsdText))
                {
                    throw new OnScreenDisplayException("100040");
                }

                await _osdOperation.UpdateOsdAsync(new Guid(id), updateOsdRequest);
            }
            catch (OnScreenDisplayException)
            {
                if (_httpContextAccessorWrapper.UseExceptionNotifications)
                {
                    throw;
                }
                throw new InvalidRequestException(InvalidRequestReason.OsdAddError, HttpStatusCode.BadRequest, "");
            }
        }

        /// <summary>
        /// Gets the current OSD model.
        /// </summary>
        /// <param name="id">The Display Region id.</param>
        /// <response code="200">Returns the OSD.</response>
        /// <returns>The OSD model response.</returns>
        /// <exception cref="InvalidRequestException">(BASIC_MODE_REQUIRED)Thrown when the wall is not in basic mode.</exception>
        /// <exception cref="InvalidRequestException">(ON_SCREEN_DISPLAY_NOT_SUPPORTED)Thrown when OSD is not supported by license.</exception>
        [SwaggerResponse(HttpStatusCode.OK, typeof(OsdModelDto))]
        [SwaggerResponse(HttpStatusCode.BadRequest, typeof(ProblemDetails), Description = "OSD operation not supported by driver type.")]
        [SwaggerResponse(HttpStatusCode.BadRequest, typeof(ProblemDetails), Description = "OSD is not supported by the license.")]
        [MapToApiVersion("1")]
        [HttpGet("{id}/on-screen-display")]
        public OsdModelDto GetOsdModelForDisplayRegion(string id)
        {
            _controllerHelper.ThrowIfBasic("OSD");
            _controllerHelper.ThrowIfXddm("OSD");

            OsdModelDto osdModelDto = _osdOperation.GetOsdModelForDisplayRegion(new Guid(id));

            return osdModelDto;
        }

        /// <summary>
        /// Set on screen display to clear text.
        /// </summary>
        /// <param name="id">The Display Region id.</param>
        /// <response code="200">OSD set to clear.</response>
        /// <exception cref="InvalidRequestException">(BASIC_MODE_REQUIRED)Thrown when the wall is not in basic mode.</exception>
        /// <exception cref="InvalidRequestException">(ON_SCREEN_DISPLAY_NOT_SUPPORTED)Thrown when OSD is not supported by license.</exception>
        [SwaggerResponse(HttpStatusCode.BadRequest, typeof(ProblemDetails), Description = "OSD operation not supported by driver type.")]
        [SwaggerResponse(HttpStatusCode.BadRequest, typeof(ProblemDetails), Description = "OSD is not supported by the license.")]
        [MapToApiVersion("1")]
        [HttpPost("{id}/on-screen-display/remove")]
        public async Task RemoveOnScreenDisplayAsync(string id)
        {
            _controllerHelper.ThrowIfBasic("OSD");
            _controllerHelper.ThrowIfXddm("OSD");

            await _osdOperation.RemoveOsdAsync(new Guid(id));
        }

        /// <summary>
        /// Update coloured border for Display Region.
        /// </summary>
        /// <param name="id">The Display Region id.</param>
        /// <param name="colourBorder">Coloured Border model</param>
        /// <response code="200">Coloured Border update success.</response>
        /// <exception cref="InvalidRequestException">(BASIC_MODE_REQUIRED)Thrown when the wall is not in basic mode.</exception>
        /// <exception cref="InvalidRequestException">(COLOURED_BORDERS_NOT_SUPPORTED)Thrown when coloured borders are not supported by license.</exception>
        /// <exception cref="InvalidRequestException">(COLOUR_BORDER_FAILED_TO_ADD)Thrown when there is an error adding the coloured border.</exception>
        /// <exception cref="InvalidRequestException">(COLOUR_BORDER_REGIONAL_OPERATION_NOT_SUPPORTED)Thrown when there is an error adding the coloured border.</exception>
        [SwaggerResponse(HttpStatusCode.BadRequest, typeof(ProblemDetails), Description = "Coloured Borders operation not supported by driver type.")]
        [SwaggerResponse(HttpStatusCode.BadRequest, typeof(ProblemDetails), Description = "Failed to add coloured border.")]
        [SwaggerResponse(HttpStatusCode.BadRequest, typeof(ProblemDetails), Description = "Coloured Border not supported for source.")]
        [SwaggerResponse(HttpStatusCode.BadRequest, typeof(ProblemDetails), Description = "Coloured Borders is not supported by the license.")]
        [HttpPost("{id}/border/update")]
        public async Task UpdateBorder(string id, [FromBody] ColourBorderDto colourBorder)
        {
            _controllerHelper.ThrowIfBasic("Coloured Borders");
            _controllerHelper.ThrowIfXddm("Coloured Borders");

            IColouredBorderModel colouredBorderModel = _colouredBorderTranslator.FromDto(colourBorder);
            try
            {
                await _colouredBorderOperations.UpdateBorderAsync(new Guid(id), colouredBorderModel);
            }
            catch (ColouredBorderException e)
            {
                if (_httpContextAccessorWrapper.UseExceptionNotifications)
                {
                    throw;
                }
                switch (e.Message)
                {
                    case "100046":
                        throw new InvalidRequestException(InvalidRequestReason.ColourBorderDefaultSource, HttpStatusCode.BadRequest, "");
                    case "100047":
                        throw new InvalidRequestException(InvalidRequestReason.ColourBorderV401RegionalOperation, HttpStatusCode.BadRequest, "");
                    default:
                        throw new InvalidRequestException(InvalidRequestReason.BorderAddError, HttpStatusCode.BadRequest, "");

                }
            }
        }

        /// <summary>
        /// Remove coloured border for Display Region.
        /// </summary>
        /// <param name="id">The Display Region id.</param>
        /// <response code="200">Coloured Border removed.</response>
        /// <exception cref="InvalidRequestException">(BASIC_MODE_REQUIRED)Thrown when the wall is not in basic mode.</exception>
        /// <exception cref="InvalidRequestException">(COLOURED_BORDERS_NOT_SUPPORTED)Thrown when coloured borders are not supported by license.</exception>
        [SwaggerResponse(HttpStatusCode.BadRequest, typeof(ProblemDetails), Description = "Coloured Borders operation not supported by driver type.")]
        [SwaggerResponse(HttpStatusCode.BadRequest, typeof(ProblemDetails), Description = "Coloured Borders is not supported by the license.")]
        [HttpPost("{id}/border/remove")]
        public async Task RemoveBorder(string id)
        {
            _controllerHelper.ThrowIfBasic("Coloured Borders");
            _controllerHelper.ThrowIfXddm("Coloured Borders");

            await _colouredBorderOperations.RemoveBorderAsync(new Guid(id));
        }

        /// <summary>
        /// Get info about the coloured border for given input.
        /// </summary>
        /// <param name="id">The Display Region id.</param>
        /// <response code="200">Returns the coloured border options for the given input.</response>
        /// <returns>The Coloured Border info dto.</returns>
        /// <exception cref="InvalidRequestException">(BASIC_MODE_REQUIRED)Thrown when the wall is not in basic mode.</exception>
        /// <exception cref="InvalidRequestException">(COLOURED_BORDERS_NOT_SUPPORTED)Thrown when coloured borders are not supported by license.</exception>
        [SwaggerResponse(HttpStatusCode.OK, typeof(ColourBorderDto))]
        [SwaggerResponse(HttpStatusCode.BadRequest, typeof(ProblemDetails), Description = "Coloured Borders operation not supported by driver type.")]
        [SwaggerResponse(HttpStatusCode.BadRequest, typeof(ProblemDetails), Description = "Coloured Borders is not supported by the license.")]
        [HttpGet("{id}/border")]

        public ColourBorderDto GetBorder(string id)
        {
            _controllerHelper.ThrowIfBasic("Coloured Borders");
            _controllerHelper.ThrowIfXddm("Coloured Borders");

            IColouredBorderModel colouredBorderModel = _colouredBorderOperations.GetColouredBorder(new Guid(id));
            
            //case where border is not yet set
            if (colouredBorderModel == null)
            {
                return null;
            }

            ColourBorderDto colourBorderDto = _colouredBorderTranslator.ToDto(colouredBorderModel);

            return colourBorderDto;
        }


        /// <summary>
        /// Gets the default coloured border for the source of the given DR (used to default "disable" to true or false)
        /// </summary>
        /// <param name="id">The Display Region id.</param>
        /// <response code="200">Returns the Default Coloured Border info dto.</response>
        /// <returns>The Default Coloured Border info dto.</returns>
        /// <exception cref="InvalidRequestException">(BASIC_MODE_REQUIRED)Thrown when the wall is not in basic mode.</exception>
        /// <exception cref="InvalidRequestException">(COLOURED_BORDERS_NOT_SUPPORTED)Thrown when coloured borders are not supported by license.</exception>
        [SwaggerResponse(HttpStatusCode.OK, typeof(ColourBorderDto))]
        [SwaggerResponse(HttpStatusCode.BadRequest, typeof(ProblemDetails), Description = "Coloured Borders operation not supported by driver type.")]
        [SwaggerResponse(HttpStatusCode.BadRequest, typeof(ProblemDetails), Description = "Coloured Borders is not supported by the license.")]
        [SwaggerResponse(HttpStatusCode.BadRequest, typeof(ProblemDetails), Description = "Coloured Border not supported for source.")]
        [HttpGet("{id}/default-border")]
        public ColourBorderDto GetDefaultBorder(string id)
        {
            _controllerHelper.ThrowIfBasic("Coloured Borders");
            _controllerHelper.ThrowIfXddm("Coloured Borders");

            try
            {
                IColouredBorderModel colouredBorderModel = _colouredBorderOperations.GetDefaultBorder(new Guid(id));
                ColourBorderDto colourBorderDto = _colouredBorderTranslator.ToDto(colouredBorderModel);
                return colourBorderDto;
            }
            catch (ColouredBorderException)
            {
                if (_httpContextAccessorWrapper.UseExceptionNotifications)
                {
                    throw;
                }
                throw new InvalidRequestException(InvalidRequestReason.ColourBorderDefaultSource, HttpStatusCode.BadRequest, "");
            }
        }
    }
}
