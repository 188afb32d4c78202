using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using Core.Utility.Exceptions;
using Core.Utility.Extensions;
using Core.Utility.Interfaces;
using Microsoft.AspNetCore.Mvc;
using Server.Domain.Enums;
using Server.Domain.Models.Asset;
using Server.Service.WallController.Interface.Asset;
using Server.WebAPI.Exceptions;
using Server.WebAPI.Interface.Models.Asset;
using Server.WebAPI.Interface.Models.Enums;
using Server.WebAPI.Translators;
using Shared.Sources.Interfaces;
using SourceDefinitionLifetime = Server.Domain.Enums.SourceDefinitionLifetime;

namespace Server.WebAPI.Controllers
{
    using NSwag.Annotations;

    /// <summary>
    /// API Controller for Banner Definitions.
    /// </summary>
    [ApiVersion("1")]
    [Route("api/v{version:apiVersion}/[controller]")]
    [ApiController]
    public class BannerDefinitionsController : ControllerBase
    {
        #region Member Variables

        private readonly IBannerDefinitionOperations bannerDefinitionOperations;

        private readonly IBannerDefinitionRepository bannerDefinitionRepository;

        private readonly IBannerDefinitionTranslator bannerDefinitionTranslator;

        private readonly IControllerHelper controllerHelper;

        private readonly IHttpContextAccessorWrapper httpContextAccessorWrapper;

        #endregion

        /// <summary>
        /// Initializes a new instance of the <see cref="BannerDefinitionsController"/> class.
        /// </summary>
        /// <param name="bannerDefinitionOperations">The operations.</param>
        /// <param name="bannerDefinitionRepository">The banner definition repository.</param>
        /// <param name="bannerDefinitionTranslator">The banner Definition translator.</param>
        /// <param name="controllerHelper">The request validator.</param>
        /// <param name="httpContextAccessorWrapper">The http context accessor wrapper.</param>
        /// <remarks>All arguments hydrated by WindsorContainer when called from WebAPI endpoint. If creating
        /// class instance manually, responsibility for finding and constructing injectable arguments belongs
        /// to caller.</remarks>
        public BannerDefinitionsController(
            IBannerDefinitionOperations bannerDefinitionOperations,
            IBannerDefinitionRepository bannerDefinitionRepository,
            IBannerDefinitionTranslator bannerDefinitionTranslator,
            IControllerHelper controllerHelper,
            IHttpContextAccessorWrapper httpContextAccessorWrapper)
        {
            this.bannerDefinitionOperations = bannerDefinitionOperations;
            this.bannerDefinitionRepository = bannerDefinitionRepository;
            this.bannerDefinitionTranslator = bannerDefinitionTranslator;
            this.controllerHelper = controllerHelper;
            this.httpContextAccessorWrapper = httpContextAccessorWrapper;
        }

        /// <summary>
        /// Endpoint to retrieve the supported status of banners.
        /// </summary>
        /// <returns>An action result containing an <see cref="bool"/> instance.</returns>
        [HttpPost("supported")]
        public ActionResult<bool> BannersSupported()
        {
            try
            {
                this.controllerHelper.ThrowIfNotPro("Banners");
                this.controllerHelper.ThrowIfXddm("Banners");
            }
            catch (InvalidRequestException)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Retrieves all configured Banner Definitions on a player.
        /// </summary>
        /// <returns>An action result containing along with a collection of <see cref="BannerDefinitionDto"/> instances.</returns>
        /// <exception cref="InvalidRequestException">The specified tag failed validation. -or- The api requested is not supported by the driver type.</exception>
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
            typeof(IEnumerable<BannerDefinitionDto>))]
        [HttpGet]
        public ActionResult<IEnumerable<BannerDefinitionDto>> Get()
        {
            // Validate the Banners is supported
            this.controllerHelper.ThrowIfNotPro("Banners");
            this.controllerHelper.ThrowIfXddm("Banners");

            var list = this.bannerDefinitionOperations.GetBannerDefinition();

            return list.Select(definition => this.bannerDefinitionTranslator.TranslateDefinitionDto(definition)).ToList();
        }

        /// <summary>
        /// Retrieves the <see cref="BannerDefinitionEditDto"/> instance with the specified ID.
        /// </summary>
        /// <param name="id">The banner definition ID used to pull the <see cref="BannerDefinitionEditDto"/> instance.</param>
        /// <returns>An action result containing a <see cref="BannerDefinitionDto"/> instance.</returns>
        /// <exception cref="InvalidRequestException">The specified tag failed validation. -or- The api requested is not supported by the driver type.</exception>
        [SwaggerResponse(
            HttpStatusCode.BadRequest,
            typeof(ProblemDetails),
            Description = "Banner not found.")]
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
            typeof(BannerDefinitionEditDto))]
        [HttpGet("get/edit/{id}")]
        public ActionResult<BannerDefinitionEditDto> GetBannerEditDefinitionById(Guid id)
        {
            // Validate the Banners is supported
            this.controllerHelper.ThrowIfNotPro("Banners");
            this.controllerHelper.ThrowIfXddm("Banners");

            var bannerDefinition =
                this.bannerDefinitionOperations.GetBannerDefinition()
                    .FirstOrDefault(s => s.BannerDefinitionId == id);

            if (bannerDefinition == null)
            {
                if (this.httpContextAccessorWrapper.UseExceptionNotifications)
                {
                    throw new BannersException("100054");
                }

                throw new InvalidRequestException(InvalidRequestReason.BannerNotFound, HttpStatusCode.BadRequest);
            }

            return this.bannerDefinitionTranslator.TranslateEditDefinitionDto(bannerDefinition);
        }

        /// <summary>
        /// Retrieves a blank <see cref="BannerDefinitionEditDto"/>.
        /// </summary>
        /// <returns>An action result containing a <see cref="BannerDefinitionEditDto"/> instance.</returns>
        /// <exception cref="InvalidRequestException">The api requested is not supported by the driver type.</exception>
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
            typeof(BannerDefinitionEditDto))]
        [HttpGet("get/blank-edit")]
        public ActionResult<BannerDefinitionEditDto> GetBlankBannerEditDefinition()
        {
            // Validate the Banners is supported
            this.controllerHelper.ThrowIfNotPro("Banners");
            this.controllerHelper.ThrowIfXddm("Banners");

            return new BannerDefinitionEditDto();
        }

        /// <summary>
        /// Adds a banner definition to the player.
        /// </summary>
        /// <param name="request">The new banner definition used to add to the player.</param>
        /// <exception cref="InvalidRequestException">The api requested is not supported by the driver type.</exception>
        [SwaggerResponse(
            HttpStatusCode.BadRequest,
            typeof(ProblemDetails),
            Description = "Banners operation not supported by driver type.")]
        [SwaggerResponse(
            HttpStatusCode.BadRequest,
            typeof(ProblemDetails),
            Description = "Banners is not supported by the license.")]
        [HttpPost("add")]
        public async Task AddBannerAsync([FromBody] NewBannerDefinitionRequest request)
        {
            // Validate the Banners is supported
            this.controllerHelper.ThrowIfNotPro("Banners");
            this.controllerHelper.ThrowIfXddm("Banners");

            var definition = this.bannerDefinitionTranslator.CreateNewBannerDefinition(request);

            await this.bannerDefinitionOperations.AddBannerDefinitionAsync(definition);
        }

        /// <summary>
        /// Updates a banner definition on the player.
        /// </summary>
        /// <param name="request">The banner definition used to update a banner definition on the player.</param>
        /// <exception cref="InvalidRequestException">The specified tag failed validation. -or- The api requested is not supported by the driver type. -or- Failed to update banner instance OR The BannerDefinition's Resource does not exist. -or- The BannerDefinition's RSS URL cannot be read.</exception>
        /// <exception cref="RootException">There was an error getting the RSS feed items.</exception>
        [SwaggerResponse(
            HttpStatusCode.BadRequest,
            typeof(ProblemDetails),
            Description = "Banner not found.")]
        [SwaggerResponse(
            HttpStatusCode.BadRequest,
            typeof(ProblemDetails),
            Description = "Error reading banner RSS URL.")]
        [SwaggerResponse(
            HttpStatusCode.BadRequest,
            typeof(ProblemDetails),
            Description = "Banners operation not supported by driver type.")]
        [SwaggerResponse(
            HttpStatusCode.BadRequest,
            typeof(ProblemDetails),
            Description = "Banners is not supported by the license.")]
        [HttpPost("update")]
        public async Task UpdateBannerAsync([FromBody] BannerDefinitionEditDto request)
        {
            // Validate the Banners is supported
            this.controllerHelper.ThrowIfNotPro("Banners");
            this.controllerHelper.ThrowIfXddm("Banners");

            // Translate the updated Dto to a domain model for the opeartions
            var definition = this.bannerDefinitionTranslator.CreateBannerDefinition(request);
            try
            {
                await this.bannerDefinitionOperations.UpdateBannerDefinitionAsync(definition);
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
                throw new InvalidRequestException(reason, HttpStatusCode.BadRequest);
            }
        }

        /// <summary>
        /// Deletes a banner definition on the player.
        /// </summary>
        /// <param name="id">The id used to delete a banner definition on the player.</param>
        /// <exception cref="InvalidRequestException">The specified tag failed validation. -or- The api requested is not supported by the driver type. -or- Failed to remove banner instance OR The BannerDefinition's Resource does not exist.</exception>
        [SwaggerResponse(
            HttpStatusCode.BadRequest,
            typeof(ProblemDetails),
            Description = "Banner not found.")]
        [SwaggerResponse(
            HttpStatusCode.BadRequest,
            typeof(ProblemDetails),
            Description = "Banners operation not supported by driver type.")]
        [SwaggerResponse(
            HttpStatusCode.BadRequest,
            typeof(ProblemDetails),
            Description = "Banners is not supported by the license.")]
        [HttpDelete("delete/{id}")]
        public async Task DeleteBannerDefinitionAsync(Guid id)
        {
            // Validate the Banners is supported
            this.controllerHelper.ThrowIfNotPro("Banners");
            this.controllerHelper.ThrowIfXddm("Banners");

            try
            {
                await this.bannerDefinitionOperations.DeleteBannerDefinitionAsync(id);
            }
            catch (BannersException e)
            {
                if (this.httpContextAccessorWrapper.UseExceptionNotifications)
                {
                    // Previous versions of Designer "pre-translated" the exception into a string representation using
                    // a filter and ResourceManager.
                    // WebAPI abandoned that filter, so the initial input (cross-component contract) needs
                    // to be the string representation.

                    var message = ExceptionToSystemNotificationString(e);

                    throw new BannersException(message);
                }

                // Other versions of Designer have filters to translate exceptions to their representations.
                // Since WebAPI abandoned those filters, the translation is done manually here.
                var reason = ExceptionToInvalidRequestReason(e);
                throw new InvalidRequestException(reason, HttpStatusCode.BadRequest);
            }
        }

        /// <summary>
        /// Retrieves the banner definition settings available.
        /// </summary>
        /// <returns>An action result containing a <see cref="BannerAvailableSettingsDto"/> instance.</returns>
        /// <exception cref="InvalidRequestException">The api requested is not supported by the driver type.</exception>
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
            typeof(BannerAvailableSettingsDto))]
        [HttpGet("available-settings-lists")]
        public BannerAvailableSettingsDto GetBannerAvailableSettings()
        {
            // Validate the Banners is supported
            this.controllerHelper.ThrowIfNotPro("Banners");
            this.controllerHelper.ThrowIfXddm("Banners");

            return this.bannerDefinitionOperations.GetAvailableSettings();
        }

        /// <summary>
        /// This endpoint imports the BannerDefinition with the specified GUID in the database, modifying the lifetime from transient to
        /// permanent, used when an external RESTful client publishes a new BannerDefinition that needs to be treated as
        /// permanent instead of transient.
        /// </summary>
        /// <param name="id">Supplies the ID of the BannerDefinition object to import.</param>
        /// <returns> A task which, when awaited, returns nothing.</returns>
        [SwaggerResponse(
            HttpStatusCode.NotFound,
            typeof(ProblemDetails),
            Description = "Banner definition does not exist")]
        [SwaggerResponse(
            HttpStatusCode.BadRequest,
            typeof(ProblemDetails),
            Description = "Cannot import a BannerDefinition with a BannerDefinitionLifetime of Permanent")]
        [HttpPost("import-transient/{id}")]
        public async Task ImportTransientBannerDefinitionAsync(Guid id)
        {
            var bannerDef = this.bannerDefinitionRepository.GetBannerDefinition(id);

            if (bannerDef == null)
            {
                throw new InvalidRequestException(InvalidRequestReason.BannerNotFound, HttpStatusCode.NotFound);
            }

            if (bannerDef.Lifetime == SourceDefinitionLifetime.Permanent)
            {
                throw new InvalidRequestException(
                    InvalidRequestReason.CannotImportPermanentLifetimeBannerDefinition,
                    HttpStatusCode.BadRequest);
            }

            bannerDef.Lifetime = SourceDefinitionLifetime.Permanent;

            await this.bannerDefinitionOperations.UpdateBannerDefinitionAsync(bannerDef);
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
                default:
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
                default:
                    return "100053";
            }
        }
    }
}
