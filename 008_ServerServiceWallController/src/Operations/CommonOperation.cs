/*
 * Handles the window and source steps shared by the wall controller operations. Window lookups by
 * region, handle or window number go to the window repository, and any lookup that returns null
 * becomes an ArgumentException. Closing a source finds the window that owns the region, closes the
 * region's current instance there, and then clears the region's reference to it. Opening a source
 * asks the source definition for a new instance, and setting content is passed to the injected
 * ISetContentOperation. It also decides whether a schedule's provider supports seamless
 * transitions by comparing the provider name.
 */
using System;
using System.Threading.Tasks;
using Core.Utility;
using Server.Domain.Models.Sources;
using Server.Domain.Models.Sources.Definitions;
using Server.Domain.Models.Windows;
using Server.Service.WallController.Interface.DisplayWindow;
using Server.Service.WallController.Operations.Interfaces;

namespace Server.Service.WallController.Operations
{
    public class CommonOperation : ICommonOperation
    {
        private readonly IDisplayWindowRepository windowRepository;
        private readonly ISetContentOperation setContentOperation;

        public CommonOperation(
            IDisplayWindowRepository windowRepository,
            ISetContentOperation setContentOperation)
        {
            this.windowRepository = windowRepository;
            this.setContentOperation = setContentOperation;
        }

        /// <summary>
        /// Returns without doing anything when the region has no current source or that source has
        /// no instance. Otherwise the owning window must exist, or FindDisplayWindowByRegion throws
        /// before anything is closed.
        /// </summary>
        public async Task CloseOldSourceAsync(IDisplayRegion displayRegion)
        {
            if (displayRegion.CurrentSource?.Instance is null)
            {
                return;
            }

            await this.FindDisplayWindowByRegion(displayRegion).CloseActiveSourceAsync(displayRegion.CurrentSource.Instance);

            // The reference is cleared only after the window's close call completes, so if that
            // call throws, the region still points at the instance.
            displayRegion.CurrentSource.Instance = null;
        }

        /// <summary>
        /// All three Find methods follow the same rule: a null result from the repository becomes
        /// an ArgumentException, so callers never receive null.
        /// </summary>
        public IDisplayWindow FindDisplayWindowByRegion(IDisplayRegion displayRegion)
        {
            var window = this.windowRepository.GetWindowByRegion(displayRegion);

            if (window is null)
            {
                throw new ArgumentException("Window not found");
            }

            return window;
        }

        public IDisplayWindow FindDisplayWindowByHandle(string windowHandle)
        {
            var window = this.windowRepository.GetWindowByHandle(windowHandle);

            if (window is null)
            {
                throw new ArgumentException("Window not found");
            }

            return window;
        }

        public IDisplayWindow FindDisplayWindowByWindowNumber(int windowNumber)
        {
            var window = this.windowRepository.GetWindowByWindowNumber(windowNumber);

            if (window is null)
            {
                throw new ArgumentException("Window not found");
            }

            return window;
        }

        public async Task<ISourceInstance> OpenNewSourceAsync(
            IDisplayRegion region,
            ISourceDefinition source,
            bool isBuffer,
            IOpenSourceParams openSourceParams = null)
        {
            // openSourceParams is passed on as given, so it may be null when the caller leaves it
            // out.
            return await source.GetNewInstanceAsync(openSourceParams, region, isBuffer);
        }

        public async Task SetWindowContentAsync(IDisplayWindow window, IDisplayRegion region, ISourceInstance source)
        {
            // A null source is skipped without error. Null checks on the window and the source are
            // done in SetContentOperation.
            if (source is not null)
            {
                await this.setContentOperation.SetContentAsync(window, region, source);
            }
        }

        public bool DoesSourceSupportsSeamlessTransitions(ISourceSchedule carouselSchedule)
        {
            ValueGuard.ThrowIfNull(carouselSchedule, nameof(carouselSchedule));

            // Uses exact, case-sensitive string equality against three provider names. Any other
            // provider name gives false.
            return carouselSchedule.Definition.ProviderName == "SqxProvider" ||
                   carouselSchedule.Definition.ProviderName == "RgbProvider" ||
                   carouselSchedule.Definition.ProviderName == "AccProvider";
        }
    }
}
