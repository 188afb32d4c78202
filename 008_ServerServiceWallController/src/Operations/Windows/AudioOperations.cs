/*
 * Turns audio on or off for the window with the given handle. If the region has child regions,
 * every child that has a source instance gets its audio flag and instance audio changed. Otherwise
 * the region's own instance is changed. Window callbacks on the hub are turned off while this runs
 * and turned on again in finally. After that, the parent region's flag is set and a layout change
 * is reported.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Core.Utility;
using NativeAPIs.RgbManaged;
using NativeAPIs.Shared;
using Server.Core.Interface.Repositories;
using Server.Domain.Models.Sources;
using Server.Domain.Models.Windows;
using Server.Service.WallController.Interface.DisplayWindow;
using Server.Service.WallController.Operations.Layouts;
using Server.Service.WallController.Operations.Windows.Interfaces;
using Server.WebAPI.InternalInterface.Services;

namespace Server.Service.WallController.Operations.Windows
{
    public class AudioOperations : IAudioOperations
    {
        private readonly ICurrentLayoutService currentLayoutService;
        private readonly IDisplayWindowRepository displayWindowRepository;
        private readonly ICallbackHubService callbackHubService;

        public AudioOperations(
            ICallbackHubService callbackHubService,
            ICurrentLayoutService currentLayoutService,
            IDisplayWindowRepository displayWindowRepository)
        {
            this.callbackHubService = callbackHubService;
            this.currentLayoutService = currentLayoutService;
            this.displayWindowRepository = displayWindowRepository;
        }

        public async Task ChangeAudioStateAsync(string windowHandle, bool audioEnabled)
        {
            // An unknown handle gives a null region and a null instance. That leads to the
            // non-group branch, which throws InvalidOperationException.
            IDisplayRegion region = this.displayWindowRepository.GetWindowByHandle(windowHandle)?.Region;
            var sourceInstance = region?.CurrentSource?.Instance;

            try
            {
                DisableCallbacks();

                // Any child in Regions counts as a group, even if no child has a source instance.
                var isGroupAssigned = region?.Regions?.Any() ?? false;

                if (!isGroupAssigned)
                {
                    if (sourceInstance is null)
                    {
                        throw new InvalidOperationException("ChangeAudioStateAsync - SourceInstance not found");
                    }

                    ChangeInstanceAudioState(sourceInstance, audioEnabled);
                }
                else
                {
                    // Children without an instance are skipped, and their IsAudioEnabled flag is
                    // left unchanged.
                    var assignedRegions = region?.Regions?.Where(x => x.CurrentSource?.Instance is not null)
                                          ?? Enumerable.Empty<IDisplayRegion>();

                    foreach (var assignedRegion in assignedRegions)
                    {
                        assignedRegion.IsAudioEnabled = audioEnabled;
                        // A child's flag is set even when its instance does not support audio,
                        // because ChangeInstanceAudioState returns without action in that case.
                        ChangeInstanceAudioState(assignedRegion.CurrentSource?.Instance, audioEnabled);
                    }
                }
            }
            catch (RgbComponentException exception)
            {
                // For this one error code, clients first receive the region's current state and
                // the error is then rethrown as a ComponentException. Any other
                // RgbComponentException is rethrown unchanged.
                if (exception.ErrorCode == unchecked((int)0x80070490))
                {
                    await this.callbackHubService.DisplayRegionUpdatedAsync(region);
                    throw new ComponentException("100052", exception);
                }

                throw;
            }
            finally
            {
                // Sets callbacks to enabled on every exit from the try, whether or not they were
                // enabled before the call.
                EnableCallbacks();
            }

            // The region cannot be null here. The group branch needs a non-null region, and in the
            // other branch a null region means a null instance, which throws.
            region!.IsAudioEnabled = audioEnabled;

            await this.currentLayoutService.LayoutChangedAsync();
        }

        private static void ChangeInstanceAudioState(ISourceInstance sourceInstance, bool audioEnabled)
        {
            if (!sourceInstance.IsAudioSupported)
            {
                return;
            }

            if (audioEnabled)
            {
                sourceInstance.PlayAudio();
            }
            else
            {
                sourceInstance.StopAudio();
            }
        }

        private void EnableCallbacks()
        {
            this.callbackHubService.WindowCallbacksEnabled = true;
        }

        private void DisableCallbacks()
        {
            this.callbackHubService.WindowCallbacksEnabled = false;
        }
    }
}
