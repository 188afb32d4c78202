using Core.Utility.Exceptions;
using Core.Utility.Interfaces;
using Microsoft.AspNetCore.Mvc;
using NSwag.Annotations;
using Server.Domain.Models.Layouts;
using Server.Service.WallController.Operations.Layouts;
using Server.Service.WallController.Operations.Layouts.Interfaces;
using Server.WebAPI.Exceptions;
using Server.WebAPI.Interface.Authorisation;
using Server.WebAPI.Interface.Models;
using Server.WebAPI.Interface.Models.Enums;
using SecurityInfrastructure;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Net;
using System.Threading.Tasks;

namespace Server.WebAPI.Controllers
{
    /// <summary>
    /// Layouts Controller
    /// </summary>
    [ApiController]
    [ApiVersion("1")]
    [Route("api/v{version:apiVersion}/[controller]")]
    public class LayoutsController : ControllerBase
    {
        private readonly ICurrentLayoutOperations currentLayoutOperations;
        private readonly IHttpContextAccessorWrapper httpContextAccessorWrapper;
        private readonly ILayoutAuthorisationService layoutAuthorisationService;
        private readonly ILayoutCreationService layoutCreationService;
        private readonly ILayoutDtoFactory layoutDtoFactory;
        private readonly ILayoutRepository layoutRepository;
        private readonly IOpenLayoutService openLayoutService;
        private readonly IReadLayoutService readLayoutService;
        private readonly IUserPrincipalProxy userPrincipalProxy;

        /// <summary>
        /// Initializes a new instance of the <see cref="LayoutsController" /> class.
        /// </summary>
        /// <param name="currentLayoutOperations">Used to determine the currently open layout</param>
        /// <param name="httpContextAccessorWrapper">Used to determine whether exception notifications are to be used</param>
        /// <param name="layoutAuthorisationService">Used to control access to layouts</param>
        /// <param name="layoutCreationService">Used to create layouts</param>
        /// <param name="layoutDtoFactory">Used to create model information for layouts</param>
        /// <param name="layoutRepository">Used to access layouts</param>
        /// <param name="openLayoutService">Used to open layouts</param>
        /// <param name="readLayoutService">Used to read local layouts</param>
        /// <param name="userPrincipalProxy">Used to get the current user principal</param>
        public LayoutsController(
            ICurrentLayoutOperations currentLayoutOperations,
            IHttpContextAccessorWrapper httpContextAccessorWrapper,
            ILayoutAuthorisationService layoutAuthorisationService,
            ILayoutCreationService layoutCreationService,
            ILayoutDtoFactory layoutDtoFactory,
            ILayoutRepository layoutRepository,
            IOpenLayoutService openLayoutService,
            IReadLayoutService readLayoutService,
            IUserPrincipalProxy userPrincipalProxy)
        {
            this.currentLayoutOperations = currentLayoutOperations;
            this.httpContextAccessorWrapper = httpContextAccessorWrapper;
            this.layoutAuthorisationService = layoutAuthorisationService;
            this.layoutCreationService = layoutCreationService;
            this.layoutDtoFactory = layoutDtoFactory;
            this.layoutRepository = layoutRepository;
            this.openLayoutService = openLayoutService;
            this.readLayoutService = readLayoutService;
            this.userPrincipalProxy = userPrincipalProxy;
        }

        /// <summary>
        /// Gets all the layouts
        /// </summary>
        [HttpGet]
        public ActionResult<IEnumerable<LayoutInformationDto>> Get()
        {
            var filteredLayouts = layoutAuthorisationService.ApplyLayoutsSecurityFilter(userPrincipalProxy.GetCurrentUserPrincipalName(), layoutRepository.Layouts);
            return new ActionResult<IEnumerable<LayoutInformationDto>>(filteredLayouts.Select(s => layoutDtoFactory.CreateLayoutInformationDto(s)).ToList());
        }

        /// <summary>
        /// Gets a layout with a specified ID
        /// </summary>
        /// <param name="layoutId">The unique ID of the layout (as a GUID)</param>
        /// <returns>The layout with the specified ID</returns>
        /// <exception cref="InvalidRequestException">If no layout with the specified ID exists</exception>
        [SwaggerResponse(HttpStatusCode.NotFound, typeof(ProblemDetails), Description = "Layout does not exist")]
        [HttpGet("{layoutId}")]
        public LayoutInformationDto Get(Guid layoutId)
        {
            Layout layout = layoutAuthorisationService.ApplyLayoutsSecurityFilter(userPrincipalProxy.GetCurrentUserPrincipalName(), layoutRepository.Layouts.Where(l => l.LayoutId == layoutId)).FirstOrDefault();

            if (layout is null)
            {
                throw new InvalidRequestException(InvalidRequestReason.LayoutDoesNotExist, HttpStatusCode.NotFound,
                    $"A layout with ID {layoutId} does not exist");
            }

            return layoutDtoFactory.CreateLayoutInformationDto(layout);
        }

        /// <summary>
        /// Opens a layout with the given file path
        /// </summary>
        /// <param name="filepath">The path to the layout</param>
        /// <returns>Maps the TaskCompletionSource's Task into Task</returns>
        /// <exception cref="InvalidRequestException">If no layout with the specified ID exists</exception>
        [SwaggerResponse(HttpStatusCode.NotFound, typeof(ProblemDetails), Description = "Layout does not exist")]
        [SwaggerResponse(HttpStatusCode.BadRequest, typeof(ProblemDetails), Description = "Layout source failed to open")]
        [HttpPost("openbyfilepath")]
        public async Task OpenServerLayoutByFilePath([Required] string filepath)
        {
            try
            {
                await openLayoutService.OpenServerLayoutByNameAsync(filepath, true);
            }
            catch (LayoutFileNotFoundException)
            {
                throw new InvalidRequestException(InvalidRequestReason.LayoutDoesNotExist, HttpStatusCode.NotFound,
                                                  "The layout " + filepath + " does not exist");
            }
            catch (AggregateException e) when (e.InnerExceptions.All(x => x is SourceFailedToOpenException))
            {
                ThrowLayoutSourceException(e);
            }
        }

        /// <summary>
        /// Opens a layout with the given ID
        /// </summary>
        /// <param name="layoutId">The ID of the layout to open</param>
        /// <returns>Maps the TaskCompletionSource's Task into Task</returns>
        /// <exception cref="InvalidRequestException">If no layout with the specified ID exists</exception>
        [SwaggerResponse(HttpStatusCode.NotFound, typeof(ProblemDetails), Description = "Layout does not exist")]
        [SwaggerResponse(HttpStatusCode.BadRequest, typeof(ProblemDetails), Description = "Layout source failed to open")]
        [HttpPost("{layoutId}/open")]
        public async Task OpenServerLayout(Guid layoutId)
        {
            Layout layout = layoutRepository.Layouts.FirstOrDefault(l => l.LayoutId == layoutId);

            if (layout is null)
            {
                if (httpContextAccessorWrapper.UseExceptionNotifications)
                {
                    throw new LayoutFileNotFoundException("100029", layoutId.ToString());
                }

                throw new InvalidRequestException(InvalidRequestReason.LayoutDoesNotExist, HttpStatusCode.NotFound,
                    $"A layout with ID {layoutId} does not exist");
            }

            try
            {
                await openLayoutService.OpenServerLayoutAsync(layout, true);
            }
            catch (AggregateException e) when (e.InnerExceptions.All(x => x is SourceFailedToOpenException))
            {
                ThrowLayoutSourceException(e);
            }
        }

        /// <summary>
        /// Deletes a layout with a specified ID
        /// </summary>
        /// <param name="layoutId">The unique ID of the layout to be deleted (as a GUID)</param>
        /// <returns>Map the TaskCompletionSource's Task into Task</returns>
        /// <exception cref="InvalidRequestException">If no layout with the specified ID exists</exception>
        [SwaggerResponse(HttpStatusCode.NotFound, typeof(ProblemDetails), Description = "Layout does not exist")]
        [HttpDelete("{layoutId}")]
        public async Task DeleteServerLayout(Guid layoutId)
        {
            Layout layout = layoutRepository.Layouts.FirstOrDefault(l => l.LayoutId == layoutId);

            if (layout is null)
            {
                throw new InvalidRequestException(InvalidRequestReason.LayoutDoesNotExist, HttpStatusCode.NotFound,
                    $"A layout with ID {layoutId} does not exist");
            }

            await layoutRepository.DeleteLayoutAsync(layout, true);
        }

        /// <summary>
        /// Deletes a layout with a specified name
        /// </summary>
        /// <param name="layoutName">The name of the layout to be deleted</param>
        /// <returns>Map the TaskCompletionSource's Task into Task</returns>
        /// <exception cref="InvalidRequestException">If no layout with the specified ID exists</exception>
        [SwaggerResponse(HttpStatusCode.NotFound, typeof(ProblemDetails), Description = "Layout does not exist")]
        [HttpDelete("byname")]
        public async Task DeleteServerLayoutByName([Required] string layoutName)
        {
            Layout layout = layoutRepository.Layouts.FirstOrDefault(l => l.Name == layoutName);

            if (layout is null)
            {
                throw new InvalidRequestException(InvalidRequestReason.LayoutDoesNotExist, HttpStatusCode.NotFound,
                    $"A layout with name {layoutName} does not exist");
            }

            layoutAuthorisationService.AuthoriseDeleteLayout(layoutName);

            await layoutRepository.DeleteLayoutAsync(layout, false);
        }

        /// <summary>
        /// Opens the local layout
        /// </summary>
        /// <param name="localLayoutDto">The local layout to open</param>
        /// <exception cref="InvalidRequestException">If the layout could not be opened</exception>
        /// <returns>Map the TaskCompletionSource's Task into Task</returns>
        [SwaggerResponse(HttpStatusCode.BadRequest, typeof(ProblemDetails), Description = "Layout source failed to open")]
        [HttpPost("local/open")]
        public async Task OpenLocalLayout([FromBody] LocalLayoutDto localLayoutDto)
        {
            layoutAuthorisationService.AuthoriseOpenLayout(localLayoutDto.LayoutName);

            try
            {
                await openLayoutService.OpenLocalLayoutAsync(localLayoutDto);
            }
            catch (AggregateException e) when (e.InnerExceptions.All(x => x is SourceFailedToOpenException))
            {
                ThrowLayoutSourceException(e);
            }
        }

        /// <summary>
        /// Notification that the render configurator has finished saving the local layout file
        /// </summary>
        /// <param name="localLayoutDto">Information about the layout that was saved</param>
        [HttpPost("local/savecomplete")]
        public async Task LocalLayoutFileSaveComplete([FromBody] LocalLayoutDto localLayoutDto)
        {
            Layout layout = readLayoutService.ReadLayout(localLayoutDto);

            if (layout is null)
            {
                throw new NullReferenceException("Layout is null");
            }

            await currentLayoutOperations.RecordOpenLayoutAsync(layout, localLayoutDto);
        }

        /// <summary>
        /// Given a file path to a local layout, will return information related to it
        /// </summary>
        /// <param name="localLayoutDto">Represents a local layout</param>
        /// <returns><see cref="LayoutInformationDto"/></returns>
        [HttpPost("local/getlayoutinformation")]
        public ActionResult<LayoutInformationDto> GetLayoutInformationFromLocalLayout([FromBody] LocalLayoutDto localLayoutDto)
        {
            var layout = readLayoutService.ReadLayout(localLayoutDto);
            return layout is null ? null : layoutDtoFactory.CreateLayoutInformationDto(layout);
        }

        /// <summary>
        /// Saves the current layout as a local layout
        /// </summary>
        /// <returns></returns>
        [HttpGet("current/aslocal")]
        public ActionResult<LocalLayoutDto> SaveCurrentLayoutAsLocalLayout()
        {
            layoutAuthorisationService.AuthoriseUpdateLayout(currentLayoutOperations.OpenLayout.Name);

            var currentOpenLayout = currentLayoutOperations.GetCurrentOpenLayout();
            Layout newLayout = layoutCreationService.CreateLayout(currentOpenLayout.LayoutName, true);

            return layoutDtoFactory.CreateLocalLayoutDto(newLayout, currentLayoutOperations.GetLocalFilePath());
        }

        /// <summary>
        /// Saves the current layout as a new local layout (doesn't update the current open layout)
        /// </summary>
        /// <param name="layoutName">The name of the layout as it should appear in a list</param>
        /// <returns>Information about the new local layout</returns>
        [HttpGet("current/asnewlocal")]
        public ActionResult<LocalLayoutDto> SaveCurrentLayoutAsNewLocalLayout([Required] string layoutName)
        {
            Layout layout = layoutCreationService.CreateLayout(layoutName, true);

            return layoutDtoFactory.CreateLocalLayoutDto(layout, currentLayoutOperations.GetLocalFilePath());
        }

        /// <summary>
        /// Saves the current layout under a new name (making this the new current layout)
        /// </summary>
        /// <param name="layoutName">The layout name</param>
        /// <returns>Maps the TaskCompletionSource's Task into Task</returns>
        [HttpPost("current/saveas")]
        public async Task SaveAsCurrentLayout([Required] string layoutName)
        {
            layoutAuthorisationService.AuthoriseAddLayout();

            Layout layout = layoutCreationService.CreateLayout(layoutName, true);

            await layoutRepository.AddLayoutAsync(layout, true);
        }

        /// <summary>
        /// Saves the current layout with the same name and settings
        /// </summary>
        [SwaggerResponse(HttpStatusCode.BadRequest, typeof(ProblemDetails), Description = "Local layouts cannot be saved")]
        [HttpPost("current/save")]
        public async Task SaveCurrentLayout()
        {
            if (currentLayoutOperations.OpenLayout is null)
            {
                return;
            }

            if (!string.IsNullOrEmpty(currentLayoutOperations.GetLocalFilePath()))
            {
                throw new InvalidRequestException(InvalidRequestReason.LocalLayoutCannotBeSaved, HttpStatusCode.BadRequest,
                                                  "The opened layout is a local layout therefore it cannot be saved");
            }

            layoutAuthorisationService.AuthoriseUpdateLayout(currentLayoutOperations.OpenLayout.Name);

            var layout = layoutCreationService.CreateLayout(currentLayoutOperations.OpenLayout.Name, true);
            layout.LayoutId = currentLayoutOperations.OpenLayout.LayoutId;

            await layoutRepository.UpdateLayoutAsync(layout);
        }

        /// <summary>
        /// Determines whether a layout with a particular name exists
        /// </summary>
        /// <param name="layoutName">The layout name</param>
        /// <returns>True or false</returns>
        [HttpGet("existswithname")]
        public ActionResult<bool> LayoutExists([Required] string layoutName)
        {
            return layoutRepository.Layouts.Any(l => l.Name == layoutName);
        }

        /// <summary>
        /// Returns the currently open layout
        /// </summary>
        /// <returns>The layout <see cref="LayoutInformationDto"/></returns>
        [HttpGet("current")]
        public ActionResult<LayoutInformationDto> GetOpenLayoutInfo()
        {
            return currentLayoutOperations.GetCurrentOpenLayout();
        }

        private void ThrowLayoutSourceException(AggregateException e)
        {
            var sourceNames = new List<string>();
            foreach (SourceFailedToOpenException ex in e.InnerExceptions.Where(x => x is SourceFailedToOpenException))
            {
                if (!(ex.ApplicationOpenFailureInfo is null))
                {
                    sourceNames.Add(ex.ApplicationOpenFailureInfo);
                    break;
                }

                if (ex.SourceNames is null)
                {
                    continue;
                }

                foreach (string sourceName in ex.SourceNames)
                {
                    sourceNames.Add(sourceName);
                }
            }
            if (httpContextAccessorWrapper.UseExceptionNotifications)
            {
                throw new SourceFailedToOpenException(
                                                      "100028",
                                                      sourceNames.ToArray());
            }

            var exceptionMessage = sourceNames.Skip(1)
                                              .Aggregate("Some of the layout sources failed to open: " + sourceNames[0],
                                                         (current, source) => current + ", " + source);

            throw new InvalidRequestException(InvalidRequestReason.LayoutCouldNotBeOpened, HttpStatusCode.BadRequest, exceptionMessage);
        }
    }
}
