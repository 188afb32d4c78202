using System.Threading.Tasks;
using Core.Utility;
using Server.Domain.Models.Sources;
using Server.Domain.Models.Windows;
using Server.Service.WallController.Operations.Border;
using Server.Service.WallController.Operations.Carousel.Interfaces;
using Server.Service.WallController.Operations.Interfaces;
using Server.Service.WallController.Operations.OSD.Interfaces;
using Server.WebAPI.InternalInterface.Services;

namespace Server.Service.WallController.Operations.Carousel
{
    /// <summary>
    /// Moves a running carousel on to its next source when the scheduler says so, and opens a source
    /// ahead of time when the schedule asks for it to be buffered.
    /// </summary>
    public class CarouselSourceService : ICarouselUpdateService
    {
        private readonly ICallbackHubService callbackHubService;
        private readonly ICommonOperation commonOperation;
        private readonly IOsdOperation osdOperation;
        private readonly IColouredBorderOperation colouredBorderOperation;

        public CarouselSourceService(ICallbackHubService callbackHubService,
                                     ICommonOperation commonOperation,
                                     IOsdOperation osdOperation,
                                     IColouredBorderOperation colouredBorderOperation)
        {
            this.callbackHubService = callbackHubService;
            this.commonOperation = commonOperation;
            this.osdOperation = osdOperation;
            this.colouredBorderOperation = colouredBorderOperation;
        }

        public async Task TimeBasedSwitchCarouselSourceAsync(IDisplayRegion displayRegion)
        {
            ValueGuard.ThrowIfNull(displayRegion, nameof(displayRegion));

            if (displayRegion.Sources.Count == 0)
            {
                return;
            }

            var window = this.commonOperation.FindDisplayWindowByRegion(displayRegion);
            var previousSource = displayRegion.CurrentSource;

            displayRegion.CarouselCursor = (displayRegion.CarouselCursor + 1) % displayRegion.Sources.Count;
            var nextSource = displayRegion.CurrentSource;

            if (nextSource.Instance == null)
            {
                nextSource.Instance = await this.commonOperation.OpenNewSourceAsync(displayRegion, nextSource.Definition, false);
            }

            await this.commonOperation.SetWindowContentAsync(window, displayRegion, nextSource.Instance);

            if (!ReferenceEquals(previousSource, nextSource) && previousSource?.Instance != null)
            {
                await previousSource.Instance.CleanUpSource();
                previousSource.Instance = null;
            }

            await this.osdOperation.RecreateOsdIfRequiredAsync(displayRegion.DisplayRegionId);
            await this.colouredBorderOperation.RecreateBorderIfRequiredAsync(displayRegion.DisplayRegionId);
            await this.callbackHubService.DisplayRegionUpdatedAsync(displayRegion);
        }

        public async Task BufferSourceAsync(IDisplayRegion targetDisplayRegion, ISourceSchedule source)
        {
            ValueGuard.ThrowIfNull(targetDisplayRegion, nameof(targetDisplayRegion));
            ValueGuard.ThrowIfNull(source, nameof(source));

            if (source.Instance != null)
            {
                return;
            }

            source.Instance = await this.commonOperation.OpenNewSourceAsync(targetDisplayRegion, source.Definition, true);
        }
    }
}
