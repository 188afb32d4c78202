using System;

namespace NativeAPIs.RgbManaged.Capture.Events
{
    /// <summary>
    /// Class to wrap the callback information for RGBSetModeChangeHandler/RGBSetModeChangeHandlerEx.
    /// Information passed to the callback includes a ModeInfo of the latest valid info.
    /// </summary>
    public class ModeChangeEventArgs : EventArgs
    {
        /// <summary>
        /// A constructor that takes in a ModeInfo object.
        /// </summary>
        /// <param name="info">A ModeInfo of the latest valid info.</param>
        public ModeChangeEventArgs(ModeInfo info)
        {
            Info = info;
        }

        /// <summary>
        /// A ModeInfo which is the information of the latest valid frame.
        /// </summary>
        public ModeInfo Info { get; set; }
    }
}
