using System;
using System.ComponentModel;
using System.Drawing;
using NativeAPIs.Shared.Rgb;
using NativeAPIs.Shared.Rgb.Enums;

namespace NativeAPIs.RGBEasy.Interfaces
{
    public interface IRgbInput : INotifyPropertyChanged
    {
        /// <summary>
        /// Gets or sets the Name of the input.
        /// </summary>
        string Name { get; set; }

        /// <summary>
        /// Gets the input number on the device.
        /// </summary>
        int InputNumber { get; }

        /// <summary>
        /// Gets the signal found on the hardware connector.
        /// </summary>
        InputSignal Signal { get; }

        /// <summary>
        /// Gets if the input is active, active means that the RM is being sent to the input/connector.
        /// </summary>
        bool IsActive { get; }

        /// <summary>
        /// Gets or sets the callback invoked when the active state of the input changes.
        /// </summary>
        Action<bool, int> IsActiveChanged { get; set; }

        /// <summary>
        /// Gets if this input is capable of VGA.
        /// </summary>
        bool IsVgaCapable { get; }

        /// <summary>
        /// Gets if this input is capable of DVI.
        /// </summary>
        bool IsDviCapable { get; }

        /// <summary>
        /// Gets if this input is capable of Dual link DVI.
        /// </summary>
        bool IsDualLinkDviCapable { get; }

        /// <summary>
        /// Gets if this input is capable of Component.
        /// </summary>
        bool IsComponentCapable { get; }

        /// <summary>
        /// Gets if this input is capable of Composite.
        /// </summary>
        bool IsCompositeCapable { get; }

        /// <summary>
        /// Gets if this input is capable of SVideo.
        /// </summary>
        bool IsSVideoCapable { get; }

        /// <summary>
        /// Gets if this input is capable of SDI.
        /// </summary>
        bool IsSdiCapable { get; }

        /// <summary>
        /// Gets if this input is capable of DisplayPort.
        /// </summary>
        bool IsDisplayPortCapable { get; }

        bool IsEqualisationSupported { get; }

        bool IsLinkRateSupported { get; }

        /// <summary>
        /// Gets the HDMI status, this is not part of the SDK and is kept to keep compatibility.
        /// </summary>
        bool IsHdmiSupported { get; set; }

        /// <summary>
        /// Gets the HDMI protection status, this is not part of the SDK and is kept to keep compatibility.
        /// </summary>
        bool IsHdmiProtected { get; set; }

        /// <summary>
        /// Gets the type of rm device.
        /// </summary>
        RgbDeviceType DeviceType { get; }

        /// <summary>
        /// Gets the input status.
        /// </summary>
        RgbInputStatus Status { get; }

        /// <summary>
        /// Gets if the input is ganged - this does not need the ganged mode to be enabled to return if this input
        /// is ganged or not.
        /// </summary>
        bool IsGanged { get; }

        /// <summary>
        /// Gets the connection type this input is ganged with - if this input is not ganged this will return
        /// RgbGangType.NotGanged.
        /// </summary>
        RgbGangType GangType { get; set; }

        /// <summary>
        /// Gets if the input is available to be ganged.
        /// </summary>
        bool IsGangingSupported { get; set; }

        /// <summary>
        /// Gets if the input is Interlaced
        /// </summary>
        bool IsInterlaced { get; }

        /// <summary>
        /// Opens a capture on this input if a signal is present see (Signal) above.
        /// </summary>
        /// <returns>Null if input is not found otherwise rgb capture object.</returns>
        IRgbCapture OpenCapture();

        /// <summary>
        /// Grab a snapshot image off the input that can be saved as an image file. This is lower quality than a real capture.
        /// </summary>
        /// <returns>Bitmap object capture from input, null if no input found or signal invalid.</returns>
        Bitmap GetBitmapSnapshot();

        /// <summary>
        /// This will update the signal info etc. it will not rescan the devices/inputs.
        /// </summary>
        void UpdateSignalInfo();
    }
}
