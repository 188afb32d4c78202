using System;

using NativeAPIs.Shared;

using NativeAPIs.RgbManaged.Capture.Enums;

namespace NativeAPIs.RgbManaged.Capture.Events
{
    /// <summary>
    /// Class to wrap the callback information for RGBSetCaptureStateHandler/RGBSetCaptureStateHandlerEx.
    /// Information passed to the callback includes capture pointer, capture index, and capture state.
    /// </summary>
    public class CaptureEventArgs : EventArgs
    {
        /// <summary>
        /// A constructor that takes in required safe handle, nullable input number and input state.
        /// </summary>
        /// <param name="safeHandle">The managed, synchronized handle to the capture object.</param>
        /// <param name="inputNumber">The index of the capture object.</param>
        /// <param name="state">The capture state.</param>
        /// <exception cref="System.ArgumentNullException"></exception>
        public CaptureEventArgs(SdkSafeHandle safeHandle, int? inputNumber, InputState state)
        {
            if (safeHandle == null) throw new ArgumentNullException("safeHandle");

            Handle = safeHandle;
            InputNumber = inputNumber;
            State = state;
        }

        /// <summary>
        /// The managed, synchronized handle to the capture object.
        /// </summary>
        public SdkSafeHandle Handle { get; set; }

        /// <summary>
        /// The index of the capture object. Nullable where an error may be encountered so this would be null.
        /// </summary>
        public int? InputNumber { get; set; }

        /// <summary>
        /// The capture state.
        /// </summary>
        public InputState State { get; set; }
    }
}
