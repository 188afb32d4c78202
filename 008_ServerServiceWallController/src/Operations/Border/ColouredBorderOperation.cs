namespace Server.Service.WallController.Operations.Border
{
    using System;
    using System.Linq;
    using System.Threading.Tasks;
    using global::Core.Utility;
    using global::Core.Utility.Exceptions;
    using Domain.Models.ColouredBorders;
    using Domain.Models.Sources;
    using Domain.Models.Windows;
    using Layouts;
    using NativeAPIs.VfxManaged.Common;
    using NLog;
    using Provider.Utility.Interfaces;
    using Provider.Utility.Services;
    using Service.WallController.Interface.DisplayWindow;
    using Service.WallController.Operations.Interfaces;

    /// <summary>
    /// Contains all logic for updating the border.
    /// </summary>
    /// <seealso cref="IColouredBorderOperation"/>
    public class ColouredBorderOperation : IColouredBorderOperation
    {
        private static readonly ILogger Logger = LogManager.GetCurrentClassLogger();

        private readonly IBorderFactory borderFactory;
        private readonly ICurrentLayoutService currentLayoutService;

        private readonly IDisplayWindowRepository displayWindowRepository;

        private readonly IProviderRepository providerRepository;

        private readonly ICommonOperation commonOperation;

        private readonly IBorderDefaultColoursService borderDefaultColoursService;

        /// <summary>
        /// Initializes a new instance of the <see cref="ColouredBorderOperation"/> class.
        /// </summary>
        /// <param name="borderFactory">Factory for creating instances of Native Border Object</param>
        /// <param name="currentLayoutService">The Current Layout Service.</param>
        /// <param name="displayWindowRepository">The Display Window Repository.</param>
        /// <param name="providerRepository">The provider repository.</param>
        /// <param name="commonOperation">The Common Operation.</param>
        /// <param name="borderDefaultColoursService">The border default colours service.</param>
        public ColouredBorderOperation(
            IBorderFactory borderFactory,
            ICurrentLayoutService currentLayoutService,
            IDisplayWindowRepository displayWindowRepository,
            IProviderRepository providerRepository,
            ICommonOperation commonOperation,
            IBorderDefaultColoursService borderDefaultColoursService)
        {
            this.borderFactory = borderFactory;
            this.currentLayoutService = currentLayoutService;
            this.displayWindowRepository = displayWindowRepository;
            this.providerRepository = providerRepository;
            this.commonOperation = commonOperation;
            this.borderDefaultColoursService = borderDefaultColoursService;
        }

        /// <inheritdoc/>
        public async Task UpdateBorderAsync(Guid displayRegionId, IColouredBorderModel colouredBorder)
        {
            ValueGuard.ThrowIfNull(colouredBorder, nameof(colouredBorder));

            var displayRegion = this.displayWindowRepository.FindDisplayRegionById(displayRegionId);

            if (displayRegion == null)
            {
                throw new ColouredBorderException("100044");
            }

            if (displayRegion.Regions.Any())
            {
                throw new ColouredBorderException("100047");
            }

            // We can throw an error straight away if the source doesn't support border colours.
            // We're only looking at the DefaultSource here before source activation. This should be fine as the CurrentSource will initially be the DefaultSource.
            if (displayRegion.Sources.All(x => !x.Definition.SupportsColouredBorders))
            {
                throw new ColouredBorderException("100046");
            }

            try
            {
                if (displayRegion.IsBorderConfigured)
                {
                    displayRegion.BorderModel.UpdateFrom(colouredBorder);
                    displayRegion.BorderModel.UpdateScalingReferenceSize(displayRegion.WindowRect.Size);

                    // Don't attempt to do anything if the source does not support colouredBorders.
                    if (displayRegion.IsCarousel && !displayRegion.CurrentSource.Definition.SupportsColouredBorders)
                    {
                        return;
                    }

                    if (displayRegion.IsCarousel && displayRegion.BorderModel.UseCarouselDefaultColours)
                    {
                        this.borderDefaultColoursService.UpdateBorderModelUsingDefaultColours(displayRegion);
                    }

                    displayRegion.BorderModel.BorderInstance = this.borderFactory.UpdateBorderFromModel(displayRegion.BorderModel.BorderInstance, displayRegion.BorderModel, displayRegion.WindowRect.Size, out var isSetWindowHandleRequired);

                    if (isSetWindowHandleRequired)
                    {
                        await this.SetWindowHandle(displayRegion);
                    }
                }
                else
                {
                    // We can set the border in the region as soon as it gets to this point, no running through renderer - coloured Borders properties are set on MediaRegionModel.
                    displayRegion.BorderModel = colouredBorder;

                    // Don't attempt to do anything if the source does not support colouredBorders.
                    if (displayRegion.IsCarousel && !displayRegion.CurrentSource.Definition.SupportsColouredBorders)
                    {
                        return;
                    }

                    if (displayRegion.IsCarousel && displayRegion.BorderModel.UseCarouselDefaultColours)
                    {
                        this.borderDefaultColoursService.UpdateBorderModelUsingDefaultColours(displayRegion);
                    }

                    // Update the scaling reference size for the border according to the current layout instance.
                    displayRegion.BorderModel.UpdateScalingReferenceSize(displayRegion.WindowRect.Size);

                    // Create a native border from the model.
                    displayRegion.BorderModel.BorderInstance = this.borderFactory.CreateBorderFromModel(displayRegion.BorderModel);

                    await this.SetWindowHandle(displayRegion);
                }
            }
            catch (VfxComponentException ex)
            {
                Logger.Error($"VfxError {ex.ErrorCode} when updating border for display region with id {displayRegion.DisplayRegionId}");
                throw new ColouredBorderException("100045");
            }
            finally
            {
                await this.currentLayoutService.LayoutChangedAsync();
            }
        }

        /// <inheritdoc/>
        public async Task RemoveBorderAsync(Guid displayRegionId)
        {
            var displayRegion = this.displayWindowRepository.FindDisplayRegionById(displayRegionId);

            if (displayRegion == null)
            {
                throw new ColouredBorderException("100044");
            }

            // dispose
            displayRegion.BorderModel?.BorderInstance?.Dispose();

            // Set the property back to null
            displayRegion.BorderModel = null;

            await this.currentLayoutService.LayoutChangedAsync();
        }

        /// <inheritdoc/>
        public IColouredBorderModel GetColouredBorder(Guid displayRegionId)
        {
            var displayRegion = this.displayWindowRepository.FindDisplayRegionById(displayRegionId);

            if (displayRegion == null)
            {
                throw new ColouredBorderException("100044");
            }

            if (!displayRegion.IsBorderConfigured)
            {
                return null;
            }

            return displayRegion.BorderModel;
        }

        /// <summary>
        /// A method to get a default border, using properties from the source.
        /// This is to be used when a 'default' border is needed for seamless transitions.
        /// </summary>
        /// <param name="displayRegionId">The DisplayRegion Id.</param>
        /// <returns>A Border Model.</returns>
        public IColouredBorderModel GetDefaultBorder(Guid displayRegionId)
        {
            var border = new ColouredBorderModel();

            var displayRegion = this.displayWindowRepository.FindDisplayRegionById(displayRegionId);

            if (displayRegion == null || displayRegion.IsCarousel || !displayRegion.Sources.Any())
            {
                return border;
            }

            if (!displayRegion.CurrentSource.Definition.SupportsColouredBorders)
            {
                throw new ColouredBorderException("100046");
            }

            return this.borderDefaultColoursService.GetDefaultBorderModel(displayRegion);
        }

        /// <summary>
        /// An implementation of <seealso cref="IColouredBorderOperation"/>
        /// <inheritdoc cref="IColouredBorderOperation"/>
        /// </summary>
        /// <param name="displayRegion">The Display Region.</param>
        public async Task UpdateWindowAsync(IDisplayRegion displayRegion)
        {
            // We need to make sure that Border Properties exist and the Display Region is loaded with a source.
            if (displayRegion.BorderModel == null || !displayRegion.CurrentSource.Definition.SupportsColouredBorders)
            {
                return;
            }

            try
            {
                bool isSetWindowHandleRequired;
                if (displayRegion.BorderModel.BorderInstance == null)
                {
                    displayRegion.BorderModel.BorderInstance = this.borderFactory.CreateBorderFromModel(displayRegion.BorderModel);
                    isSetWindowHandleRequired = true;
                }
                else
                {
                    displayRegion.BorderModel.BorderInstance = this.borderFactory.UpdateBorderFromModel(displayRegion.BorderModel.BorderInstance, displayRegion.BorderModel, displayRegion.WindowRect.Size, out isSetWindowHandleRequired);
                }

                if (isSetWindowHandleRequired)
                {
                    await this.SetWindowHandle(displayRegion);
                }
            }
            catch (VfxComponentException ex)
            {
                Logger.Error($"VfxError {ex.ErrorCode} when updating border for display region with id {displayRegion.DisplayRegionId}");
                throw new ColouredBorderException("100045");
            }
        }

        /// <inheritdoc/>
        public async Task RecreateBorderIfRequiredAsync(Guid displayRegionId)
        {
            var displayRegion = this.displayWindowRepository.FindDisplayRegionById(displayRegionId);
            ValueGuard.ThrowIfNull(displayRegion, "region");

            if (displayRegion.BorderModel != null && this.commonOperation.DoesSourceSupportsSeamlessTransitions(displayRegion.CurrentSource))
            {
                if (displayRegion.BorderModel.UseCarouselDefaultColours && displayRegion.CurrentSource.Definition.SupportsColouredBorders)
                {
                    // We want to update the colouredBorder model with defaults as it may not have been created when the source was loaded.
                    this.borderDefaultColoursService.UpdateBorderModelUsingDefaultColours(displayRegion);
                }

                // ColouredBorder colours may have been updated since the try get is seamless.
                if (displayRegion.CurrentSource.Definition.SupportsColouredBorders)
                {
                    Logger.Debug($"Updating border for DisplayRegion {displayRegion.DisplayRegionId}");
                    await this.UpdateWindowAsync(displayRegion);
                }
            }
            else
            {
                Logger.Debug($"Skipping carousel border re-creation for {displayRegion.DisplayRegionId}");
            }
        }

        /// <summary>
        /// Sets the native border window handle.
        /// </summary>
        /// <param name="displayRegion">The display region.</param>
        /// <returns>A Task.</returns>
        private async Task SetWindowHandle(IDisplayRegion displayRegion)
        {
            var bgWindowManager = this.displayWindowRepository.GetWindowByRegion(displayRegion);

            if (bgWindowManager == null)
            {
                throw new ColouredBorderException("100044");
            }

            await bgWindowManager.ApplyWindowHandleOperationAsync(displayRegion, displayRegion.CurrentSource.Instance, (windowHandle) =>
            {
                displayRegion.BorderModel.BorderInstance.AttachToWindow(windowHandle);

                return 0;
            });
        }
    }
}
