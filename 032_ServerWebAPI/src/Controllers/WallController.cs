using Core.Utility.Exceptions;
using Core.Utility.Interfaces;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Server.Core.Interface.Services;
using Server.Data.Translators;
using Server.Provider.Utility.Interfaces;
using Server.Service.WallController.Operations.Frame;
using Server.Service.WallController.Operations.Interfaces;
using Server.ServiceReference;
using Server.WebAPI.Exceptions;
using Server.WebAPI.Interface.Models;
using Server.WebAPI.Interface.Models.Dto;
using Server.WebAPI.Interface.Models.Enums;
using Server.WebAPI.Interface.Models.Osd;
using Server.WebAPI.Interface.Models.Requests;
using Server.WebAPI.Interface.Models.SignalR;
using Server.WebAPI.Translators;
using Shared.Branding.Infrastructure;
using Shared.Licensing.Interface;
using Shared.Templates.Exceptions;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using System.Windows.Media;
using NSwag.Annotations;

namespace Server.WebAPI.Controllers
{
    [ApiVersion("1")]
    [Route("api/v{version:apiVersion}/[controller]")]
    [ApiController]
    public class WallController : ControllerBase
    {
        private readonly IBrandingBootstrapper brandingBootstrapper;
        private readonly IHttpContextAccessorWrapper httpContextAccessorWrapper;
        private readonly IProviderRepository providerRepository;
        private readonly ITemplateTranslator templateTranslator;
        private readonly IDesktopServerClient desktopServerClient;
        private readonly IFrameOperation frameOperation;
        private readonly IWallConfigService wallConfigService;
        private readonly IWallTemplateOperations wallTemplateOperations;
        private readonly IWallTopologyService wallTopologyService;
        private readonly IWallTopologyTranslator wallTopologyTranslator;
        private readonly ILicensing licensing;

        public WallController(IBrandingBootstrapper brandingBootstrapper, IHttpContextAccessorWrapper httpContextAccessorWrapper, IProviderRepository providerRepository, ITemplateTranslator templateTranslator, IDesktopServerClient desktopServerClient,
            IFrameOperation frameOperation, IWallConfigService wallConfigService, IWallTemplateOperations wallTemplateOperations,
            IWallTopologyService wallTopologyService, IWallTopologyTranslator wallTopologyTranslator, ILicensing licensing)
        {
            this.brandingBootstrapper = brandingBootstrapper;
            this.httpContextAccessorWrapper = httpContextAccessorWrapper;
            this.providerRepository = providerRepository;
            this.templateTranslator = templateTranslator;
            this.desktopServerClient = desktopServerClient;
            this.frameOperation = frameOperation;
            this.wallConfigService = wallConfigService;
            this.wallTemplateOperations = wallTemplateOperations;
            this.wallTopologyService = wallTopologyService;
            this.wallTopologyTranslator = wallTopologyTranslator;
            this.licensing = licensing;
        }

        /// <summary>
        /// Ask desktop of any active alarms
        /// </summary>
        /// <returns>
        /// null if no active alarms
        /// host and port of desktop if their is an active alarm raised on desktop
        /// </returns>
        [HttpPost("check-for-active-alarms")]
        public async Task<ActionResult<AlarmRaisedDto>> CheckForActiveAlarmsAsync()
        {
            var alarmRaisedDto = await desktopServerClient.CheckForActiveAlarmsAsync();
            if (alarmRaisedDto != null)
            {
                return new AlarmRaisedDto() { Host = alarmRaisedDto.Host, Port = (ushort)alarmRaisedDto.Port };
            }

            return null;
        }

        /// <summary>
        /// Gets the name of the OEM being used by the server
        /// </summary>
        /// <returns>
        /// OEM Name
        /// </returns>
        [AllowAnonymous]
        [HttpGet("oem")]
        public string GetOEM()
        {
            return brandingBootstrapper.GetOEMName();
        }

        /// <summary>
        /// Gets the list of providers on the system
        /// </summary>
        /// <returns>
        /// A list of providers
        /// </returns>
        [HttpGet("providers")]
        public ActionResult<List<ProviderDto>> GetProviders()
        {
            return this.providerRepository.AuthorisedProviders.Select(x => new ProviderDto()
            {
                ProviderName = x.ProviderName,
                SupportsAddingSources = x.ProviderSupportsAdding,
                SupportsGlobalMedia = x.ProviderSupportsGlobalMedia
            }).ToList();
        }

        /// <summary>
        /// Gets the topology of the wall
        /// </summary>
        /// <returns>
        /// A wall topology
        /// </returns>
        [HttpGet("topology")]
        public ActionResult<WallTopologyDto> GetWallTopology()
        {
            return wallTopologyTranslator.Translate(wallTopologyService.WallTopology);
        }

        /// <summary>
        /// Gets the current wall template
        /// </summary>
        /// <returns>
        /// The current template
        /// </returns>
        [HttpGet("template/current")]
        public ActionResult<TemplateDto> GetWallTemplate()
        {
            var template = wallTemplateOperations.GetTemplate();
            return templateTranslator.TranslateTemplateToTemplateDto(template);
        }

        /// <summary>
        /// Sets the wall template to use the template that is linked to the ID on the given request
        /// </summary>
        /// <param name="setWallTemplateRequest">The request to be sent to the server</param>
        /// <returns>
        /// No response
        /// </returns>
        [HttpPost("template/set")]
        public async Task SetWallTemplateAsync([FromBody] SetWallTemplateRequest setWallTemplateRequest)
        {
            try
            {
                await wallTemplateOperations.SetTemplateAsync(setWallTemplateRequest.TemplateId);
            }
            catch (TemplateSizeException e) when (e.Message == "100026")
            {
                if (httpContextAccessorWrapper.UseExceptionNotifications)
                {
                    throw;
                }
                throw new InvalidRequestException(InvalidRequestReason.SET_TEMPLATE_FAILED_LARGER_THAN_WALL_ROWS, HttpStatusCode.BadRequest, "");
            }
            catch (TemplateSizeException e) when (e.Message == "100025")
            {
                if (httpContextAccessorWrapper.UseExceptionNotifications)
                {
                    throw;
                }
                throw new InvalidRequestException(InvalidRequestReason.SET_TEMPLATE_FAILED_LARGER_THAN_WALL_COLUMNS, HttpStatusCode.BadRequest, "");
            }
            catch (TemplateNotFoundException)
            {
                throw new InvalidRequestException(InvalidRequestReason.TemplateDoesNotExist, HttpStatusCode.NotFound, "");
            }
        }

        /// <summary>
        /// Clears and removes the current wall template
        /// </summary>
        /// <returns>
        /// No response
        /// </returns>
        [HttpPost("template/clear")]
        public async Task ClearWallTemplateAsync()
        {
            await wallTemplateOperations.ClearTemplateAsync();
        }

        /// <summary>
        /// For testing purposes only, used to ensure connection to the server is not closed
        /// </summary>
        [HttpGet("keep-alive")]
        public async Task KeepAliveAsync()
        {
            await Task.FromResult(true);
        }

        [HttpGet("license")]
        public DongleType GetLicense()
        {
            return licensing.GetDongleType();
        }

        /// <summary>
        /// Gets the settings used for the wall frame
        /// </summary>
        /// <returns>
        /// The settings of the wall frame
        /// </returns>
        [HttpGet("frame-settings")]
        public WallFrameModelDto GetFrameSettings()
        {
            var wallFrameModel = frameOperation.GetWallFrameModel();
            return new WallFrameModelDto()
            {
                Thickness = wallFrameModel.Thickness,
                WallFrameColour = new ColourDto()
                {
                    A = 255, //Frame colour is read only as opaque therefore set alpha to 255
                    R = wallFrameModel.WallFrameColour.R,
                    G = wallFrameModel.WallFrameColour.G,
                    B = wallFrameModel.WallFrameColour.B
                },
                FramesEnabled = wallFrameModel.FramesEnabled
            };
        }

        /// <summary>
        /// Sets the wall frame model for the wall content
        /// </summary>
        /// <param name="wallFrameModelDto">The request to be sent to the server</param>
        /// <returns>
        /// No response
        /// </returns>
        [SwaggerResponse(HttpStatusCode.BadRequest, typeof(ProblemDetails), Description = "Frame apply failed as thickness will cause content to resize below minimum window dimension.")]
        [HttpPost("frame-settings/set")]
        public async Task UpdateWallFrameModelAsync([FromBody] WallFrameModelDto wallFrameModelDto)
        {
            var wallFrameModel = new Domain.Models.Frame.WallFrameModel()
            {
                FramesEnabled = wallFrameModelDto.FramesEnabled,
                Thickness = wallFrameModelDto.Thickness,
                WallFrameColour = Color.FromRgb((byte)wallFrameModelDto.WallFrameColour.R,
                                                (byte)wallFrameModelDto.WallFrameColour.G,
                                                (byte)wallFrameModelDto.WallFrameColour.B),
            };

            try
            {
                await frameOperation.UpdateWallFrameModel(wallFrameModel);
            }
            catch (InvalidSourceOperationException)
            {
                if (httpContextAccessorWrapper.UseExceptionNotifications)
                {
                    throw;
                }
                throw new InvalidRequestException(InvalidRequestReason.FrameThicknessError, HttpStatusCode.BadRequest, "");
            }
        }

        /// <summary>
        /// Sets the wall's default layout dictates what layout will be opened on the wall on startup
        /// </summary>
        /// <param name="wallDefaultLayoutDto">The request to be sent to the server</param>
        /// <returns>
        /// No response
        /// </returns>
        [SwaggerResponse(HttpStatusCode.BadRequest, typeof(ProblemDetails), Description = "Failed to update default layout.")]
        [HttpPost("default-layout/set")]
        public async Task UpdateWallDefaultLayoutAsync([FromBody] WallDefaultLayoutDto wallDefaultLayoutDto)
        {
            var layoutDefault = new Domain.Models.Layouts.LayoutDefaultModel()
            {
                LastLayoutId = wallDefaultLayoutDto.LastLayoutId,
                OpenLayoutOnStartup = wallDefaultLayoutDto.OpenLayoutOnStartup,
                SpecifiedLayoutId = wallDefaultLayoutDto.SpecifiedLayoutId
            };

            try
            {
                await wallConfigService.UpdateWallDefaultLayoutAsync(layoutDefault);
            }
            catch (InvalidRequestException)
            {
                throw new InvalidRequestException(InvalidRequestReason.DefaultLayoutError, HttpStatusCode.BadRequest, "");
            }
        }
    }
}
