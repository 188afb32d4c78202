/*
 * Web API endpoints for listing, deleting, adding, opening and switching favourites, each handing
 * the work to the favourite definition or window operations. Every action first runs the Pro
 * licence guard and then the driver guard from IControllerHelper, so a request that fails both
 * gets the licence error. A FavouritesException is translated per request. With exception
 * notifications enabled, a new FavouritesException with the same message is thrown; otherwise the
 * message code is mapped to an InvalidRequestReason and thrown as a BadRequest
 * InvalidRequestException. Opening and switching also turn an AggregateException made only of
 * SourceFailedToOpenException into one error listing the failed sources.
 */
namespace Server.WebAPI.Controllers
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Net;
    using System.Threading.Tasks;
    using global::Core.Utility.Exceptions;
    using global::Core.Utility.Extensions;
    using global::Core.Utility.Interfaces;
    using Domain.Models.Asset;
    using Microsoft.AspNetCore.Mvc;
    using NSwag.Annotations;
    using Service.WallController.Operations.Favourite;
    using Server.WebAPI.Exceptions;
    using Server.WebAPI.Interface.Models.Asset;
    using Server.WebAPI.Translators;

    [ApiVersion("1")]
    [Route("api/v{version:apiVersion}/[controller]")]
    [ApiController]
    public class FavouriteController : ControllerBase
    {
        private readonly IControllerHelper controllerHelper;
        private readonly IFavouriteDefinitionOperations favouriteDefinitionOperations;
        private readonly IFavouriteWindowOperations favouriteWindowOperations;
        /// <summary>
        /// Supplies the per-request UseExceptionNotifications flag, which chooses between the two
        /// error styles in every catch block.
        /// </summary>
        private readonly IHttpContextAccessorWrapper httpContextAccessorWrapper;
        private readonly IFavouriteDefinitionTranslator favouriteDefinitionTranslator;

        public FavouriteController(
            IControllerHelper controllerHelper,
            IFavouriteDefinitionOperations favouriteDefinitionOperations,
            IFavouriteWindowOperations favouriteWindowOperations,
            IFavouriteDefinitionTranslator favouriteDefinitionTranslator,
            IHttpContextAccessorWrapper httpContextAccessorWrapper)
        {
            this.controllerHelper = controllerHelper;
            this.favouriteDefinitionOperations = favouriteDefinitionOperations;
            this.favouriteWindowOperations = favouriteWindowOperations;
            this.favouriteDefinitionTranslator = favouriteDefinitionTranslator;
            this.httpContextAccessorWrapper = httpContextAccessorWrapper;
        }

        [HttpGet]
        [SwaggerResponse(HttpStatusCode.OK, typeof(IEnumerable<FavouriteDefinitionDto>))]
        [SwaggerResponse(HttpStatusCode.BadRequest, typeof(ProblemDetails), Description = "Favourite operation not supported by driver type.")]
        [SwaggerResponse(HttpStatusCode.BadRequest, typeof(ProblemDetails), Description = "Favourite is not supported by the license.")]
        public ActionResult<IEnumerable<FavouriteDefinitionDto>> Get()
        {
            this.controllerHelper.ThrowIfNotPro("Favourite");
            this.controllerHelper.ThrowIfXddm("Favourite");

            var configuredFavourites = this.favouriteDefinitionOperations.GetFavouriteDefinitionAsync();

            // ToList builds the full list before returning, so translation runs here inside the
            // action rather than later during serialization.
            return configuredFavourites.Select(gr => this.favouriteDefinitionTranslator.TranslateDefinitionDto(gr)).ToList();
        }

        [HttpDelete("delete/{id}")]
        [SwaggerResponse(HttpStatusCode.BadRequest, typeof(ProblemDetails), Description = "Favourite not found.")]
        [SwaggerResponse(HttpStatusCode.BadRequest, typeof(ProblemDetails), Description = "Favourite operation not supported by driver type.")]
        [SwaggerResponse(HttpStatusCode.BadRequest, typeof(ProblemDetails), Description = "Favourite is not supported by the license.")]
        public async Task DeleteFavouriteDefinitionAsync(Guid id)
        {
            this.controllerHelper.ThrowIfNotPro("Favourite");
            this.controllerHelper.ThrowIfXddm("Favourite");

            // Only FavouritesException is caught; any other exception from the delete leaves the
            // action unchanged.
            try
            {
                await this.favouriteDefinitionOperations.DeleteFavouriteDefinitionAsync(id);
            }
            catch (FavouritesException exception)
            {
                if (this.httpContextAccessorWrapper.UseExceptionNotifications)
                {
                    // Only the message is carried over to the new exception; the caught exception
                    // object is not attached to it.
                    throw new FavouritesException(exception.Message);
                }

                // The response text is the reason's description, not the original message. For
                // example, message "100062" maps to FavouriteNotFound, and that reason's
                // description is sent.
                var reason = ExceptionToInvalidRequestReason(exception);
                throw new InvalidRequestException(reason, HttpStatusCode.BadRequest, reason.GetDescription());
            }
        }

        [HttpPost("add")]
        [SwaggerResponse(HttpStatusCode.BadRequest, typeof(ProblemDetails), Description = "Failed to create favourite, unable to save as global favourite because the window contains local sources.")]
        [SwaggerResponse(HttpStatusCode.BadRequest, typeof(ProblemDetails), Description = "Favourite with that name already exists.")]
        [SwaggerResponse(HttpStatusCode.BadRequest, typeof(ProblemDetails), Description = "Favourite operation not supported by driver type.")]
        [SwaggerResponse(HttpStatusCode.BadRequest, typeof(ProblemDetails), Description = "Favourite is not supported by the license.")]
        public async Task AddFavouriteAsync([FromBody] NewFavouriteDefinitionRequest request)
        {
            this.controllerHelper.ThrowIfNotPro("Favourite");
            this.controllerHelper.ThrowIfXddm("Favourite");

            try
            {
                // The definition is built from the request inside the try, so a
                // FavouritesException thrown while creating it is translated the same way as one
                // thrown while saving it.
                var definition = this.favouriteWindowOperations.CreateFavouriteDefinition(request);
                // Saving happens only after creation succeeds; if CreateFavouriteDefinition
                // throws, nothing is added.
                await this.favouriteDefinitionOperations.AddFavouriteDefinitionAsync(definition);
            }
            catch (FavouritesException exception)
            {
                if (this.httpContextAccessorWrapper.UseExceptionNotifications)
                {
                    throw new FavouritesException(exception.Message);
                }

                var reason = ExceptionToInvalidRequestReason(exception);
                throw new InvalidRequestException(reason, HttpStatusCode.BadRequest, reason.GetDescription());
            }
        }

        [HttpPost("open")]
        [SwaggerResponse(HttpStatusCode.BadRequest, typeof(ProblemDetails), Description = "Favourite not found.")]
        [SwaggerResponse(HttpStatusCode.BadRequest, typeof(ProblemDetails), Description = "Favourite operation not supported by driver type.")]
        [SwaggerResponse(HttpStatusCode.BadRequest, typeof(ProblemDetails), Description = "Favourite is not supported by the license.")]
        [SwaggerResponse(HttpStatusCode.BadRequest, typeof(ProblemDetails), Description = "Favourite source failed to open.")]
        [SwaggerResponse(HttpStatusCode.BadRequest, typeof(ProblemDetails), Description = "Favourite failed to open at saved location as there are no desktop template cells available." +
                                                                                                 "Please close a window or remove the template before trying again.")]
        public async Task OpenFavouriteAsync([FromBody] NewFavouriteRequest request)
        {
            this.controllerHelper.ThrowIfNotPro("Favourite");
            this.controllerHelper.ThrowIfXddm("Favourite");

            try
            {
                // Source failures from this call reach the second catch only when they arrive as
                // an AggregateException.
                await this.favouriteWindowOperations.OpenFavouriteWindow(request);
            }
            catch (FavouritesException exception)
            {
                if (this.httpContextAccessorWrapper.UseExceptionNotifications)
                {
                    throw new FavouritesException(exception.Message);
                }

                var reason = ExceptionToInvalidRequestReason(exception);
                throw new InvalidRequestException(reason, HttpStatusCode.BadRequest, reason.GetDescription());
            }
            catch (AggregateException exception) when (exception.InnerExceptions.All(x => x is SourceFailedToOpenException))
            {
                // ThrowFavouriteSourceException ends in a throw on both of its paths, so the
                // action does not complete normally here.
                this.ThrowFavouriteSourceException(exception);
            }
        }

        [HttpPost("switch")]
        [SwaggerResponse(HttpStatusCode.BadRequest, typeof(ProblemDetails), Description = "Favourite not found.")]
        [SwaggerResponse(HttpStatusCode.BadRequest, typeof(ProblemDetails), Description = "Favourite operation not supported by driver type.")]
        [SwaggerResponse(HttpStatusCode.BadRequest, typeof(ProblemDetails), Description = "Favourite is not supported by the license.")]
        [SwaggerResponse(HttpStatusCode.BadRequest, typeof(ProblemDetails), Description = "Favourite source failed to open.")]
        public async Task SwitchFavouriteAsync([FromBody] SwitchFavouriteRequest request)
        {
            this.controllerHelper.ThrowIfNotPro("Favourite");
            this.controllerHelper.ThrowIfXddm("Favourite");

            try
            {
                // Uses the same handling as OpenFavouriteAsync: favourite errors are translated,
                // and all-source-failure aggregates become a FavouriteSourceFailed error.
                await this.favouriteWindowOperations.SwitchFavouriteWindowAsync(request);
            }
            catch (FavouritesException exception)
            {
                if (this.httpContextAccessorWrapper.UseExceptionNotifications)
                {
                    throw new FavouritesException(exception.Message);
                }

                var reason = ExceptionToInvalidRequestReason(exception);
                throw new InvalidRequestException(reason, HttpStatusCode.BadRequest, reason.GetDescription());
            }
            catch (AggregateException exception) when (exception.InnerExceptions.All(x => x is SourceFailedToOpenException))
            {
                this.ThrowFavouriteSourceException(exception);
            }
        }

        /// <summary>
        /// Compares the exception message against five fixed code strings and returns the matching
        /// reason. Any other message falls back to InvalidRequest. For example, "100067" yields
        /// FavouriteNameAlreadyExists, while "100066", which is not in the list, yields
        /// InvalidRequest.
        /// </summary>
        private static Interface.Models.Enums.InvalidRequestReason ExceptionToInvalidRequestReason(FavouritesException exception)
        {
            if (exception.Message == "100062")
            {
                return Interface.Models.Enums.InvalidRequestReason.FavouriteNotFound;
            }

            if (exception.Message == "100063")
            {
                return Interface.Models.Enums.InvalidRequestReason.WindowNotFound;
            }

            if (exception.Message == "100064")
            {
                return Interface.Models.Enums.InvalidRequestReason.FavouriteCreateInvalidLocationOption;
            }

            if (exception.Message == "100065")
            {
                return Interface.Models.Enums.InvalidRequestReason.FavouriteDesktopTemplateToSmallForWindowCount;
            }

            if (exception.Message == "100067")
            {
                return Interface.Models.Enums.InvalidRequestReason.FavouriteNameAlreadyExists;
            }

            return Interface.Models.Enums.InvalidRequestReason.InvalidRequest;
        }

        /// <summary>
        /// Collects source names from the aggregate's SourceFailedToOpenException entries and
        /// throws a single exception describing them. As in the catch blocks, the notification flag
        /// chooses the exception type.
        /// </summary>
        private void ThrowFavouriteSourceException(AggregateException e)
        {
            var sourceNames = new List<string>();

            foreach (var innerException in e.InnerExceptions.Where(x => x is SourceFailedToOpenException))
            {
                var sourceFailedToOpenException = (SourceFailedToOpenException)innerException;
                // When an entry carries ApplicationOpenFailureInfo, that text is added and the
                // loop stops, so SourceNames from this entry and all later entries are skipped.
                // Entries without it contribute all their SourceNames in order.
                if (sourceFailedToOpenException.ApplicationOpenFailureInfo != null)
                {
                    sourceNames.Add(sourceFailedToOpenException.ApplicationOpenFailureInfo);
                    break;
                }
                if (sourceFailedToOpenException.SourceNames != null)
                {
                    foreach (var sourceName in sourceFailedToOpenException.SourceNames)
                    {
                        sourceNames.Add(sourceName);
                    }
                }
            }

            if (this.httpContextAccessorWrapper.UseExceptionNotifications)
            {
                // In notification mode, the collected names are passed as an array alongside a
                // fixed code.
                throw new SourceFailedToOpenException("100066", sourceNames.ToArray());
            }

            // Joins the names with commas after a fixed prefix. Names A, B and C give "Some of the
            // favourite sources failed to open: A, B, C"; a single name A gives the prefix
            // followed by A alone.
            var message = sourceNames.Skip(1).Aggregate("Some of the favourite sources failed to open: " + sourceNames[0], (current, source) => current + ", " + source);
            // The reason is FavouriteSourceFailed however many sources are listed.
            throw new InvalidRequestException(Interface.Models.Enums.InvalidRequestReason.FavouriteSourceFailed, HttpStatusCode.BadRequest, message);
        }
    }
}
