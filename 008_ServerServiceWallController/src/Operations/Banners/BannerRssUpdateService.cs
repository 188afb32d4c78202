/*
 * Runs a background loop that checks every RSS banner region and refreshes those whose feed has
 * changed, pausing 30 seconds between passes. InitialiseAsync creates an auto-reset event and
 * starts the loop. ShutdownAsync signals that event, waits for the loop to finish and disposes the
 * event. A static semaphore and the isInitialised flag make the two calls alternate. Errors in a
 * pass or in one region are logged and never end the loop.
 */
using NLog;
using Server.Service.WallController.Asset;
using Server.Service.WallController.Exceptions;
using Server.Service.WallController.Interface.Asset;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Core.Utility.Abstractions;
using Core.Utility.Interfaces;

namespace Server.Service.WallController.Operations.Banners
{
    public class BannerRssUpdateService : IBannerRssUpdateService
    {
        private static readonly SemaphoreSlim SynchronisationSemaphore = new SemaphoreSlim(1, 1);
        private static readonly ILogger Logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// The wait starts after each pass ends, so passes begin 30 s plus the length of the
        /// previous pass apart.
        /// </summary>
        private const int BannerUpdatePeriodInMilliSeconds = 30000;
        private readonly IBannerRssService bannerRssService;
        private readonly IBannerRegionRepository bannerRegionRepository;
        private readonly IEventWaitHandleService eventWaitHandleService;

        private Task bannerUpdateTask;
        /// <summary>
        /// Auto-reset event that ShutdownAsync signals to end the loop; it is null before
        /// InitialiseAsync and after ShutdownAsync.
        /// </summary>
        private IEventWaitHandleWrapper terminateVariableConversionTask;
        private bool isInitialised;

        public BannerRssUpdateService(
            IBannerRssService bannerRssService,
            IBannerRegionRepository bannerRegionRepository,
            IEventWaitHandleService eventWaitHandleService)
        {
            this.bannerRssService = bannerRssService;
            this.bannerRegionRepository = bannerRegionRepository;
            this.eventWaitHandleService = eventWaitHandleService;
        }

        public async Task InitialiseAsync()
        {
            Logger.Info("Initialising BannerRssUpdateService");
            await SynchronisationSemaphore.WaitAsync().ConfigureAwait(false);
            try
            {
                // A second InitialiseAsync without a ShutdownAsync in between throws.
                if (this.isInitialised)
                {
                    throw new ServiceAlreadyInitialisedException();
                }

                terminateVariableConversionTask = eventWaitHandleService.CreateAutoResetEvent(false);
                terminateVariableConversionTask.Reset();

                // Task.Run starts the loop on the thread pool, so InitialiseAsync returns without
                // waiting for the first pass.
                this.bannerUpdateTask = Task.Run(async () => { await this.UpdateBannerInstancesAsync().ConfigureAwait(false); });
            }
            finally
            {
                this.isInitialised = true;
                SynchronisationSemaphore.Release();
            }
        }

        public async Task ShutdownAsync()
        {
            Logger.Info("Shutting down BannerRssUpdateService");

            await SynchronisationSemaphore.WaitAsync().ConfigureAwait(false);
            try
            {
                // Calling ShutdownAsync when not initialised only logs, so a repeated shutdown
                // does nothing more.
                if (!this.isInitialised)
                {
                    Logger.Error("Attempted to stop BannerRssUpdateSerivce while shutdown.");
                    return;
                }

                // Signal first, then await: a pass in progress finishes, then WaitOne sees the
                // signal and the loop exits.
                this.terminateVariableConversionTask.Set();
                await this.bannerUpdateTask.ConfigureAwait(false);
                // The event is disposed only after the loop task has completed, so the loop never
                // waits on a disposed handle.
                this.terminateVariableConversionTask?.Dispose();
                this.terminateVariableConversionTask = null;
            }
            finally
            {
                this.isInitialised = false;
                SynchronisationSemaphore.Release();
            }
        }

        /// <summary>
        /// The do-while runs the first pass at once. WaitOne then blocks this thread-pool thread
        /// for up to 30 s: a timeout (false) starts another pass, and the shutdown signal (true)
        /// ends the loop.
        /// </summary>
        private async Task UpdateBannerInstancesAsync()
        {
            Logger.Debug("BannerRssUpdateSerivce task starting.");

            do
            {
                var taskList = new List<Task>();

                try
                {
                    // The regions are copied to a list before filtering, so later changes to the
                    // repository do not affect the enumeration of this pass. A region without a
                    // definition throws here, which is caught below and skips the whole pass.
                    var regions = this.bannerRegionRepository.BannerRegions.ToList().Where(x => x.BannerDefinition.IsRssStream).ToList();

                    foreach (var bannerRegion in regions)
                    {
                        var task = Task.Run(async () => { await this.UpdateBannerInstance(bannerRegion).ConfigureAwait(false); });
                        taskList.Add(task);
                    }

                    // All region checks in a pass run as concurrent tasks, and the pause starts
                    // only after every one has finished.
                    await Task.WhenAll(taskList).ConfigureAwait(false);
                }
                catch (Exception ex)
                {
                    Logger.Error($"Exception '{ex.Message}' in BannerRssUpdateService.");
                }
            } while (!this.terminateVariableConversionTask.WaitOne(BannerUpdatePeriodInMilliSeconds));
            Logger.Debug("BannerRssUpdateSerivce task stopped.");
        }

        /// <summary>
        /// Failures for one region are logged with its id and swallowed, so they do not fault
        /// WhenAll or stop the other regions.
        /// </summary>
        private async Task UpdateBannerInstance(Domain.Models.Asset.IBannerRegion bannerRegion)
        {
            try
            {
                if (!await this.bannerRssService.IsBannerUpdateRequired(bannerRegion).ConfigureAwait(false))
                {
                    return;
                }

                await this.bannerRssService.UpdateBannerAsync(bannerRegion).ConfigureAwait(false);
            }
            catch (Exception ex)
            {
                Logger.Error($"Exception '{ex.Message}' in BannerRssUpdateService for banner with id: {bannerRegion?.BannerRegionId}");
            }
        }
    }
}
