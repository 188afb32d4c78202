using System;
using System.ComponentModel;
using System.Drawing;
using NativeAPIs.RgbManaged.Capture.Events;
using NativeAPIs.Shared;
using NativeAPIs.Shared.Rgb;
using NativeAPIs.Shared.Rgb.Enums;
using NativeAPIs.Shared.Rgb.Interfaces;

namespace NativeAPIs.RGBEasy.Interfaces
{
    public interface IRgbCapture : IWindowContentStream, INotifyPropertyChanged, IDisposable
    {
        event EventHandler<FrameCaptureEventArgs> OnFrameCapture;
        event EventHandler<ModeChangeEventArgs> OnModeChange;
        event EventHandler<RgbPropertyChangedEventArgs> OnPropertyChanged;
        event EventHandler<InvalidSignalEventArgs> OnInvalidSignal;
        event EventHandler<NoSignalEventArgs> OnNoSignal;
        event EventHandler<ErrorEventArgs> OnError;

        /// <summary>
        /// When true, when a frame is completed, any attached delegates
        /// to the FrameCaptureEventArgs callback are called.
        /// </summary>
        bool RaiseFrameCaptureCallback { get; set; }
        
        /// <summary>
        /// Gets or sets the RGB pixel format to be captured when the signal is progressive.
        /// </summary>
        RgbPixelFormat NonInterlacedPixelFormat { get; set; }

        /// <summary>
        /// Gets or sets the RGB pixel format to be captured when the signal is interlaced.
        /// </summary>
        RgbPixelFormat InterlacedPixelFormat { get; set; }
        
        /// <summary>
        /// Common capture properties
        /// </summary>
        IRgbCommonCaptureProperties CommonCaptureProperties { get; }

        /// <summary>
        /// Dvi capture properties
        /// </summary>
        IRgbDviCaptureProperties DviCaptureProperties { get; }

        /// <summary>
        /// DisplayPort capture properties
        /// </summary>
        IRgbDisplayPortCaptureProperties DisplayPortCaptureProperties { get; }

        /// <summary>
        /// Dual link DVI capture properties
        /// </summary>
        IRgbDualLinkDviCaptureProperties DualLinkDviCaptureProperties { get; }

        /// <summary>
        /// SDI capture properties
        /// </summary>
        IRgbSdiCaptureProperties SdiCaptureProperties { get; }

        /// <summary>
        /// Video capture properties
        /// </summary>
        IRgbVideoCaptureProperties VideoCaptureProperties { get; }

        /// <summary>
        /// Handle to the image source, this can be a hardware input or a recent capture. This can be used to reopen the
        /// input/capture.
        /// </summary>
        string SourceHandle { get; }
        
        /// <summary>
        /// Alias of the capture, this is the name that gets displayed in the capture list.
        /// </summary>
        string Alias { get; }

        /// <summary>
        /// Signal type of the capture, this can change if SuperScaler is enabled and the other hardware input is capable of a higher
        /// signal type.
        /// </summary>
        SignalType SignalType { get; }

        /// <summary>
        /// Gets or sets the window title, this is used to find the capture if conrolled manually.
        /// </summary>
        string WindowTitle { get; set; }

        /// <summary>
        /// Gets or sets the template cell name, this is used to link templates if used.
        /// </summary>
        string TemplateCellName { get; set; }

        /// <summary>
        /// Gets or sets the wall name, this is used to link templates if used.
        /// </summary>
        string WallName { get; set; }

        /// <summary>
        /// True if the capture has audio, false otherwise.
        /// </summary>
        bool IsAudioEnabled { get; }

        /// <summary>
        /// True if the current image has VideoOverscanRect set, this will not be set if the overscan can contain pink/orange or to high of a fluctuation.
        /// </summary>
        bool IsVideoOverscanCroppingAvailable { get; }

        /// <summary>
        /// True if the capture has cropping enabled, false otherwise.
        /// </summary>
        bool IsCroppingEnabled { get; }

        /// <summary>
        /// Set the current pixel gamut.
        /// </summary>
        /// <param name="pixelGamut">The new pixel gamut.</param>
        void SetPixelGamut(NativeAPIs.Shared.Rgb.Enums.RgbPixelGamut pixelGamut);

        /// <summary>
        /// Get the active pixel gamut
        /// </summary>
        /// <returns></returns>
        NativeAPIs.Shared.Rgb.Enums.RgbPixelGamut GetPixelGamut();

        /// <summary>
        /// Set the current pixel range.
        /// </summary>
        /// <param name="pixelRange">The new pixel range.</param>
        void SetPixelRange(NativeAPIs.Shared.Rgb.Enums.RgbPixelRange pixelRange);

        /// <summary>
        /// Get the active pixel range.
        /// </summary>
        /// <returns></returns>
        NativeAPIs.Shared.Rgb.Enums.RgbPixelRange GetPixelRange();

        /// <summary>
        /// Gets the signals refresh rate.
        /// </summary>
        /// <returns></returns>
        int GetRefreshRate();

        /// <summary>
        /// Gets the signals frame rate.
        /// </summary>
        /// <returns></returns>
        int GetFrameRate();

        /// <summary>
        /// Get the current deinterlacing method.
        /// </summary>
        /// <returns></returns>
        NativeAPIs.Shared.Rgb.Enums.Interlacing GetDeinterlace();

        /// <summary>
        /// Set the current deinterlacing method.
        /// </summary>
        /// <param name="interlacing">The new deinterlacing method.</param>
        void SetDeinterlace(NativeAPIs.Shared.Rgb.Enums.Interlacing interlacing);

        /// <summary>
        /// Returns true if the signal is interlaced signal.
        /// </summary>
        /// <returns></returns>
        bool IsInterlaced();

        /// <summary>
        /// All the properties about a captured frame properties
        /// </summary>
        /// <returns></returns>
        RgbPropertiesMetaData GetPropertiesMetaData();

        /// <summary>
        /// Starts audio output on this capture.
        /// </summary>
        void PlayAudio(string alias);

        /// <summary>
        /// Updates the audio alias.
        /// </summary>
        void UpdateAudioName(string alias);

        /// <summary>
        /// Stops audio output on this capture.
        /// </summary>
        void StopAudio();

        /// <summary>
        /// Get the rotation/transform for the image source.
        /// </summary>
        /// <returns></returns>
        NativeAPIs.Shared.Rgb.Enums.RotationAngle GetRotation();

        /// <summary>
        /// Set the rotation/transform for the image source
        /// </summary>
        /// <param name="angle">The new rotation angle.</param>
        void SetRotation(NativeAPIs.Shared.Rgb.Enums.RotationAngle angle);

        /// <summary>
        /// Gets the minimum cropping rectangle according to control box, this will only be not empty if we have digitial cropping enabled.
        /// </summary>
        /// <returns></returns>
        Rectangle GetMinimumCropping();

        /// <summary>
        /// The current image has master cropping and this is the VideoOverscanRect.
        /// This is the VideoOverscanRect according to control box but could be different if is fluctuating, see
        /// IsVideoOverscanCroppingAvailable.
        /// </summary>
        /// <returns></returns>
        Rectangle GetVideoOverscanCropping();

        /// <summary>
        /// This is the full active screen(1920x1080) if we can see a DEPixelAspectRatio then this will be
        /// the DEPixelAspectRatio with the full active screen height i.e. 1440x1080 for 4:3
        /// </summary>
        /// <returns></returns>
        Rectangle GetDefaultCropping();

        /// <summary>
        /// Gets the current cropping rectangle, this cropping can be modified by ControlBox or by RGB SDK.
        /// </summary>
        /// <returns></returns>
        Rectangle GetCropping();

        /// <summary>
        /// Sets the current cropping.
        /// <param name="rectangle">The new cropping.</param>
        /// </summary>
        void SetCropping(Rectangle rectangle);

        /// <summary>
        /// Gets the current pixel format.
        /// </summary>
        /// <returns></returns>
        RgbPixelFormat GetPixelFormat();

        /// <summary>
        /// Sets the new pixel format for the capture.
        /// </summary>
        /// <param name="pixelFormat">The new pixel format.</param>
        void SetPixelFormat(NativeAPIs.Shared.Rgb.Enums.RgbPixelFormat pixelFormat);

        /// <summary>
        /// This updates the signal type of the capture, this is updated every 10 seconds automatically or when HDMI FLAP is used, so this does not need to be called.
        /// </summary>
        void UpdateSignalType();
    }
}
