/*
 * Wraps one native banner handle and its library handle, and forwards start, stop, blink, text
 * updates and running queries to IManagedBanners. A single-permit SemaphoreSlim serialises every
 * public async operation, so native calls and timer restarts never overlap. Alongside the banner,
 * a background task measures updatePeriod. StartAsync or ResetUpdateTimerAsync cancels any running
 * timer through an auto-reset event and then starts a new one. That task sets
 * HasUpdateTimerExpired when the period elapses or is cut short. DisposeAsync stops the timer,
 * deletes the native banner and tears down the semaphore.
 */
using Core.Utility;
using Core.Utility.Abstractions;
using Core.Utility.Exceptions;
using Core.Utility.Interfaces;

using NativeAPIs.BannersEasy.Exceptions;
using NativeAPIs.BannersManaged;
using NativeAPIs.BannersManaged.SafeHandles;
using NativeAPIs.Shared.Banners.Interfaces;

using System;
using System.Threading;
using System.Threading.Tasks;

namespace NativeAPIs.BannersEasy.Models
{
    public class Banner : IBanner, IAsyncDisposable
    {
        private readonly IManagedBanners                    managedBanners;
        private readonly IBannerSafeHandle                  bannerHandle;
        private readonly IBannerSafeLibraryHandle           bannerLibraryHandle;
        /// <summary>
        /// Set to cut a running timer wait short, and reset before each new timer starts.
        /// </summary>
        private readonly IEventWaitHandleWrapper            terminateUpdateTimerTask;
        private readonly TimeSpan                           updatePeriod;
        /// <summary>
        /// Null until the first StartAsync or ResetUpdateTimerAsync.
        /// </summary>
        private          Task?                              updateTimerTask;
        /// <summary>
        /// Last text sent to the native banner, compared against new text to skip redundant
        /// updates.
        /// </summary>
        private          string                             bannerText;
        /// <summary>
        /// DisposeAsync sets this to null, and it also treats null as proof that it has already
        /// run.
        /// </summary>
        private          SemaphoreSlim?                     synchronisationSemaphore  = new SemaphoreSlim(1, 1);

        public Banner(IBannerSafeLibraryHandle bannerLibrarySafeHandle, IBannerSafeHandle bannerSafeHandle, IEventWaitHandleService eventWaitHandleService, IManagedBanners managedBanners, string bannerText, TimeSpan updatePeriod)
        {
            ValueGuard.ThrowIfNull(bannerText, nameof(bannerText));

            // A null handle gives null from ?.IsInvalid, and null != false is true, so null,
            // invalid and closed handles all throw.
            if (bannerSafeHandle?.IsInvalid != false || bannerSafeHandle.IsClosed)
            {
                throw new BannerNotInitialisedException();
            }

            if (bannerLibrarySafeHandle?.IsInvalid != false || bannerLibrarySafeHandle.IsClosed)
            {
                throw new NotInitialisedException(nameof(bannerLibrarySafeHandle));
            }

            bannerLibraryHandle         = bannerLibrarySafeHandle;
            bannerHandle                = bannerSafeHandle;
            this.managedBanners         = managedBanners;
            this.bannerText             = bannerText;
            this.updatePeriod           = updatePeriod;
            // Created unsignalled, so a new timer waits the full period unless it is cancelled.
            terminateUpdateTimerTask    = eventWaitHandleService.CreateAutoResetEvent(false);
        }

        /// <summary>
        /// Becomes true when the timer task finishes, whether by timeout or by cancellation, and is
        /// cleared only when a new timer starts.
        /// </summary>
        public bool HasUpdateTimerExpired { get; private set; }
        public int  Height                 { get; set; }

        public async Task ResetUpdateTimerAsync()
        {
            await synchronisationSemaphore.WaitAsync();

            try
            {
                await ResetUpdateTimerInternalAsync();
            }
            finally
            {
                synchronisationSemaphore.Release();
            }
        }

        public async Task UpdateAsync(string updatedBannerString)
        {
            await synchronisationSemaphore.WaitAsync();

            try
            {
                if (!IsHandleInitialised())
                {
                    throw new BannerNotInitialisedException();
                }

                // The library handle is checked again because the factory that shares it can free
                // it in its Dispose.
                if (bannerLibraryHandle?.IsInvalid != false || bannerLibraryHandle.IsClosed)
                {
                    throw new NotInitialisedException(nameof(bannerLibraryHandle));
                }

                // Uses an ordinal comparison, so sending the same string twice reaches the native
                // library only once.
                if (!bannerText.Equals(updatedBannerString))
                {
                    managedBanners.UpdateBanner(bannerLibraryHandle, bannerHandle, updatedBannerString);
                    // Stored only after the native call returns, so if the update throws, the old
                    // text remains for the next comparison.
                    bannerText = updatedBannerString;
                }
            }
            finally
            {
                synchronisationSemaphore.Release();
            }
        }

        public async Task<bool> IsRunningAsync()
        {
            await synchronisationSemaphore.WaitAsync();

            try
            {
                if (!IsHandleInitialised())
                {
                    throw new BannerNotInitialisedException();
                }

                return managedBanners.IsBannerRunning(bannerHandle);
            }
            finally
            {
                synchronisationSemaphore.Release();
            }
        }

        public async Task StartAsync()
        {
            await synchronisationSemaphore.WaitAsync();

            try
            {
                if (!IsHandleInitialised())
                {
                    throw new BannerNotInitialisedException();
                }

                managedBanners.StartBanner(bannerHandle);
                // Starting also restarts the update period, so HasUpdateTimerExpired is false
                // until a full period passes.
                await ResetUpdateTimerInternalAsync();
            }
            finally
            {
                synchronisationSemaphore.Release();
            }
        }

        public async Task StopAsync()
        {
            await synchronisationSemaphore.WaitAsync();

            try
            {
                if (!IsHandleInitialised())
                {
                    throw new BannerNotInitialisedException();
                }

                // Only the native banner stops, and any update timer keeps running.
                managedBanners.StopBanner(bannerHandle);
            }
            finally
            {
                synchronisationSemaphore.Release();
            }
        }

        public async Task BlinkAsync(int onTime, int offTime)
        {
            await synchronisationSemaphore.WaitAsync();

            try
            {
                if (!IsHandleInitialised())
                {
                    throw new BannerNotInitialisedException();
                }

                // The on and off times go to the native library without any range check here.
                managedBanners.BlinkBanner(bannerHandle, onTime, offTime);
            }
            finally
            {
                synchronisationSemaphore.Release();
            }
        }

        /// <summary>
        /// Destroy a banner, freeing all allocated resources.
        /// </summary>
        /// <returns> The task object representing the asynchronous operation. </returns>
        public async ValueTask DisposeAsync()
        {
            // A second call returns at once because the first call nulled the semaphore.
            if (synchronisationSemaphore == null)
            {
                return;
            }

            await synchronisationSemaphore.WaitAsync();

            try
            {
                // A running timer is signalled and awaited before the handle is deleted, so no
                // timer task outlives the banner.
                if (updateTimerTask?.IsCompleted == false)
                {
                    terminateUpdateTimerTask.Set();

                    await updateTimerTask;
                }

                if (IsHandleInitialised())
                {
                    // After deletion, the safe handle is disposed and marked invalid, so later
                    // operations fail IsHandleInitialised and throw BannerNotInitialisedException.
                    managedBanners.DeleteBanner(bannerHandle);
                    (bannerHandle as BannerSafeHandle)?.Dispose();
                    (bannerHandle as BannerSafeHandle)?.SetHandleAsInvalid();
                }
            }
            finally
            {
                // Runs even if deletion throws, releasing the event and the semaphore and then
                // nulling the field.
                terminateUpdateTimerTask?.Dispose();

                synchronisationSemaphore.Release();
                synchronisationSemaphore.Dispose();
                synchronisationSemaphore = null;
            }
        }

        /// <summary>
        /// Resets the update timer internal.
        /// </summary>
        private async Task ResetUpdateTimerInternalAsync()
        {
            // Only an unfinished timer needs cancelling, while a completed or absent task is
            // simply replaced.
            if (updateTimerTask?.IsCompleted == false)
            {
                terminateUpdateTimerTask.Set();

                //Ensure previous timer task is complete
                await updateTimerTask;
            }

            // Cleared only after the old task has finished, because that task sets the flag to
            // true on exit.
            HasUpdateTimerExpired = false;
            StartUpdateTimer();
        }

        /// <summary>
        /// Starts the update timer.
        /// </summary>
        private void StartUpdateTimer()
        {
            // Clears any pending signal so the new wait does not end at once.
            terminateUpdateTimerTask.Reset();
            updateTimerTask = Task.Run(UpdateTimer);
        }

        /// <summary>
        /// Waits for the update period or a termination signal, then marks the timer as expired.
        /// </summary>
        private void UpdateTimer()
        {
            // The WaitOne result is ignored, so both a timeout and a Set from a reset or disposal
            // lead to the flag being set.
            terminateUpdateTimerTask.WaitOne(updatePeriod);

            HasUpdateTimerExpired = true;
        }

        /// <summary>
        /// Return whether the banner handle is valid and open.
        /// </summary>
        /// <returns> True if the banner object is initialised successfully, false otherwise. </returns>
        private bool IsHandleInitialised()
        {
            // With a null handle, ?.IsInvalid gives null, which is not equal to false, so the
            // method returns false instead of throwing.
            return bannerHandle?.IsInvalid == false &&
                   bannerHandle?.IsClosed  == false;
        }
    }
}
