using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using Core.Utility.Exceptions;
using Core.Utility.Interfaces;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using NSwag.Annotations;
using Server.Service.WallController.Operations.Applications;
using Server.Service.WallController.Operations.Carousel.Interfaces;
using Server.Service.WallController.Operations.Frame;
using Server.Service.WallController.Operations.Layouts.Interfaces;
using Server.Service.WallController.Operations.Sources.Interfaces;
using Server.Service.WallController.Operations.Windows;
using Server.Service.WallController.Operations.Windows.Interfaces;
using Server.Service.WallController.Interface.DisplayWindow;
using Server.Service.WallController.Interface.Models;
using Server.WebAPI.Exceptions;
using Server.WebAPI.Interface.Models;
using Server.WebAPI.Interface.Models.Enums;
using Server.WebAPI.Interface.Models.Requests;
using Server.WebAPI.Interface.Models.Requests.V2;
using Server.WebAPI.Interface.Translators;
using Server.WebAPI.Translators;
using Shared.Templates.Exceptions;

namespace Server.WebAPI.Controllers
{
    /// <summary>
    ///     Resting service endpoint for all window operations
    /// </summary>
    [ApiVersion("1")]
    [ApiController]
    [Route("api/v{version:apiVersion}/[controller]")]
    public class WindowsController : ControllerBase
    {
        private readonly IApplicationOperations applicationOperations;
        private readonly IAudioOperations audioOperations;
        private readonly ICarouselService carouselService;
        private readonly ICloseWindowOperation closeWindowOperation;
        private readonly IDisplayRegionTranslator displayRegionTranslator;
        private readonly IDisplayWindowRepository displayWindowRepository;
        private readonly IFrameOperation frameOperation;
        private readonly IHttpContextAccessorWrapper httpContextAccessorWrapper;
        private readonly IMoveWindowOperations moveWindowOperations;
        private readonly IOpenWindowOperation openWindowOperation;
        private readonly IOpenLayoutService openLayoutService;
        private readonly IRegionSourceService regionSourceService;
        private readonly IUpdateWindowPropertiesOperation updateWindowPropertiesOperation;
        private readonly IWindowsControllerVersionTranslator windowsControllerVersionTranslator;
        private readonly IWindowTemplateUpdateService windowTemplateUpdateService;
        private readonly IChangeWindowIdOperations changeWindowIdOperations;

        public WindowsController(
            IApplicationOperations applicationOperations,
            IAudioOperations audioOperations,
            ICarouselService carouselService,
            ICloseWindowOperation closeWindowOperation,
            IDisplayRegionTranslator displayRegionTranslator,
            IDisplayWindowRepository displayWindowRepository,
            IFrameOperation frameOperation,
            IHttpContextAccessorWrapper httpContextAccessorWrapper,
            IMoveWindowOperations moveWindowOperations,
            IOpenWindowOperation openWindowOperation,
            IOpenLayoutService openLayoutService,
            IRegionSourceService regionSourceService,
            IUpdateWindowPropertiesOperation updateWindowPropertiesOperation,
            IWindowsControllerVersionTranslator windowsControllerVersionTranslator,
            IWindowTemplateUpdateService windowTemplateUpdateService,
            IChangeWindowIdOperations changeWindowIdOperations)
        {
            this.applicationOperations = applicationOperations;
            this.audioOperations = audioOperations;
            this.carouselService = carouselService;
            this.closeWindowOperation = closeWindowOperation;
            this.displayRegionTranslator = displayRegionTranslator;
            this.displayWindowRepository = displayWindowRepository;
            this.frameOperation = frameOperation;
            this.httpContextAccessorWrapper = httpContextAccessorWrapper;
            this.moveWindowOperations = moveWindowOperations;
            this.openWindowOperation = openWindowOperation;
            this.openLayoutService = openLayoutService;
            this.regionSourceService = regionSourceService;
            this.updateWindowPropertiesOperation = updateWindowPropertiesOperation;
            this.windowsControllerVersionTranslator = windowsControllerVersionTranslator;
            this.windowTemplateUpdateService = windowTemplateUpdateService;
            this.changeWindowIdOperations = changeWindowIdOperations;
        }

        /// <summary>
        ///     Get all windows
        /// </summary>
        /// <returns>Collection of <see cref="T:Server.WebAPI.Interface.Models.DisplayRegionDto" /></returns>
        [HttpGet]
        public ActionResult<IEnumerable<DisplayRegionDto>> Get()
        {
            return displayWindowRepository.DisplayWindows.Select(d => { return displayRegionTranslator.ToDto(d.Region); }).ToList();
        }

        /// <summary>
        ///     Get the display window associated with a region
        /// </summary>
        /// <param name="id">Handle of the window that contains the region</param>
        /// <returns><see cref="T:Server.WebAPI.Interface.Models.DisplayRegionDto" /></returns>
        [HttpGet("{id}")]
        public ActionResult<DisplayRegionDto> Get(string id)
        {
            return displayWindowRepository.DisplayWindows.Select(d => displayRegionTranslator.ToDto(d.Region)).FirstOrDefault(d => d.WindowHandle.Equals(id));
        }

       
        /// <summary>
        ///     Applies a template to an existing region on a window
        /// </summary>
        /// <param name="id">Handle of the window to apply the template to</param>
        /// <param name="applyWindowTemplateRequest">The id of the template and region</param>
        [HttpPost("{id}/apply-template")]
        public async Task ApplyTemplateAsync(string id, [FromBody] ApplyWindowTemplateRequest applyWindowTemplateRequest)
        {
            try
            {
                await windowTemplateUpdateService.ApplyTemplateAsync(applyWindowTemplateRequest.TemplateId, applyWindowTemplateRequest.RegionId, id);
            }
            catch (TemplateNotFoundException ex)
            {
                throw new InvalidRequestException(InvalidRequestReason.TemplateDoesNotExist, HttpStatusCode.NotFound, $"A template with ID {ex.Message} does not exist");
            }
        }

        /// <summary>
        ///     Change the state of audio on a window
        /// </summary>
        /// <param name="id">Handle of the window to change the audio state</param>
        /// <param name="request">The audio state</param>
        [HttpPost("{id}/change-audio-state")]
        [SwaggerResponse(HttpStatusCode.BadRequest, typeof(ProblemDetails), Description = "Failed to apply audio setting update.")]
        public async Task ChangeAudioStateAsync(string id, [FromBody] ChangeAudioStateRequest request)
        {
            try
            {
                await audioOperations.ChangeAudioStateAsync(id, request.AudioEnabled);
            }
            catch (NativeAPIs.Shared.ComponentException)
            {
                if (httpContextAccessorWrapper.UseExceptionNotifications)
                    throw;
                else
                    throw new InvalidRequestException(InvalidRequestReason.AudioRequestError, HttpStatusCode.BadRequest, "Failed to apply audio setting update.");
            }
        }

        /// <summary>
        ///     <para>Change the state of the region carousel on a window</para>
        /// </summary>
        /// <param name="id">Handle of the window to change change the region carousel state</param>
        /// <param name="request">The state of the region carousel to apply</param>
        [HttpPost("{id}/change-carousel-state")]
        public async Task ChangeCarouselStateAsync(string id, [FromBody] ChangeCarouselStateRequest request)
        {
            await carouselService.ChangeCarouselStateAsync(id, request);
        }

        /// <summary>
        ///     <para>Change the state of a region's carousel</para>
        ///     <para>
        ///         Your endpoint should follow the following format
        ///         {host}/api/{your-version}/windows/{windowhandle}/change-region-carousel-state
        ///     </para>
        /// </summary>
        /// <param name="id">Handle of the window that contains the region to change the carousel state</param>
        /// <param name="request">The state of the region carousel to apply</param>
        [HttpPost("{id}/change-region-carousel-state")]
        public async Task ChangeRegionCarouselStateAsync(string id, [FromBody] ChangeRegionCarouselStateRequest request)
        {
            await carouselService.ChangeRegionCarouselStateAsync(id, request);
        }

        /// <summary>
        ///     Change the state of a window
        /// </summary>
        /// <param name="id">Handle of the window to change the state of</param>
        /// <param name="request">The state <seealso cref="WindowState" /></param>
        [HttpPost("{id}/change-state")]
        public async Task ChangeWindowStateAsync(string id, [FromBody] ChangeWindowStateRequest request)
        {
            await moveWindowOperations.ChangeWindowStateAsync(id, request);
        }

        /// <summary>
        ///     Change the z-order (Z-Index) of a window
        /// </summary>
        /// <param name="id">Handle of the window to change the z-order of</param>
        /// <param name="request">The z-order value to set</param>
        [HttpPost("{id}/change-zorder")]
        public async Task ChangeWindowZIndex(string id, [FromBody] ChangeWindowZOrderRequest request)
        {
            await moveWindowOperations.ChangeWindowZOrderAsync(id, request);
        }

        /// <summary>
        ///     Closes all the open windows on the wall
        /// </summary>
        [HttpPost("close-all")]
        public async Task CloseAllWindowsAsync()
        {
            if (openLayoutService.IsOpeningLayout) throw new InvalidSourceOperationException("100051");

            await closeWindowOperation.CloseAllWindowsAsync(false);

            if (applicationOperations.IsApplicationProviderSupported) await applicationOperations.CloseAllApplicationsAsync();
        }

        /// <summary>
        ///     Closes a window on the Wall, along with all the sources it contains
        /// </summary>
        /// <param name="id">The handle of the window to close</param>
        [HttpPost("{id}/close")]
        public async Task CloseWindowAsync(string id)
        {
            if (openLayoutService.IsOpeningLayout) throw new InvalidSourceOperationException("100051");

            await closeWindowOperation.CloseWindowAsync(id, true);
        }

        /// <summary>
        ///     Move the window around on the Wall
        /// </summary>
        /// <param name="id">The handle of the window to move</param>
        /// <param name="request">The x, y, width, and height of the window</param>
        [HttpPost("{id}/move")]
        [SwaggerResponse(HttpStatusCode.BadRequest, typeof(ProblemDetails), Description = "Resize failed due to window dimensions being too small.")]
        public async Task MoveWindowAsync(string id, [FromBody] ChangeWindowPositionRequest request)
        {
            try
            {
                await moveWindowOperations.ChangeWindowPositionAsync(id, new System.Drawing.Rectangle(request.Position.X, request.Position.Y, request.Position.Width, request.Position.Height));
            }
            catch (InvalidSourceOperationException invalidSourceOperationException)
            {
                Console.WriteLine(invalidSourceOperationException);

                if (httpContextAccessorWrapper.UseExceptionNotifications)
                    throw;
                else
                    throw new InvalidRequestException(InvalidRequestReason.ResizedMinSize, HttpStatusCode.BadRequest, "Resize failed due to window dimensions being too small.");

            }
        }

        [HttpPost("{id}/change-id")]
        [SwaggerResponse(HttpStatusCode.BadRequest, typeof(ProblemDetails), Description = "The window id either already exists or is out of range.")]
        public async Task ChangeWindowIdAsync(string id, [FromBody] ChangeWindowIdRequest request)
        {
            try
            {
                await changeWindowIdOperations.ChangeWindowIdAsync(id, request.WindowId);
            }
            catch (InvalidSourceOperationException invalidSourceOperationException)
            {
                Console.WriteLine(invalidSourceOperationException);

                if (httpContextAccessorWrapper.UseExceptionNotifications)
                    throw;
                else
                    throw new InvalidRequestException(InvalidRequestReason.InvalidWindowId, HttpStatusCode.BadRequest, "The window id either already exists or is out of range.");
            }
        }

        /// <summary>
        ///     Create a new window on the Wall
        /// </summary>
        /// <param name="request">
        ///     <see cref="OpenWindowRequest" />
        /// </param>
        /// <returns><see cref="DisplayRegionDto" />The created window</returns>
        [HttpPost("open")]
        [SwaggerResponse(HttpStatusCode.OK, typeof(DisplayRegionDto), Description = "Success")]
        [SwaggerResponse(HttpStatusCode.BadRequest, typeof(ProblemDetails), Description = "Source failed to open")]
        [MapToApiVersion("2.0")]
        public async Task<DisplayRegionDto> OpenWindowAsync([FromBody] OpenWindowRequestV2 request)
        {
            var newWindowRequest = new NewWindowRequest
            {
                CommandLineWindowNumber = request.CommandLineWindowNumber,
                IsAnchored = request.IsAnchored,
                IsMaximised = request.IsMaximised,
                IsTransparent = request.IsTransparent,
                ShowBorders = request.ShowBorders,
                TemplateCell = request.TemplateCell
            };

            if (request.Location != null)
                newWindowRequest.Location = new System.Drawing.Rectangle(request.Location.X, request.Location.Y, request.Location.Width, request.Location.Height);

            var window = await openWindowOperation.OpenWindowAsync(newWindowRequest);
            var regionSourcesRequest = new NewRegionSourcesRequestV2
            {
                WindowHandle = window.Region.WindowHandle,
                Sources = request.Sources
            };

            try
            {
                await regionSourceService.SwitchSourcesAsync(regionSourcesRequest);

                await openWindowOperation.ShowWindowAsync(window);

                var foundWindow = Get(window.Region.WindowHandle);

                return foundWindow.Value;
            }
            catch (SourceFailedToOpenException ex)
            {
                await closeWindowOperation.CloseWindowAsync(window.Region.WindowHandle, false);

                await closeWindowOperation.DeleteTransientSourceForWindowInError(request.Sources.First()?.SourceId ?? Guid.Empty);

                if (httpContextAccessorWrapper.UseExceptionNotifications)
                    throw;
                else
                    throw new InvalidRequestException(InvalidRequestReason.SourceFailedToOpen, HttpStatusCode.BadRequest, $"The source failed to open - {ex.ApplicationOpenFailureInfo}");
            }
        }

        /// <summary>
        ///     Create a new window on the Wall
        /// </summary>
        /// <param name="request">
        ///     <see cref="OpenWindowRequest" />
        /// </param>
        /// <returns><see cref="DisplayRegionDto" />The created window</returns>
        [HttpPost("open")]
        [SwaggerResponse(HttpStatusCode.OK, typeof(DisplayRegionDto), Description = "Success")]
        [SwaggerResponse(HttpStatusCode.BadRequest, typeof(ProblemDetails), Description = "Source failed to open")]
        [MapToApiVersion("1.0")]
        public async Task<DisplayRegionDto> OpenWindowAsync([FromBody] OpenWindowRequest request)
        {
            var openWindowRequestV2 = windowsControllerVersionTranslator.ConvertOpenWindowRequestV2(request);
            var result = await OpenWindowAsync(openWindowRequestV2);

            return result;
        }

        /// <summary>
        ///     Moves a window to a template cell
        /// </summary>
        /// <returns>An awaitable task</returns>
        [HttpPost("{id}/move-to-template-cell")]
        public async Task MoveToTemplateCellAsync(string id, [FromBody] MoveToTemplateCellRequest request)
        {
            await moveWindowOperations.MoveWindowToWallTemplateCellAsync(id, request.TemplateCellName);
        }

        /// <summary>
        ///     Update the properties of a window
        /// </summary>
        /// <param name="id">Handle of the window to update the properties of</param>
        /// <param name="request">The properties <seealso cref="UpdateWindowPropertiesRequest" /></param>
        [HttpPost("{id}/update-properties")]
        public async Task UpdateWindowPropertiesAsync(string id, [FromBody] UpdateWindowPropertiesRequest request)
        {
            await updateWindowPropertiesOperation.UpdateWindowPropertiesAsync(id, request.HasBorders);

            if (request.WindowFrame != null)
            {
                var windowFrameModel = new Server.Domain.Models.Frame.WindowFrameModel()
                {
                    ColourFrameStyle = request.WindowFrame.ColourFrameStyle,
                    UserDefinedColour = System.Drawing.Color.FromArgb(request.WindowFrame.UserDefinedColour.R, request.WindowFrame.UserDefinedColour.G, request.WindowFrame.UserDefinedColour.B)
                };

                await frameOperation.UpdateWindowFrameModel(id, windowFrameModel);
            }
        }
    }
}
