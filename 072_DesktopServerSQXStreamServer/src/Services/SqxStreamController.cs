/*
 * Starts and stops encoder streams for RGB inputs, giving each stream the port base plus the
 * input's numeric value. The base is read from user settings on the first start and cached for the
 * controller's lifetime. A missing or out-of-range setting falls back to the default port.
 * Generation and stop exceptions are logged and rethrown so callers still see them.
 */
using System;
using Diagnostics.Logging;
using DesktopServer.Core.Interface.Services;
using DesktopServer.SQXStreamServer.Interface.Services;
using DesktopServer.SQXStreamServer.Models;
using NativeAPIs.SQXEasy.Exceptions;
using NativeAPIs.SQXEasy.Interfaces;

namespace DesktopServer.SQXStreamServer.Services
{
    internal class SqxStreamController: ISqxStreamController, IDisposable
    {
        private readonly ISqxStreamEncoder streamEncoder;
        private readonly IUserConfigurableSettingsService userConfigurableSettingsService;
        private bool isDisposed;
        /// <summary>
        /// Zero means not yet loaded; GetVisionStreamingPortBase never returns zero, so settings
        /// are read at most once.
        /// </summary>
        private ulong visionStreamingPortBase;

        public SqxStreamController(ISqxStreamEncoder streamEncoder, IUserConfigurableSettingsService userConfigurableSettingsService)
        {
            this.streamEncoder = streamEncoder;
            this.userConfigurableSettingsService = userConfigurableSettingsService;
        }
        
        /// <inheritdoc />
        public IOnDemandSqxStream GetSqxStreamForRgbInput(string input, bool useFriendlyName = false)
        {
            NativeDiagnostics.Log("Starting SQX stream for input " + input);
            if (visionStreamingPortBase == 0)
            {
                visionStreamingPortBase = GetVisionStreamingPortBase();
            }
            
            // Non-numeric input parses to zero and uses the base port itself; e.g. base 8584 with
            // input "3" gives port 8587, while "abc" gives 8584.
            ulong.TryParse(input, out var inputAsUlong);
            IOnDemandSqxStream onDemandSqxStream;
            try
            {
                onDemandSqxStream = streamEncoder.StartStream(input, visionStreamingPortBase + inputAsUlong, useFriendlyName);
            }
            catch (SqxStreamGenerationException e)
            {
                NativeDiagnostics.Exception(e, nameof(GetSqxStreamForRgbInput));
                NativeDiagnostics.Log("Failed to start stream for input " + input);
                // A bare throw keeps the original stack trace.
                throw;
            }

            NativeDiagnostics.Log("New SQX stream started, Input: " + input + " Url: " +
                                  onDemandSqxStream.Uri.AbsoluteUri);

            return onDemandSqxStream;
        }

        /// <inheritdoc />
        public void StopSqxStream(IOnDemandSqxStream onDemandSqxStream)
        {
            // Logged before the stop is attempted, so this line appears even when StopStream then
            // throws.
            NativeDiagnostics.Log("Stopped SQX stream at URL: " + onDemandSqxStream.Uri.AbsoluteUri);
            try
            {
                streamEncoder.StopStream(onDemandSqxStream.Uri);
            }
            catch (SqxStreamStopException e)
            {
                NativeDiagnostics.Exception(e, nameof(StopSqxStream));
                NativeDiagnostics.Log("Failed to stop stream for URL " + onDemandSqxStream.Uri.AbsoluteUri);
                throw;
            }
        }

        /// <inheritdoc cref="IDisposable"/>
        public void Dispose()
        {
            Dispose(true);
        }

        private ulong GetVisionStreamingPortBase()
        {
            var userConfigurableSettings = userConfigurableSettingsService.GetUserConfigurableSettings();
            // Null settings or null VisionSettings give 0, which is below MinimumPort and so
            // yields the default.
            var visionStreamingPort = userConfigurableSettings?.VisionSettings?.VisionStreamingPort ?? 0;
            // Bounds are inclusive: 8554 and 9455 are accepted, while 8553 or 9456 give 8584.
            if (visionStreamingPort < VisionStreamingDefaults.MinimumPort ||
                visionStreamingPort > VisionStreamingDefaults.MaximumPort)
            {
                return VisionStreamingDefaults.DefaultPort;
            }

            return visionStreamingPort;
        }

        private void Dispose(bool disposing)
        {
            if (!disposing || isDisposed) return;

            // Disposes the injected encoder, so the controller owns its lifetime.
            streamEncoder.Dispose();

            isDisposed = true;
        }
    }
}
