/*
 * Exposes the HTTP endpoints that list, create, change and delete source definitions, and that
 * read and change source instances. A typical handler looks up a definition or instance in a
 * repository and turns a missing item into an InvalidRequestException that carries a reason and a
 * status code. It then runs authorisation and licence checks, hands the work to a service or
 * operation, and translates domain models to DTOs on the way out. Several lookups only see
 * definitions whose ProviderName matches the class name of a registered provider; that name list
 * is computed once per controller instance, on first use. When a service throws, the handler
 * either rethrows the original exception (if the HTTP context wrapper's UseExceptionNotifications
 * flag is set) or converts it into an InvalidRequestException.
 */
using Core.Utility.Exceptions;
using Core.Utility.Extensions;
using Core.Utility.Interfaces;
using Microsoft.AspNetCore.Mvc;
using NSwag.Annotations;
using SecurityInfrastructure;
using Server.Core.Interface.Repositories;
using Server.Core.Interface.Services;
using Server.Domain.Enums;
using Server.Domain.Factories;
using Server.Domain.Models.Sources;
using Server.Domain.Models.Sources.Definitions;
using Server.Domain.Models.Sources.SourceInitialisers;
using Server.Provider.Utility.Interfaces;
using Server.Service.WallController.Exceptions;
using Server.Service.WallController.Operations.Sources;
using Server.Service.WallController.Operations.Sources.Interfaces;
using Server.Service.WallController.Services;
using Server.ServiceReference.Exceptions;
using Server.WebAPI.Exceptions;
using Server.WebAPI.Interface.Authorisation;
using Server.WebAPI.Interface.Extensions;
using Server.WebAPI.Interface.Models;
using Server.WebAPI.Interface.Models.Enums;
using Server.WebAPI.Interface.Models.Requests;
using Server.WebAPI.Interface.Models.SourceProperties;
using Server.WebAPI.Interface.Models.SourceProperties.DtoExtensions;
using Server.WebAPI.Interface.Translators;
using Server.WebAPI.InternalInterface.Translators;
using Server.WebAPI.Translators;
using Shared.Licensing.Interface;
using Shared.Sources.Interfaces;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using SourceDefinitionLifetime = Server.Domain.Enums.SourceDefinitionLifetime;

namespace Server.WebAPI.Controllers
{
    /// <summary>
    /// The [controller] token resolves to "Sources", so with API version 1 every route below starts
    /// with api/v1/Sources.
    /// </summary>
    [ApiVersion("1")]
    [Route("api/v{version:apiVersion}/[controller]")]
    [ApiController]
    public class SourcesController : ControllerBase
    {
        private readonly IControllerHelper controllerHelper;
        private readonly ICroppingSourceDefinitionService croppingSourceDefinitionService;
        private readonly IHttpContextAccessorWrapper httpContextAccessorWrapper;
        private readonly IProviderSourceController providerSourceController;
        private readonly ISourceAuthorisationService sourceAuthorisationService;
        private readonly ISourceDefinitionRepository sourceDefinitionRepository;
        private readonly ISourceDefinitionService sourceDefinitionService;
        private readonly ISourceDefinitionTranslator sourceDefinitionTranslator;
        private readonly ISourceInitialiserTranslator sourceInitialiserTranslator;
        private readonly ISourcePropertiesOperation sourcePropertiesOperation;
        private readonly ISourcePropertiesTranslator sourcePropertiesTranslator;
        private readonly ISourceScheduleFactory scheduleFactory;
        private readonly ISourceScheduleTranslator sourceScheduleTranslator;
        private readonly ISourceInstanceRepository sourceInstanceRepository;
        private readonly ITagService tagService;
        private readonly IUserPrincipalProxy userPrincipalProxy;
        private readonly IWallIdProvider wallIdProvider;
        private readonly ILicensing licensing;
        /// <summary>
        /// Holds the runtime type names of the providers in the provider repository. Definitions
        /// whose ProviderName is not in this list are treated as absent by the filtered lookups.
        /// Lazy means the repository is only read when an endpoint first needs the list, not during
        /// construction.
        /// </summary>
        private readonly Lazy<List<string>> activeProviders;

        /// <summary>
        /// All collaborators come from dependency injection. providerRepository is not stored in a
        /// field; only the lazy delegate below captures it.
        /// </summary>
        public SourcesController(IControllerHelper controllerHelper, ICroppingSourceDefinitionService croppingSourceDefinitionService, IHttpContextAccessorWrapper httpContextAccessorWrapper, IProviderRepository providerRepository, IProviderSourceController providerSourceController, ISourceAuthorisationService sourceAuthorisationService, ISourceDefinitionRepository sourceDefinitionRepository, ISourceInstanceRepository sourceInstanceRepository, ISourceDefinitionService sourceDefinitionService, ISourceDefinitionTranslator sourceDefinitionTranslator, ISourceInitialiserTranslator sourceInitialiserTranslator, ISourcePropertiesOperation sourcePropertiesOperation, ISourcePropertiesTranslator sourcePropertiesTranslator, ISourceScheduleFactory scheduleFactory, ISourceScheduleTranslator sourceScheduleTranslator, ITagService tagService, IUserPrincipalProxy userPrincipalProxy, IWallIdProvider wallIdProvider, ILicensing licensing)
        {
            this.controllerHelper = controllerHelper;
            this.croppingSourceDefinitionService = croppingSourceDefinitionService;
            this.httpContextAccessorWrapper = httpContextAccessorWrapper;
            this.providerSourceController = providerSourceController;
            this.sourceAuthorisationService = sourceAuthorisationService;
            this.sourceDefinitionRepository = sourceDefinitionRepository;
            this.sourceDefinitionService = sourceDefinitionService;
            this.sourceDefinitionTranslator = sourceDefinitionTranslator;
            this.sourceInitialiserTranslator = sourceInitialiserTranslator;
            this.sourcePropertiesOperation = sourcePropertiesOperation;
            this.sourcePropertiesTranslator = sourcePropertiesTranslator;
            this.scheduleFactory = scheduleFactory;
            this.sourceScheduleTranslator = sourceScheduleTranslator;
            this.sourceInstanceRepository = sourceInstanceRepository;
            this.tagService = tagService;
            this.userPrincipalProxy = userPrincipalProxy;
            this.wallIdProvider = wallIdProvider;
            this.licensing = licensing;

            // Get a list of providers with source types.
            activeProviders = new Lazy<List<string>>(() => providerRepository.Providers.Select(p => p.GetType().Name).ToList());
        }

        [HttpGet]
        [Route("definitions")]
        public ActionResult<IEnumerable<SourceDefinitionDto>> GetSourceDefinitions()
        {
            // ToList materialises the filtered definitions so the Basic-licence pruning below can
            // remove items from the list.
            var sources = sourceDefinitionRepository.SourceDefinitions.Where(s => activeProviders.Value.Contains(s.ProviderName)).ToList();

            // A Basic dongle hides two kinds of definition: child definitions, and SQX definitions
            // whose FullUri points at a file. Other licence types skip this pruning.
            if (licensing.GetDongleType() == DongleType.Basic)
            {
                // We don't want the basic user to see any derived sources i.e. sources that are created as a side effect of adding a parent source.
                sources.RemoveAll(s => s is IChildSourceDefinition);
                // The inner ToList takes a snapshot of the matching SQX definitions before the
                // loop runs. Without it, calling Remove on sources while a deferred query over the
                // same list is still enumerating would throw InvalidOperationException.
                foreach (var source in sources.Where(s => s is ISqxSourceDefinition).Cast<ISqxSourceDefinition>().ToList().Where(source => source.FullUri.IsFile))
                {
                    sources.Remove(source);
                }
            }

            // The per-user security filter runs after the licence pruning and works from the
            // current principal's name. Each surviving definition is then translated to a DTO on
            // its own.
            var filteredSources = sourceAuthorisationService.ApplySourceDefinitionsSecurityFilter(userPrincipalProxy.GetCurrentUserPrincipalName(), sources);
            return filteredSources.Select(s => sourceDefinitionTranslator.TranslateSourceDefinitionToSourceDefinitionDto(s)).ToList();
        }

        [HttpGet]
        [Route("definitions/{id}/carousel-info")]
        public ActionResult<SourceScheduleDto> GetCarouselInformationBySourceDefinitionId(Guid id)
        {
            // Because the lookup also checks activeProviders, a definition that exists but belongs
            // to a provider that is not loaded still yields the 404 below.
            var source = sourceDefinitionRepository.SourceDefinitions.FirstOrDefault(s => activeProviders.Value.Contains(s.ProviderName) && s.SourceDefinitionId == id);
            if (source is null)
            {
                throw new InvalidRequestException(
                InvalidRequestReason.SourceDefinitionDoesNotExist, System.Net.HttpStatusCode.NotFound, $"A source definition with ID {id} does not exist");
            }

            // The schedule factory builds the carousel schedule from the definition, and the
            // translator converts it into the response DTO.
            var schedule = scheduleFactory.Create(source);
            return sourceScheduleTranslator.ToDto(schedule);
        }

        [HttpGet]
        [Route("definitions/{id}/stream-uri")]
        [SwaggerResponse(System.Net.HttpStatusCode.OK, typeof(string), Description = "Success")]
        [SwaggerResponse(System.Net.HttpStatusCode.NotFound, typeof(ProblemDetails), Description = "Source definition does not exist")]
        [SwaggerResponse(System.Net.HttpStatusCode.BadRequest, typeof(ProblemDetails), Description = "Failed to get the stream URI, check that the stream is enabled and currently streaming.")]
        [SwaggerResponse(System.Net.HttpStatusCode.BadRequest, typeof(ProblemDetails), Description = "This is not a valid Rgb source.")]
        [SwaggerResponse(System.Net.HttpStatusCode.BadRequest, typeof(ProblemDetails), Description = "Streaming is not supported by the license.")]
        public ActionResult<string> GetStreamUriBySourceDefinitionId(Guid id)
        {
            // The licence check comes before the lookup, so an unlicensed caller gets the licence
            // error even when the ID is unknown.
            controllerHelper.ThrowIfNotPro("Streaming");

            var source = sourceDefinitionRepository.SourceDefinitions.FirstOrDefault(s => activeProviders.Value.Contains(s.ProviderName) &&  s.SourceDefinitionId == id);
            if (source is null)
            {
                throw new InvalidRequestException(
                InvalidRequestReason.SourceDefinitionDoesNotExist, System.Net.HttpStatusCode.NotFound, $"A source definition with ID {id} does not exist");
            }
            // Only definitions implementing IRgbSourceDefinition carry a stream URI. A null or
            // empty URI gives a 400 EmptyStreamUriError, and any other kind of definition gives a
            // 400 NotRgbSourceError.
            if (source is IRgbSourceDefinition rgbDefinition)
            {
                if (string.IsNullOrEmpty(rgbDefinition.StreamUri))
                {
                    throw new InvalidRequestException(InvalidRequestReason.EmptyStreamUriError, System.Net.HttpStatusCode.BadRequest, "");
                }
                return rgbDefinition.StreamUri;
            }
            throw new InvalidRequestException(InvalidRequestReason.NotRgbSourceError, System.Net.HttpStatusCode.BadRequest, "");
        }

        [HttpGet]
        [Route("definitions/{id}")]
        [SwaggerResponse(System.Net.HttpStatusCode.OK, typeof(SourceDefinitionDto), Description = "Success")]
        [SwaggerResponse(System.Net.HttpStatusCode.NotFound, typeof(ProblemDetails), Description = "Source definition does not exist")]
        public ActionResult<SourceDefinitionDto> GetSourceDefinitionById(Guid id)
        {
            // Uses the same filtered lookup as the carousel and stream endpoints, so definitions
            // from inactive providers answer with 404.
            var source = sourceDefinitionRepository.SourceDefinitions.FirstOrDefault(s => activeProviders.Value.Contains(s.ProviderName) &&  s.SourceDefinitionId == id);
            if (source is null)
            {
                throw new InvalidRequestException(
                InvalidRequestReason.SourceDefinitionDoesNotExist, System.Net.HttpStatusCode.NotFound, $"A source definition with ID {id} does not exist");
            }
            return sourceDefinitionTranslator.TranslateSourceDefinitionToSourceDefinitionDto(source);
        }

        [HttpDelete]
        [Route("definitions/{id}")]
        [SwaggerResponse(System.Net.HttpStatusCode.NotFound, typeof(ProblemDetails), Description = "Source definition does not exist")]
        public async Task DeleteSourceDefinitionAsync(Guid id)
        {
            // This uses the repository's direct ID lookup rather than the activeProviders-filtered
            // list. The checks run in order: missing gives 404, not deletable gives 400, then
            // authorisation, then deletion. A read-only definition is therefore rejected before
            // the caller's rights are checked.
            var definition = sourceDefinitionRepository.GetSourceDefinitionById(id);
            if (definition is null)
            {
                throw new InvalidRequestException(InvalidRequestReason.SourceDefinitionDoesNotExist, System.Net.HttpStatusCode.NotFound, $"A source definition with ID {id} does not exist");
            }
            if (!definition.IsDeletable)
            {
                throw new InvalidRequestException(InvalidRequestReason.CannotDeleteReadOnlySourceDefinition, System.Net.HttpStatusCode.BadRequest, "");
            }
            sourceAuthorisationService.AuthoriseDeleteSourceDefinition(definition);
            await sourceDefinitionService.DeleteSourceDefinitionAsync(definition);
        }

        [HttpPost]
        [Route("definitions/exists-with-name")]
        public ActionResult<bool> SourceDefinitionExistsWithName([FromBody] SourceDefinitionExistsWithNameRequest request)
        {
            // The provider name comes from the requested definition type, and names are compared
            // case-insensitively with the invariant culture. For example, an existing "Lobby"
            // matches a request for "lobby". No activeProviders or per-user security filter is
            // applied.
            var providerName = request.SourceDefinitionType.GetProviderName();
            return sourceDefinitionRepository.SourceDefinitions.Any(s => s.ProviderName == providerName &&
                                                                            s.Name.Equals(request.SourceDefinitionName, StringComparison.InvariantCultureIgnoreCase));
        }

        [HttpPost]
        [Route("definitions/add-crop")]
        [SwaggerResponse(System.Net.HttpStatusCode.BadRequest, typeof(ProblemDetails), Description = "Parent source definition does not exist")]
        [SwaggerResponse(System.Net.HttpStatusCode.BadRequest, typeof(ProblemDetails), Description = "Cropping is not supported by the license.")]
        public async Task AddCropSourceDefinitionAsync([FromBody] AddNewCropSourceDefinitionRequest request)
        {
            // Cropping is refused under a Basic licence before any lookup happens.
            controllerHelper.ThrowIfBasic("Cropping");

            // A missing parent gives 400, not 404, because the parent ID comes from the request
            // body rather than the route.
            var parentDefinition = sourceDefinitionRepository.GetSourceDefinitionById(request.ParentSourceDefinitionId);
            if (parentDefinition is null)
            {
                throw new InvalidRequestException(InvalidRequestReason.ParentSourceDefinitionDoesNotExist, System.Net.HttpStatusCode.BadRequest, "");
            }
            // Authorisation is checked against the parent's provider, since the crop is derived
            // from that parent.
            sourceAuthorisationService.AuthoriseAddSourceDefinition(parentDefinition.ProviderName);

            var cropSourceInitialiser = sourceInitialiserTranslator.FromDto(request);
            // The single initialiser is wrapped in a one-element list so this endpoint and the
            // batch endpoint share CreateCropDefinitionAsync.
            await croppingSourceDefinitionService.CreateCropDefinitionAsync(new List<ICropSourceInitialiser> { cropSourceInitialiser });
        }

        [HttpPost]
        [Route("definitions/add-crops")]
        [SwaggerResponse(System.Net.HttpStatusCode.BadRequest, typeof(ProblemDetails), Description = "Parent source definition does not exist")]
        [SwaggerResponse(System.Net.HttpStatusCode.BadRequest, typeof(ProblemDetails), Description = "The list of cropping areas can't be empty")]
        [SwaggerResponse(System.Net.HttpStatusCode.BadRequest, typeof(ProblemDetails), Description = "Cropping is not supported by the license.")]
        public async Task AddMultipleCropSourceDefinitionsAsync([FromBody] AddMultipleNewCropSourceDefinitionsRequest request)
        {
            controllerHelper.ThrowIfBasic("Cropping");

            // An empty list is rejected with 400 before any parent is looked up.
            if (!request.AddNewCropSourceDefinitionRequests.Any())
            {
                throw new InvalidRequestException(InvalidRequestReason.NoPropertiesProvided, System.Net.HttpStatusCode.BadRequest, "The list of cropping areas can't be empty");
            }

            // Every parent is checked for existence and authorised before any initialiser is
            // translated. One missing or forbidden parent therefore aborts the whole batch before
            // the creation call, and nothing is created.
            foreach (var cropRequest in request.AddNewCropSourceDefinitionRequests)
            {
                var parentDefinition = sourceDefinitionRepository.GetSourceDefinitionById(cropRequest.ParentSourceDefinitionId);
                if (parentDefinition is null)
                {
                    throw new InvalidRequestException(InvalidRequestReason.ParentSourceDefinitionDoesNotExist, System.Net.HttpStatusCode.BadRequest, "");
                }
                sourceAuthorisationService.AuthoriseAddSourceDefinition(parentDefinition.ProviderName);
            }

            // Each request is translated separately, and the whole batch goes to the cropping
            // service in a single call.
            var cropSourceInitialiser = request.AddNewCropSourceDefinitionRequests.Select(sourceInitialiserTranslator.FromDto).ToList();
            await croppingSourceDefinitionService.CreateCropDefinitionAsync(cropSourceInitialiser);
        }

        [HttpPost]
        [Route("definitions/add")]
        [SwaggerResponse(System.Net.HttpStatusCode.BadRequest, typeof(ProblemDetails), Description = "The source already exists")]
        [SwaggerResponse(System.Net.HttpStatusCode.BadRequest, typeof(ProblemDetails), Description = "Source-specific details model missing")]
        public async Task AddSourceDefinitionAsync([FromBody] AddNewSourceDefinitionRequest request)
        {
            // This local function lets each type-specific case of the switch below share one
            // throw.
            void ThrowSourceDetailsMissingException()
            {
                throw new InvalidRequestException(InvalidRequestReason.SourceSpecificDetailsMissing, System.Net.HttpStatusCode.BadRequest, "");
            }

            // Each case matches only when its type's details object is null. Types whose details
            // are present, and types not listed here, pass through without throwing.
            switch (request.NewSourceType)
            {
                case NewSourceType.Application when request.NewApplicationSourceDetails is null:
                case NewSourceType.RemoteConnection when request.NewRemoteConnectionSourceDetails is null:
                case NewSourceType.Stream when request.NewStreamSourceDetails is null:
                case NewSourceType.Web when request.NewWebSourceDetails is null:
                    ThrowSourceDetailsMissingException();
                    break;
            }
            // Authorisation uses the provider name derived from the requested source type, before
            // the definition is built.
            sourceAuthorisationService.AuthoriseAddSourceDefinition(request.NewSourceType.GetProviderName());

            // Only allow pro users to add streaming sources
            if (request.NewSourceType == NewSourceType.Stream)
            {
                // This licence check runs after authorisation, so an unauthorised caller sees the
                // authorisation failure first.
                controllerHelper.ThrowIfBasic("Adding streaming sources");
            }

            var sourceInitialiser = sourceInitialiserTranslator.FromDto(request);
            // Sources whose media is located on the wall are bound to this wall's ID; any other
            // media location gets Guid.Empty.
            var sourceDefinition = sourceInitialiser.ToSourceDefinition(sourceInitialiser.SourceMediaLocation == MediaLocation.Wall ? wallIdProvider.WallId : Guid.Empty);
            // Location and tags are optional. A null value leaves the defaults from the
            // initialiser untouched, and each tag name is added to the existing Tags collection.
            if (request.Location != null)
            {
                sourceDefinition.LocationTag = new Tag(request.Location);
            }

            if (request.Tags != null)
            {
                foreach (var tag in request.Tags)
                {
                    sourceDefinition.Tags.Add(new Tag(tag));
                }
            }
            try
            {
                await sourceDefinitionService.AddSourceDefinitionAsync(sourceDefinition);
            }
            catch (SourceFailedToAddException)
            {
                // With exception notifications enabled, the original SourceFailedToAddException
                // reaches the caller; otherwise it becomes a generic 400 FailedToAddSource.
                if (httpContextAccessorWrapper.UseExceptionNotifications)
                {
                    throw;
                }
                
                throw new InvalidRequestException(InvalidRequestReason.FailedToAddSource, System.Net.HttpStatusCode.BadRequest, "");
            }
        }

        [HttpPost]
        [Route("definitions/{id}/tags/add")]
        public async Task AddTagToSourceDefinitionAsync(Guid id, [FromBody] AddTagToSourceDefinitionRequest request)
        {
            // The tag endpoints pass the route ID and a Tag built from the name straight to the
            // tag service. No lookup or authorisation check happens here.
            await tagService.AddTagToSourceDefinitionAsync(id, new Tag(request.TagName));
        }

        [HttpPost]
        [Route("definitions/{id}/tags/remove")]
        public async Task RemoveTagFromSourceDefinitionAsync(Guid id, [FromBody] RemoveTagFromSourceDefinitionRequest request)
        {
            await tagService.RemoveTagFromSourceDefinitionAsync(id, new Tag(request.TagName));
        }

        [HttpPost]
        [Route("definitions/{id}/tags/location/set")]
        public async Task SetLocationTagForSourceDefinitionAsync(Guid id, [FromBody] SetLocationTagForSourceDefinitionRequest request)
        {
            await tagService.SetLocationTagForSourceDefinitionAsync(id, new Tag(request.TagName));
        }

        [HttpPost]
        [Route("definitions/{id}/tags/location/remove")]
        public async Task RemoveLocationTagFromSourceDefinitionAsync(Guid id)
        {
            await tagService.RemoveLocationTagFromSourceDefinitionAsync(id);
        }

        [HttpPost]
        [Route("definitions/{id}/change-pin-state")]
        public async Task ChangePinStateAsync(Guid id, [FromBody] ChangePinStateRequest request)
        {
            // A missing definition gives 404. Otherwise IsPinned chooses between pinning and
            // unpinning through the provider source controller.
            var definition = sourceDefinitionRepository.GetSourceDefinitionById(id);
            if (definition is null)
            {
                throw new InvalidRequestException(InvalidRequestReason.SourceDefinitionDoesNotExist, System.Net.HttpStatusCode.NotFound, $"A source definition with ID {id} does not exist");
            }
            if (request.IsPinned)
            {
                await providerSourceController.PinSourceAsync(definition);
            }
            else
            {
                await providerSourceController.UnpinSourceAsync(definition);
            }
        }

        [HttpPost]
        [Route("definitions/{id}/update-streaming-status")]
        [SwaggerResponse(System.Net.HttpStatusCode.NotFound, typeof(ProblemDetails), Description = "Source definition does not exist")]
        [SwaggerResponse(System.Net.HttpStatusCode.BadRequest, typeof(ProblemDetails), Description = "Could not update the streaming status")]
        [SwaggerResponse(System.Net.HttpStatusCode.BadRequest, typeof(ProblemDetails), Description = "Streaming is not supported by the license.")]
        public async Task UpdateStreamingStatusAsync(Guid id)
        {
            controllerHelper.ThrowIfNotPro("Streaming");

            // A null result and a definition that is not the concrete RgbSourceDefinition type
            // both fall into the branch below. That branch throws InvalidSourceOperationException
            // rather than InvalidRequestException.
            var definition = sourceDefinitionRepository.GetSourceDefinitionById(id);

            if (!(definition is RgbSourceDefinition rgbSourceDefinition))
            {
                throw new InvalidSourceOperationException("UpdateStreamingStatusAsync - SourceDefinition does not exist");
            }

            // The request carries no target value; the current flag is flipped. For example, false
            // becomes true, and a second call turns it back to false.
            rgbSourceDefinition.IsStreaming = !rgbSourceDefinition.IsStreaming;

            try
            {
                await sourceDefinitionService.UpdateRgbStreamingSourceDefinitionAsync(rgbSourceDefinition);
            }
            catch (StreamingOperationFailedException)
            {
                // The flip is reverted on failure, so the in-memory definition keeps the streaming
                // state it had before the request.
                rgbSourceDefinition.IsStreaming = !rgbSourceDefinition.IsStreaming;
                if (httpContextAccessorWrapper.UseExceptionNotifications)
                {
                    // With notifications enabled, a StreamingOperationException is raised with a
                    // message code and the source's name; otherwise the caller gets a 404
                    // FailedToUpdateStreamingStatus.
                    throw new StreamingOperationException("100068", rgbSourceDefinition.Name);
                }

                throw new InvalidRequestException(InvalidRequestReason.FailedToUpdateStreamingStatus, System.Net.HttpStatusCode.NotFound, "Could not update the streaming status.");
            }
        }

        [HttpGet]
        [Route("definitions/{id}/properties")]
        [SwaggerResponse(System.Net.HttpStatusCode.OK, typeof(SourcePropertiesDto))]
        [SwaggerResponse(System.Net.HttpStatusCode.NotFound, typeof(ProblemDetails), Description = "Source definition does not exist")]
        public SourcePropertiesDto GetSourceDefinitionProperties(Guid id)
        {
            SourcePropertyModel propertyModel;
            try
            {
                // The operation signals an unknown definition by throwing
                // InvalidSourceOperationException. That exception is either rethrown or mapped to
                // 404, depending on the notification flag.
                propertyModel = sourcePropertiesOperation.GetSourceDefinitionProperties(id);
            }
            catch (InvalidSourceOperationException)
            {
                if (httpContextAccessorWrapper.UseExceptionNotifications)
                {
                    throw;
                }

                throw new InvalidRequestException(InvalidRequestReason.SourceDefinitionDoesNotExist, System.Net.HttpStatusCode.NotFound, $"A source definition with ID {id} does not exist");
            }
            // A user without edit rights for the provider still receives the properties, but
            // marked read-only before translation.
            if (!sourceAuthorisationService.UserCanEditSourcePropertiesForProvider(propertyModel.ProviderName))
            {
                propertyModel.MakeReadOnly();
            }
            return sourcePropertiesTranslator.SourcePropertyModelToDto(propertyModel);

        }

        [HttpGet]
        [Route("instances/{id}/properties")]
        [SwaggerResponse(System.Net.HttpStatusCode.OK, typeof(SourcePropertiesDto))]
        [SwaggerResponse(System.Net.HttpStatusCode.NotFound, typeof(ProblemDetails), Description = "Display region does not exist")]
        public SourcePropertiesDto GetSourceInstanceProperties(Guid id)
        {
            SourcePropertyModel propertyModel;
            try
            {
                // The instance variant can fail in two ways: by throwing, or by returning null
                // (handled below). Both end in the same 404 when notifications are off.
                propertyModel = sourcePropertiesOperation.GetSourceInstanceProperties(id);
            }
            catch (InvalidSourceOperationException)
            {
                if (httpContextAccessorWrapper.UseExceptionNotifications)
                {
                    throw;
                }
                throw new InvalidRequestException(InvalidRequestReason.SourceInstanceDoesNotExist, System.Net.HttpStatusCode.NotFound, $"A display region with ID {id} does not exist");
            }

            if (propertyModel is null)
            {
                if (httpContextAccessorWrapper.UseExceptionNotifications)
                {
                    // When notifications are on, a null result is reported as an
                    // InvalidSourceOperationException with a message code instead of a 404.
                    throw new InvalidSourceOperationException("100034");
                }

                throw new InvalidRequestException(InvalidRequestReason.SourceInstanceDoesNotExist, System.Net.HttpStatusCode.NotFound, $"A display region with ID {id} does not exist");
            }

            if (!sourceAuthorisationService.UserCanEditSourcePropertiesForProvider(propertyModel.ProviderName))
            {
                propertyModel.MakeReadOnly();
            }
            return sourcePropertiesTranslator.SourcePropertyModelToDto(propertyModel);
        }

        [HttpGet]
        [Route("definitions/{id}/snapshot")]
        public ActionResult<Guid> GetSourceSnapshot(Guid id)
        {
            // The Guid from the cropping service is returned unchanged, with no existence check or
            // licence check here.
            return croppingSourceDefinitionService.GetCroppingSnapshot(id);
        }

        [HttpPost]
        [Route("definitions/{id}/import-transient")]
        [SwaggerResponse(System.Net.HttpStatusCode.NotFound, typeof(ProblemDetails), Description = "Source definition does not exist")]
        [SwaggerResponse(System.Net.HttpStatusCode.BadRequest, typeof(ProblemDetails), Description = "Cannot import a SourceDefinition with a SourceDefinitionLifetime of Permanent")]
        public async Task ImportTransientSourceDefinitionAsync(Guid id)
        {
            // The order of checks is: missing gives 404, an already permanent definition gives
            // 400, then the caller must be allowed to add definitions for its provider. After
            // that, the lifetime is switched to Permanent and the update is saved.
            var sourceDefinition = sourceDefinitionRepository.GetSourceDefinitionById(id);
            if (sourceDefinition is null)
            {
                throw new InvalidRequestException(InvalidRequestReason.SourceDefinitionDoesNotExist, System.Net.HttpStatusCode.NotFound, "");
            }
            if (sourceDefinition.Lifetime == SourceDefinitionLifetime.Permanent)
            {
                throw new InvalidRequestException(InvalidRequestReason.CannotImportPermanentLifetimeSourceDefinition, System.Net.HttpStatusCode.BadRequest, "");
            }
            sourceAuthorisationService.AuthoriseAddSourceDefinition(sourceDefinition.ProviderName);
            sourceDefinition.Lifetime = SourceDefinitionLifetime.Permanent;
            await sourceDefinitionService.UpdateSourceDefinitionAsync(sourceDefinition);
        }

        [HttpPost]
        [Route("instances/{id}/seek")]
        [SwaggerResponse(System.Net.HttpStatusCode.NotFound, typeof(ProblemDetails), Description = "Source instance does not exist")]
        [SwaggerResponse(System.Net.HttpStatusCode.BadRequest, typeof(ProblemDetails), Description = "The source does not support seeking")]
        public async Task SeekAsync(Guid id, [FromBody] SeekSourceRequest seekSourceRequest)
        {

            // A missing instance gives 404 before the provider is asked to seek. Rate and
            // StartTime are passed through unchanged.
            var sourceInstance = sourceInstanceRepository.GetSourceInstanceById(id);
            if (sourceInstance is null)
            {
                throw new InvalidRequestException(InvalidRequestReason.SourceInstanceDoesNotExist, System.Net.HttpStatusCode.NotFound, $"A source instance with ID {id} does not exist");
            }

            try
            {
                await providerSourceController.SetSeekSourceAsync(sourceInstance, seekSourceRequest.Rate, seekSourceRequest.StartTime);
            }
            catch (Exception e) when (e is ProviderNotFoundException || e is NotImplementedException)
            {
                // If no provider is found, or the provider does not implement seeking, the error
                // is reported as a missing instance with 404.
                throw new InvalidRequestException(InvalidRequestReason.SourceInstanceDoesNotExist, System.Net.HttpStatusCode.NotFound, $"A source instance with ID {id} does not exist");
            }
            catch (InvalidSourceOperationException)
            {
                if (httpContextAccessorWrapper.UseExceptionNotifications)
                {
                    throw;
                }
                // Other seek failures become 400 SeekNotSupported unless notifications are on, in
                // which case the original exception is rethrown.
                throw new InvalidRequestException(InvalidRequestReason.SeekNotSupported, System.Net.HttpStatusCode.BadRequest, "");
            }
        }

        [HttpPost]
        [Route("instances/set-property")]
        [SwaggerResponse(System.Net.HttpStatusCode.NotFound, typeof(ProblemDetails), Description = "Source definition does not exist")]
        [SwaggerResponse(System.Net.HttpStatusCode.NotFound, typeof(ProblemDetails), Description = "Source instance does not exist")]
        [SwaggerResponse(System.Net.HttpStatusCode.BadRequest, typeof(ProblemDetails), Description = "A source with the host address already exist")]
        public async Task SetSourcePropertyAsync([FromBody] SourcePropertyDto sourcePropertyDto)
        {

            // The DTO is turned into property info first, so translation errors are not caught by
            // the handlers below.
            var sourcePropertyInfo = sourcePropertiesTranslator.SourcePropertyInfoFromDto(sourcePropertyDto);
            try
            {
                await sourcePropertiesOperation.SetSourcePropertyAsync(sourcePropertyInfo);
            }
            catch (InvalidSourceOperationException ex)
            {
                if (httpContextAccessorWrapper.UseExceptionNotifications)
                {
                    throw;
                }

                // A message equal to 100035 is reported as a missing definition, and any other
                // message as a missing instance; both use 404.
                var reason = ex.Message == "100035"
                    ? InvalidRequestReason.SourceDefinitionDoesNotExist
                    : InvalidRequestReason.SourceInstanceDoesNotExist;

                throw new InvalidRequestException(reason, System.Net.HttpStatusCode.NotFound, "");
            }
            catch (SourcePropertyFailedToUpdateException ufe)
            {
                // Two message codes become 400 responses that include SourceUpdateFailureInfo. Any
                // other update failure is rethrown unchanged, whatever the notification flag says.
                if (ufe.Message == "100018")
                {
                    throw new InvalidRequestException(InvalidRequestReason.SourceAddressAlreadyExists, System.Net.HttpStatusCode.BadRequest, $"A source with the host address {ufe.SourceUpdateFailureInfo} already exists.");
                }
                else if (ufe.Message == "100061")
                {
                    throw new InvalidRequestException(InvalidRequestReason.OnlyAvailableForApplicationSource, System.Net.HttpStatusCode.BadRequest, $"{ufe.SourceUpdateFailureInfo} is not supported on the Rgb source");
                }

                throw;
            }
            catch (SourcePropertyInvalidRangeException re)
            {
                // Range failures always become 400 with the limits in the message. For example, a
                // property X with Minimum 0 and Maximum 100 produces "X must be between 0 and
                // 100".
                throw new InvalidRequestException(InvalidRequestReason.InvalidSourcePropertyRange, System.Net.HttpStatusCode.BadRequest,
                    $"{re.SourceProperty} must be between {re.Minimum} and {re.Maximum}");
            }
        }

        [HttpPost]
        [Route("definitions/{id}/reset-source-default")]
        [SwaggerResponse(System.Net.HttpStatusCode.NotFound, typeof(ProblemDetails), Description = "Source definition does not exist")]
        public async Task ResetSourceDefaultProperties(Guid id)
        {
            try
            {
                // Any InvalidSourceOperationException from the reset is treated as a missing
                // definition (404) unless notifications are on.
                await sourcePropertiesOperation.ResetSourceDefaultProperties(id);
            }
            catch (InvalidSourceOperationException)
            {
                if (httpContextAccessorWrapper.UseExceptionNotifications)
                {
                    throw;
                }

                var reason = InvalidRequestReason.SourceDefinitionDoesNotExist;
                throw new InvalidRequestException(reason, System.Net.HttpStatusCode.NotFound, "");
            }
        }

        [HttpPost]
        [Route("definitions/{id}/update-crop")]
        [SwaggerResponse(System.Net.HttpStatusCode.NotFound, typeof(ProblemDetails), Description = "Source definition does not exist")]
        [SwaggerResponse(System.Net.HttpStatusCode.BadRequest, typeof(ProblemDetails), Description = "Cropping is not supported by the license.")]
        public async Task UpdateCropSourceDefinitionAsync([FromBody] UpdateCropSourceDefinitionRequest request, Guid id)
        {
            // Updating a crop is refused under a Basic licence before the request is translated.
            controllerHelper.ThrowIfBasic("Cropping");

            // The route ID is passed into the translator with the request body, so the initialiser
            // identifies which cropped definition to update.
            var cropSourceInitialiser = sourceInitialiserTranslator.FromDto(request, id);
            try
            {
                await croppingSourceDefinitionService.UpdateCropDefinitionAsync(cropSourceInitialiser);
            }
            catch (InvalidSourceOperationException)
            {
                // Every InvalidSourceOperationException becomes a 404 here, whatever the
                // notification flag says.
                throw new InvalidRequestException(InvalidRequestReason.SourceDefinitionDoesNotExist, System.Net.HttpStatusCode.NotFound, $"A cropped source definition with the ID {id} does not exist");
            }
        }
    }
}
