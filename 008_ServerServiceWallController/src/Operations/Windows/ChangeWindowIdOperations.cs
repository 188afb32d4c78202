using System;
using System.Linq;
using System.Threading.Tasks;
using Core.Utility.Exceptions;
using Server.Service.WallController.Interface.DisplayWindow;
using Server.Service.WallController.Operations.Layouts;
using Server.WebAPI.Interface.Authorisation;

namespace Server.Service.WallController.Operations.Windows
{
    public class ChangeWindowIdOperations : IChangeWindowIdOperations
    {
        /// <summary>
        /// Valid window numbers run from 1 to 99999, both ends included.
        /// </summary>
        private const int MinId = 1;
        private const int MaxId = 99999;
        private readonly IDisplayWindowRepository windowRepository;
        private readonly ICurrentLayoutService currentLayoutService;
        private readonly ISourceAuthorisationService sourceAuthorisationService;

        public ChangeWindowIdOperations(
            IDisplayWindowRepository windowRepository,
            ICurrentLayoutService currentLayoutService,
            ISourceAuthorisationService sourceAuthorisationService)

        {
            this.windowRepository = windowRepository;
            this.currentLayoutService = currentLayoutService;
            this.sourceAuthorisationService = sourceAuthorisationService;
        }

        public async Task ChangeWindowIdAsync(string windowHandle, int windowId)
        {
            var displayWindow = GetDisplayWindow(windowHandle);

            // Authorisation is checked before the new id is validated.
            this.sourceAuthorisationService.AuthoriseManipulateDisplayRegion(displayWindow.Region);

            // Rejects numbers outside the range and numbers already used by a window with a
            // different handle. Example: 0 and 100000 are rejected, and 5 is rejected if another
            // window already has 5. Assigning a window its own current number is allowed.
            if (windowId < MinId ||
                windowId > MaxId ||
                this.windowRepository.DisplayWindows.Any(x =>
                    x.Region.WindowProperties.CommandLineWindowNumber == windowId && x.Region.WindowHandle != windowHandle))
            {
                throw new InvalidSourceOperationException("100056");
            }

            displayWindow.SetId(windowId);

            await this.currentLayoutService.LayoutChangedAsync();
        }

        /// <summary>
        /// A null or empty handle and an unknown handle each throw an ArgumentException, with
        /// different messages.
        /// </summary>
        private IDisplayWindow GetDisplayWindow(string windowHandle)
        {
            if (string.IsNullOrEmpty(windowHandle))
            {
                throw new ArgumentException("ChangeWindowIdOperations - Null Window Handle");
            }

            var displayWindow = this.windowRepository.GetWindowByHandle(windowHandle);

            if (displayWindow == null)
            {
                throw new ArgumentException("ChangeWindowIdOperations - Invalid Window Handle - " + windowHandle);
            }

            return displayWindow;
        }
    }
}
