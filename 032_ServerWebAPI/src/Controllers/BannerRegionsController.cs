using System;
using System.Collections.Generic;
using System.Net;
using System.Threading.Tasks;
using Core.Utility.Exceptions;
using Core.Utility.Extensions;
using Core.Utility.Interfaces;
using Microsoft.AspNetCore.Mvc;
using Server.Domain.Models.Asset;
using Server.Service.WallController.Interface.Asset;
using Server.Service.WallController.Operations.Banners;
using Server.Service.WallController.Operations.Layouts.Interfaces;
using Server.WebAPI.Exceptions;
using Server.WebAPI.Interface.Models.Asset;
using Server.WebAPI.Interface.Models.Enums;
using Shared.Sources.Interfaces;

namespace Server.WebAPI.Controllers
{
    using NSwag.Annotations;

    /// <summary>
    /// API Controller for Banner Regions.
    /// </summary>
    [ApiVersion("1")]
    [Route("api/v{version:apiVersion}/[controller]")]
    [ApiController]
    public class BannerRegionsController : ControllerBase
    {
        #region Member Variables

        private readonly IBannerOperations bannerOperations;

        private readonly ICloseBannerOperations closeBannerOperations;

        private readonly IControllerHelper controllerHelper;

        private readonly IHttpContextAccessorWrapper httpContextAccessorWrapper;

        private readonly IMoveBannerOperations moveBannerOperations;

        private readonly IOpenBannerOperations openBannerOperations;

        private readonly IOpenLayoutService openLayoutService;

        private readonly ISwitchBannerOperation switchBannerOperation;

        #endregion Fields

        /// <summary>
        /// Initializes a new instance of the <see cref="BannerRegionsController"/> class.
        /// </summary>
        /// <param name="bannerOperations">The operations.</param>
        /// <param name="closeBannerOperations">The close banner operations.</param>
        /// <param name="controllerHelper">The request validator.</param>
        /// <param name="httpContextAccessorWrapper">The http context accessor wrapper.</param>
        /// <param name="moveBannerOperations">The move banner operations.</param>
        /// <param name="openBannerOperations">The open banner operations.</param>
        /// <param name="openLayoutService">The open layout service.</param>
        /// <param name="switchBannerOperation">The switch banner operation.</param>
        /// <remarks>All arguments hydrated by WindsorContainer when called from WebAPI endpoint. If creating
        /// class instance manually, responsibility for finding and constructing injectable arguments belongs
        /// to caller.</remarks>
        public BannerRegionsController(
            IBannerOperations bannerOperations,
            ICloseBannerOperations closeBannerOperations,
            IControllerHelper controllerHelper,
            IHttpContextAccessorWrapper httpContextAccessorWrapper,
            IMoveBannerOperations moveBannerOperations,
            IOpenBannerOperations openBannerOperations,
            IOpenLayoutService openLayoutService,
            ISwitchBannerOperation switchBannerOperation)
        {
            this.bannerOperations = bannerOperations;
            this.closeBannerOperations = closeBannerOperations;
            this.controllerHelper = controllerHelper;
            this.httpContextAccessorWrapper = httpContextAccessorWrapper;
            this.moveBannerOperations = moveBannerOperations;
            this.openBannerOperations = openBannerOperations;
            this.openLayoutService = openLayoutService;
            this.switchBannerOperation = switchBannerOperation;
        }

        /// <summary>
        /// Retrieves all open <see cref="BannerRegionDto"/>.
        /// </summary>
        [SwaggerResponse(
            HttpStatusCode.BadRequest,
            typeof(ProblemDetails),
            Description = "Banners operation not supported by driver type.")]
        [SwaggerResponse(
            HttpStatusCode.BadRequest,
            typeof(ProblemDetails),
            Description = "Banners is not supported by the license.")]
        [SwaggerResponse(
            HttpStatusCode.OK,
            typeof(IEnumerable<BannerRegionDto>))]
        [HttpGet]
        public ActionResult<IEnumerable<BannerRegionDto>> Get()
        {
            this.controllerHelper.ThrowIfNotPro("Banners");
            this.controllerHelper.ThrowIfXddm("Banners");

            return this.bannerOperations.GetBannerRegions();
        }

        /// <summary>
        /// Closes the banner definition on the player for the specified id.
        /// </summary>
        [SwaggerResponse(
            HttpStatusCode.BadRequest,
            typeof(ProblemDetails),
            Description = "Banners operation not supported by driver type.")]
        [SwaggerResponse(
            HttpStatusCode.BadRequest,
            typeof(ProblemDetails),
            Description = "Banners is not supported by the license.")]
        [SwaggerResponse(
            HttpStatusCode.BadRequest,
            typeof(ProblemDetails),
            Description = "Layout file is opening, operation not allowed at this time.")]
        [HttpPost("{id}/close")]
        public async Task CloseBannerAsync(Guid id)
        {
            this.controllerHelper.ThrowIfNotPro("Banners");
            this.controllerHelper.ThrowIfXddm("Banners");

            this.controllerHelper.ThrowIfLayoutOpening();

            await this.closeBannerOperations.CloseBannerAsync(id, true);
        }

        /// <summary>
        /// Closes all the banners on the player.
        /// </summary>
        [SwaggerResponse(
            HttpStatusCode.BadRequest,
            typeof(ProblemDetails),
            Description = "Banners operation not supported by driver type.")]
        [SwaggerResponse(
            HttpStatusCode.BadRequest,
            typeof(ProblemDetails),
            Description = "Banners is not supported by the license.")]
        [SwaggerResponse(
            HttpStatusCode.BadRequest,
            typeof(ProblemDetails),
            Description = "Layout file is opening, operation not allowed at this time.")]
        [HttpPost("close-all")]
        public async Task CloseAllBannerAsync()
        {
            this.controllerHelper.ThrowIfNotPro("Banners");
            this.controllerHelper.ThrowIfXddm("Banners");

            this.controllerHelper.ThrowIfLayoutOpening();

            await this.closeBannerOperations.CloseAllBannerAsync();
        }

        /// <summary>
        /// Opens a banner on the player.
        /// </summary>
        /// <param name="request">The new banner to open on the player.</param>
        /// <exception cref="InvalidRequestException">The specified tag failed validation. -or- The api requested is not supported by the driver type. -or- Failed to create banner instance. -or- The BannerDefinition's Resource does not exist. -or- The BannerDefinition's RSS URL cannot be read.</exception>
        [SwaggerResponse(
            HttpStatusCode.BadRequest,
            typeof(ProblemDetails),
            Description = "Banners operation not supported by driver type.")]
        [SwaggerResponse(
            HttpStatusCode.BadRequest,
            typeof(ProblemDetails),
            Description = "Banners is not supported by the license.")]
        [SwaggerResponse(
            HttpStatusCode.BadRequest,
            typeof(ProblemDetails),
            Description = "Failed to add banner.")]
        [SwaggerResponse(
            HttpStatusCode.BadRequest,
            typeof(ProblemDetails),
            Description = "Error reading banner RSS URL.")]
        [SwaggerResponse(
            HttpStatusCode.BadRequest,
            typeof(ProblemDetails),
            Description = "The height of the Banner being opened is too small for the font size defined.")]
        [HttpPost("open")]
        public async Task OpenBannerAsync([FromBody] NewBannerRequest request)
        {
            this.controllerHelper.ThrowIfNotPro("Banners");
            this.controllerHelper.ThrowIfXddm("Banners");

            try
            {
                await this.openBannerOperations.OpenBannerAsync(request);
            }
            catch (BannersException e)
            {
                if (this.httpContextAccessorWrapper.UseExceptionNotifications)
                {
                    var message = e.Message == string.Empty ? ExceptionToSystemNotificationString(e) : e.Message;
                    throw new BannersException(message);
                }

                // Other versions of Designer have filters to translate exceptions to their representations.
                // Since WebAPI abandoned those filters, the translation is done manually here.
                var reason = ExceptionToInvalidRequestReason(e);
                throw new InvalidRequestException(
                    reason,
                    HttpStatusCode.BadRequest,
                    reason.GetDescription());
            }
        }

        /// <summary>
        /// Moves and/or resizes a banner definition on the player.
        /// </summary>
        /// <param name="request">The banner definition used to move/resize a banner definition on the player.</param>
        /// <returns>A task which, when awaited, returns nothing.</returns>
        /// <exception cref="InvalidRequestException">The specified tag failed validation. -or- The api requested is not supported by the driver type. -or- Failed to move banner instance.</exception>
        [SwaggerResponse(
            HttpStatusCode.BadRequest,
            typeof(ProblemDetails),
            Description = "Banner not found.")]
        [SwaggerResponse(
            HttpStatusCode.BadRequest,
            typeof(ProblemDetails),
            Description = "Failed to add banner.")]
        [SwaggerResponse(
            HttpStatusCode.BadRequest,
            typeof(ProblemDetails),
            Description = "Banners operation not supported by driver type.")]
        [SwaggerResponse(
            HttpStatusCode.BadRequest,
            typeof(ProblemDetails),
            Description = "Banners is not supported by the license.")]
        [SwaggerResponse(
            HttpStatusCode.BadRequest,
            typeof(ProblemDetails),
            Description = "Error reading banner RSS URL.")]
        [SwaggerResponse(
            HttpStatusCode.BadRequest,
            typeof(ProblemDetails),
            Description = "The change in the height of the Banner will cause displayed banner's Font size to scale out of range (6 - 450pt)")]
        [HttpPost("move-resize")]
        public async Task MoveResizeBannerAsync([FromBody] MoveBannerRequest request)
        {
            this.controllerHelper.ThrowIfNotPro("Banners");
            this.controllerHelper.ThrowIfXddm("Banners");

            try
            {
                await this.moveBannerOperations.MoveResizeBannerRegionAsync(request);
            }
            catch (BannersException e)
            {
                if (this.httpContextAccessorWrapper.UseExceptionNotifications)
                {
                    var message = e.Message == string.Empty ? ExceptionToSystemNotificationString(e) : e.Message;
                    throw new BannersException(message);
                }

                // Other versions of Designer have filters to translate exceptions to their representations.
                // Since WebAPI abandoned those filters, the translation is done manually here.
                var reason = ExceptionToInvalidRequestReason(e);
                throw new InvalidRequestException(
                    reason,
                    HttpStatusCode.BadRequest,
                    reason.GetDescription());
            }
        }

        /// <summary>
        /// Switch a banner definition on the player.
        /// </summary>
        /// <param name="request">The banner definition used to switch a banner definition on the player.</param>
        /// <exception cref="InvalidRequestException">The specified tag failed validation. -or- The api requested is not supported by the driver type. -or- Failed to switch banner instance.</exception>
        [SwaggerResponse(
            HttpStatusCode.BadRequest,
            typeof(ProblemDetails),
            Description = "Banner not found.")]
        [SwaggerResponse(
            HttpStatusCode.BadRequest,
            typeof(ProblemDetails),
            Description = "Failed to add banner.")]
        [SwaggerResponse(
            HttpStatusCode.BadRequest,
            typeof(ProblemDetails),
            Description = "Failed to switch banner.")]
        [SwaggerResponse(
            HttpStatusCode.BadRequest,
            typeof(ProblemDetails),
            Description = "Banners operation not supported by driver type.")]
        [SwaggerResponse(
            HttpStatusCode.BadRequest,
            typeof(ProblemDetails),
            Description = "Banners is not supported by the license.")]
        [SwaggerResponse(
            HttpStatusCode.BadRequest,
            typeof(ProblemDetails),
            Description = "Error reading banner RSS URL.")]
        [HttpPost("switch")]
        public async Task SwitchBannerAsync([FromBody] SwitchBannerRequest request)
        {
            this.controllerHelper.ThrowIfNotPro("Banners");
            this.controllerHelper.ThrowIfXddm("Banners");

            try
            {
                await this.switchBannerOperation.SwitchBannerRegionAsync(request);
            }
            catch (BannersException e)
            {
                if (this.httpContextAccessorWrapper.UseExceptionNotifications)
                {
                    var message = e.Message == string.Empty ? ExceptionToSystemNotificationString(e) : e.Message;
                    throw new BannersException(message);
                }

                // Other versions of Designer have filters to translate exceptions to their representations.
                // Since WebAPI abandoned those filters, the translation is done manually here.
                var reason = ExceptionToInvalidRequestReason(e);
                throw new InvalidRequestException(
                    reason,
                    HttpStatusCode.BadRequest,
                    reason.GetDescription());
            }
        }

        /// <summary>
        /// Translates a <see cref="BannersException"/> into its equivalent <see cref="InvalidRequestReason"/>.
        /// </summary>
        private static InvalidRequestReason ExceptionToInvalidRequestReason(BannersException exception)
        {
            switch (exception)
            {
                case BannerNotFoundException bannerNotFoundException:
                    return InvalidRequestReason.BannerNotFound;
                case BannerRssUrlException bannerRssUrlException:
                    return InvalidRequestReason.BannerRssUrlError;
                case BannerFontOutOfRangeException bannerFontOutOfRangeException:
                    return InvalidRequestReason.BannerOverrideHeightToSmall;
                case SwitchBannerException switchBannerException:
                    return InvalidRequestReason.BannerSwitchError;
                default:
                    if (exception.Message == "100058")
                    {
                        return InvalidRequestReason.SwitchMatchFailure;
                    }

                    return InvalidRequestReason.BannerActionFailure;
            }
        }

        /// <summary>
        /// Translates a <see cref="BannersException"/> into its equivalent system notification message.
        /// </summary>
        private static string ExceptionToSystemNotificationString(BannersException exception)
        {
            switch (exception)
            {
                case BannerNotFoundException bannerNotFoundException:
                    return "100054";
                case BannerRssUrlException bannerRssUrlException:
                    return "100055";
                case SwitchBannerException switchBannerException:
                    return "100059";
                default:
                    return "100053";
            }
        }
    }
}
