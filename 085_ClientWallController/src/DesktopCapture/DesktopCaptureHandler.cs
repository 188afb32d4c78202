/*
 * Periodically pulls a desktop capture image from the registered wall's service and publishes it
 * through DesktopCaptureImageUpdated. A timer drives the pulls; its period, the requested image
 * byte size and the target resolution come from user settings, re-read on start and whenever they
 * change. Initialise creates the timer and subscribes to its ticks and to settings updates,
 * RegisterDesktopCapture supplies the wall, and StartDesktopCapture and StopDesktopCapture switch
 * the timer on and off. Ticks do nothing while no wall connection exists or the timer is inactive.
 */
using Client.ServiceReference.EventArgsModels;
using Client.ServiceReference.WebAPI.WallServer;
using Client.WallController.DesktopCapture.Interfaces;
using Core.Infrastructure.Internals;
using Core.Utility;
using Core.Utility.Abstractions;
using Core.Utility.Images;
using Core.Utility.Interfaces;
using Core.Utility.Models;
using System;
using System.IO;
using System.Threading.Tasks;

namespace Client.WallController.DesktopCapture
{
    /// <summary>
    /// Handler to manage the active wall desktop capture.
    /// </summary>
    public class DesktopCaptureHandler : IDesktopCaptureHandler
    {
        /// <summary>
        /// Byte sizes bound the capture size requested from the wall: quality 0 maps to
        /// MinImageByteSize and quality 100 to MaxImageByteSize.
        /// </summary>
        private const int OneMbByte = 1024 * 1024;
        /// <summary>
        /// Multiplier turning the capture speed setting, in seconds, into the timer period in
        /// milliseconds; for example a speed of 5 gives 5000.
        /// </summary>
        private const int OneSecond = 1000;
        private const int MinImageByteSize = 2 * OneMbByte;
        private const int MaxImageByteSize = 10 * OneMbByte;
        /// <summary>
        /// Serialises starting, stopping and disposing the timer.
        /// </summary>
        private readonly object synchronisationObject = new object();

        private readonly IImageUtility imageUtility;
        private readonly ITimerProxy timerProxy;
        private readonly IWpfUiThreadService wpfUiThreadService;
        private readonly IUpgradableUserSettings userSettings;
        /// <summary>
        /// Configuration is read on first use in Initialise, with true passed as the fallback
        /// value.
        /// </summary>
        private readonly Lazy<bool> desktopCaptureEnabled;

        private IWall wall;
        private int captureSpeed;
        /// <summary>
        /// Byte size passed with each capture request; recomputed from the quality setting by
        /// GetUserSettings.
        /// </summary>
        private int captureSize;
        private CaptureResolution targetResolution;
        private bool isDisposed;

        /// <summary>
        /// Initialises a new instance of the <see cref="DesktopCaptureHandler"/> class.
        /// </summary>
        public DesktopCaptureHandler(IConfig config, IImageUtility imageUtility, ITimerProxy timerProxy, IWpfUiThreadService wpfUiThreadService, IUpgradableUserSettings userSettings)
        {
            this.imageUtility = imageUtility;
            this.timerProxy = timerProxy;
            this.wpfUiThreadService = wpfUiThreadService;
            this.userSettings = userSettings;
            this.desktopCaptureEnabled =
                new Lazy<bool>(() => config.SafeGetSetting(AppSettings.EnableCapture, true));
        }

        /// <summary>
        /// Event args when desktop capture image updated.
        /// </summary>
        public event EventHandler<DesktopCaptureImageUpdatedEventArgs> DesktopCaptureImageUpdated;

        /// <summary>
        /// Gets a value indicating whether a desktop capture timer is running.
        /// </summary>
        public bool IsDesktopCaptureActive => this.timerProxy.IsActive;

        /// <summary>
        /// Gets a value indicating whether the desktop capture is enabled.
        /// </summary>
        public bool IsDesktopCaptureEnabled { get; private set; }

        /// <summary>
        /// Method to initialise the desktop capture handler.
        /// </summary>
        public void Initialise()
        {
            // Sets the enabled flag only; the timer is created below but not started here.
            this.IsDesktopCaptureEnabled = this.desktopCaptureEnabled.Value;

            this.GetUserSettings();

            // Settings must be loaded first, because the timer period is derived from
            // captureSpeed.
            this.timerProxy.CreateTimer(this.captureSpeed * OneSecond, 0);
            this.timerProxy.Elapsed += this.TimerProxy_Elapsed;
            this.userSettings.UserSettingsUpdated += this.UserSettings_UserSettingsUpdated;
        }

        /// <summary>
        /// Method to start desktop capture.
        /// </summary>
        public void StartDesktopCapture()
        {
            // Starting an already running timer is a no-op and skips the settings refresh.
            if (this.timerProxy.IsActive)
            {
                return;
            }

            this.IsDesktopCaptureEnabled = true;

            // Refreshes the size and resolution that later ticks request.
            this.GetUserSettings();

            lock (this.synchronisationObject)
            {
                this.timerProxy.Start();
            }
        }

        /// <summary>
        /// Method to stop desktop capture.
        /// </summary>
        public void StopDesktopCapture()
        {
            if (!this.timerProxy.IsActive)
            {
                return;
            }

            this.IsDesktopCaptureEnabled = false;

            lock (this.synchronisationObject)
            {
                this.timerProxy.Stop();
            }
        }

        /// <summary>
        /// Method to configure the wall for desktop capture.
        /// </summary>
        public void RegisterDesktopCapture(IWall wall)
        {
            // The wall can be replaced through this method but never cleared.
            ValueGuard.ThrowIfNull(wall, nameof(wall));

            this.wall = wall;
        }

        /// <summary>
        /// Disposes resources related to the <see cref="DesktopCaptureHandler"/> class.
        /// </summary>
        public void Dispose()
        {
            // Repeated Dispose calls return here, so the timer is stopped and disposed once.
            if (this.isDisposed)
            {
                return;
            }

            this.isDisposed = true;

            lock (this.synchronisationObject)
            {
                this.timerProxy.Stop();
                this.timerProxy.Dispose();
            }

            // Detaching the handlers releases the references the timer and settings object hold to
            // this instance.
            this.timerProxy.Elapsed -= this.TimerProxy_Elapsed;
            this.userSettings.UserSettingsUpdated -= this.UserSettings_UserSettingsUpdated;
        }

        /// <summary>
        /// The update desktop capture image.
        /// </summary>
        private async Task UpdateDesktopCapture(object sender, ScheduledEventArgs e)
        {
            try
            {
                // A tick arriving after StopDesktopCapture, or before a wall with a connection is
                // registered, returns without a request.
                if (wall?.Connection?.ServiceInstance == null || !this.timerProxy.IsActive) return;

                // The request, image creation and event all run inside the UI-thread call, so
                // subscribers receive the image on that thread.
                await wpfUiThreadService.RunOnUiThreadBlockingClientAsync(async () =>
                {
                    // The connection is checked again because the wall can change between queueing
                    // this work and its running.
                    if (wall?.Connection?.ServiceInstance == null) return;

                    var desktopCapture = await wall.Connection.ServiceInstance.GetDesktopCapture(targetResolution, captureSize);
                    // A missing response or missing bytes skips the event, leaving subscribers
                    // with the previous image.
                    if (desktopCapture?.DesktopCapture == null)
                    {
                        return;
                    }

                    // The stream wraps the returned bytes and is disposed once the event handlers
                    // have returned.
                    using (var memoryStream = new MemoryStream(desktopCapture.DesktopCapture))
                    {
                        var image = imageUtility.CreateBitmapImageFromMemoryStream(memoryStream);

                        DesktopCaptureImageUpdated?.Invoke(
                            this,
                            new DesktopCaptureImageUpdatedEventArgs(image));
                    }
                });
            }
            catch (TaskCanceledException)
            {
            }
        }

        /// <summary>
        /// The update desktop capture settings event.
        /// </summary>
        private void UserSettings_UserSettingsUpdated()
        {
            // Only a changed capture speed resets the timer; new size and resolution take effect
            // on the next tick because requests read the fields directly.
            var previousCaptureSpeed = captureSpeed;

            GetUserSettings();

            // Update the timer if the capture speed changed
            if (previousCaptureSpeed != captureSpeed)
            {
                this.timerProxy.ChangeTimer(this.captureSpeed * OneSecond, 0);
            }
        }

        /// <summary>
        /// Retrieve values from UserSettings.
        /// </summary>
        private void GetUserSettings()
        {
            var quality = userSettings.Get<int>(UserSettingKeys.CaptureQuality);
            // Quality is a percentage scaled into the 2 to 10 MB range and truncated: 50 gives
            // 8,388,608 × 0.5 + 2,097,152 = 6,291,456 bytes; values outside 0 to 100 are not
            // clamped, so 150 gives 14,680,064.
            captureSize = (int)((MaxImageByteSize - MinImageByteSize) * (quality / 100.00)) + MinImageByteSize;

            // A missing or unparsable resolution setting falls back to CaptureResolution.High.
            if (!System.Enum.TryParse(userSettings.Get<string>(UserSettingKeys.TargetResolution), out targetResolution))
            {
                targetResolution = CaptureResolution.High;
            }

            captureSpeed = userSettings.Get<int>(UserSettingKeys.CaptureSpeed);
        }

        /// <summary>
        /// Timer elapsed event handler
        /// </summary>
        private async void TimerProxy_Elapsed(object sender, ScheduledEventArgs e)
        {
            // The async void handler lets the timer event await the update; TaskCanceledException
            // is handled inside UpdateDesktopCapture.
            await UpdateDesktopCapture(sender, e);
        }
    }
}
