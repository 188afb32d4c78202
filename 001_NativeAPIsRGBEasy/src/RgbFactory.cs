/*
 * Builds the objects that sit between the managed RGB API and its callers. AvailableInputs yields
 * one lazily created RgbInput per input number the API reports, each wired back to this factory.
 * Create turns such an input into a live RgbCapture: it opens a native handle, shares it between
 * the capture and its properties object, and applies per-input pixel formats from application
 * settings. It then registers the capture's callbacks against that handle and asks the API to
 * detect the input. RgbSystem enumerates inputs through AvailableInputs, and RgbInput.OpenCapture
 * reaches Create through the factory reference it is given here.
 */
using System.Collections.Generic;
using Core.Utility;
using NativeAPIs.RgbManaged;
using NativeAPIs.RgbManaged.Audio.Legacy;
using static NativeAPIs.RgbManaged.Capture.Native.CaptureDelegates;
using NativeAPIs.RGBEasy.Interfaces;
using NativeAPIs.Shared;
using NativeAPIs.Shared.Rgb.Enums;
using System;
using System.Configuration;

namespace NativeAPIs.RGBEasy
{
    public class RgbFactory
    {
        private readonly RgbManaged.RgbManaged rgbApi;
        private readonly RgbLegacyAudioManaged legacyAudioApi;
        private readonly RgbBitmapSnapshotFactory rgbBitmapSnapshotFactory;

        /// <summary>
        /// The same three collaborators are shared by every input and capture this factory
        /// produces.
        /// </summary>
        public RgbFactory(RgbManaged.RgbManaged rgbApi, RgbLegacyAudioManaged legacyAudioApi, RgbBitmapSnapshotFactory rgbBitmapSnapshotFactory)
        {
            ValueGuard.ThrowIfNull(rgbApi, nameof(rgbApi));
            ValueGuard.ThrowIfNull(legacyAudioApi, nameof(legacyAudioApi));

            this.rgbApi = rgbApi;
            this.legacyAudioApi = legacyAudioApi;
            this.rgbBitmapSnapshotFactory = rgbBitmapSnapshotFactory;
        }
        /// <summary>
        /// The iterator runs lazily, so GetNumberOfInputs is only called when enumeration starts.
        /// Every enumeration creates new RgbInput objects numbered from 0, so state set on inputs
        /// from one pass, such as GangType, does not carry into the next.
        /// </summary>
        public IEnumerable<RgbInput> AvailableInputs()
        {
            var numberOfInputs = this.rgbApi.GetNumberOfInputs();

            for (var i = 0; i < numberOfInputs; i ++)
            {
                var input = new RgbInput
                { 
                    InputNumber = i,
                    RgbApi = this.rgbApi,
                    RgbCaptureFactory = this,
                    BitmapSnapshotFactory = this.rgbBitmapSnapshotFactory
                };

                yield return input;
            }
        }

        /// <summary>
        /// Pair of pixel formats for an input, one for interlaced and one for non-interlaced
        /// signals; the constructor's values are the fallbacks when application settings give none.
        /// </summary>
        public class ConfigPixelFormat
        {
            public ConfigPixelFormat()
            {
                Interlaced = RgbPixelFormat.Rgb888;
                NonInterlaced = RgbPixelFormat.Rgb24;
            }

            public RgbPixelFormat Interlaced { get; set; }
            public RgbPixelFormat NonInterlaced { get; set; }
        }

        /// <summary>
        /// The input number is cast to uint for OpenInput, so it is expected to be non-negative.
        /// The same handle goes to both the capture and its InternalProperties so that they address
        /// one opened input.
        /// </summary>
        public IRgbCapture Create(RgbInput input)
        {
            ValueGuard.ThrowIfNull(input, nameof(input));

            var inputHandle = this.rgbApi.OpenInput((uint)input.InputNumber);

            var rgbCapture = new RgbCapture
            {
                RgbApi = rgbApi,
                LegacyAudioApi = legacyAudioApi,
                Factory = this,
                InputHandle = inputHandle,
                AssociatedInput = input,
                InternalProperties = new RgbCaptureProperties()
                {
                    RgbApi = rgbApi,
                    InputHandle = inputHandle,
                    AssociatedInput = input
                }
            };

            var inputPixelFormat = GetInputPixelFormat((uint)input.InputNumber);

            rgbCapture.InterlacedPixelFormat = inputPixelFormat.Interlaced;
            rgbCapture.NonInterlacedPixelFormat = inputPixelFormat.NonInterlaced;

            // This delegate is only stored on the capture here; it is not registered with the API
            // in this method.
            rgbCapture.FrameCaptureCallbackInstance = rgbCapture.FrameCaptureCallback;

            // Register the ModeChange callback used to notify the associated RgbCapture of changes made to the associated input
            rgbCapture.ModeChangeCallbackInstance = rgbCapture.ModeChangeCallBack;
            this.rgbApi.ModeChangeCallback(inputHandle, IntPtr.Zero, rgbCapture.ModeChangeCallbackInstance);

            // Each callback is stored in a field of rgbCapture before being passed to the API, so
            // the capture keeps a reference to the delegate for as long as it lives, which matters
            // if the API hands it on to unmanaged code.
            rgbCapture.ValueChangedCallbackInstance = rgbCapture.ValueChangedCallBack;
            this.rgbApi.ValueChangedCallback(inputHandle, IntPtr.Zero, rgbCapture.ValueChangedCallbackInstance);

            // Register the specific signal callbacks used to notify the associated RgbCapture of changes to the input signal
            rgbCapture.InvalidSignalCallbackInstance = rgbCapture.InvalidSignalCallBack;
            this.rgbApi.InvalidSignalCallback(inputHandle, IntPtr.Zero, rgbCapture.InvalidSignalCallbackInstance);

            rgbCapture.NoSignalCallbackInstance = rgbCapture.NoSignalCallBack;
            this.rgbApi.NoSignalCallback(inputHandle, IntPtr.Zero, rgbCapture.NoSignalCallbackInstance);

            // Register the specific error callback used to notify the associated RgbCapture of errors raised by the RGBEasy SDK
            rgbCapture.ErrorCallbackInstance = rgbCapture.ErrorCallback;
            this.rgbApi.ErrorCallback(inputHandle, IntPtr.Zero, rgbCapture.ErrorCallbackInstance);

            // A new GUID string is made on every call, so two captures opened on the same input
            // still get different SourceHandle values.
            rgbCapture.SourceHandle = Guid.NewGuid().ToString();

            // Ensure the input device is detected before returning the capture instance
            this.rgbApi.DetectInput(inputHandle);

            // Set the message timeout to 1 sec
            this.rgbApi.SetMessageDelay(inputHandle, 1, 1000);
            
            return rgbCapture;
        }

        /// <summary>
        /// inputNumber is zero-based but the setting keys are one-based, so input 0 reads
        /// InterlacedPixelFormat1 and NonInterlacedPixelFormat1. The two keys are handled
        /// independently. A key that is missing, empty or not parseable leaves that half at its
        /// default: Rgb888 for interlaced, Rgb24 for non-interlaced.
        /// </summary>
        private ConfigPixelFormat GetInputPixelFormat(uint inputNumber)
        {
            var actualInputNumber = inputNumber + 1;
            var configPixelFormat = new ConfigPixelFormat();

            var interlaceConfigKey = $"InterlacedPixelFormat{actualInputNumber}";
            var nonInterlaceConfigKey = $"NonInterlacedPixelFormat{actualInputNumber}";

            var interlacedPixelFormatString = ConfigurationManager.AppSettings[interlaceConfigKey];
            var nonInterlacedPixelFormatString = ConfigurationManager.AppSettings[nonInterlaceConfigKey];

            // Enum.TryParse in this form is case-sensitive and also accepts a numeric string,
            // which parses even when no member has that value.
            if (!string.IsNullOrEmpty(interlacedPixelFormatString) && Enum.TryParse(interlacedPixelFormatString, out RgbPixelFormat interlacedPixelFormat))
            {
                configPixelFormat.Interlaced = interlacedPixelFormat;
            }

            if (!string.IsNullOrEmpty(nonInterlacedPixelFormatString) && Enum.TryParse(nonInterlacedPixelFormatString, out RgbPixelFormat nonInterlacedPixelFormat))
            {
                configPixelFormat.NonInterlaced = nonInterlacedPixelFormat;
            }

            return configPixelFormat;
        }
    }
}
