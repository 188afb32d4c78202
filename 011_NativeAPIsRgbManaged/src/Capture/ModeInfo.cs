using System;

using NativeAPIs.Shared.Rgb.Enums;
using NativeAPIs.Shared.Rgb.Structs;

using NativeAPIs.RgbManaged.Capture.Enums;
using NativeAPIs.RgbManaged.Capture.Native;

namespace NativeAPIs.RgbManaged.Capture
{
    /// <summary>
    /// A class for containing mode information retrieved from an InfoList object. It contains
    /// information related to the refresh rate, line rate, number of lines, interlaced flag,
    /// and signal type.
    /// </summary>
    public class ModeInfo
    {
        /// <summary>
        /// Default Constructor
        /// </summary>
        public ModeInfo()
        {
        }

        /// <summary>
        /// Converts the info signal structure into a managed one
        /// </summary>
        /// <param name="nativeInfo">the unmanaged signal info</param>
        public ModeInfo(RgbNativeModeInfo nativeInfo)
        {
            // populates the managed structure with the unmanaged structure
            if (nativeInfo.State != CaptureState.NoSignal)
            {
                RefreshRate = (int)nativeInfo.RefreshRate;
                LineRate = (int)nativeInfo.LineRate;
                TotalNumberOfLines = (int)nativeInfo.TotalNumberOfLines;
                Interlaced = nativeInfo.Interlaced;
            }
            SetSignalType(nativeInfo.State, nativeInfo.Dvi, nativeInfo.SignalType);
            SetVideoStandard(nativeInfo.VideoStandard);
            SetInputTypeFlags(nativeInfo.InputFlags);
        }

        public ModeInfo(RgbNativeModeChangedInfo nativeInfo)
        {
            // populates the managed structure with the unmanaged structure
            RefreshRate = (int) nativeInfo.RefreshRate;
            LineRate = (int) nativeInfo.LineRate;
            TotalNumberOfLines = (int) nativeInfo.TotalNumberOfLines;
            Interlaced = nativeInfo.Interlaced;
            SetSignalType(CaptureState.Normal, nativeInfo.Dvi, nativeInfo.SignalType);
        }

        /// <summary>
        /// The refresh rate of the signal (in kHz).
        /// </summary>
        public int? RefreshRate { get; set; }

        /// <summary>
        /// The line rate of the signal.
        /// </summary>
        public int? LineRate { get; set; }

        /// <summary>
        /// The total number of lines in the signal.
        /// </summary>
        public int? TotalNumberOfLines { get; set; }

        /// <summary>
        /// Indicates whether the signal is interlaced or not.
        /// </summary>
        public bool? Interlaced { get; set; }

        private void SetSignalType(CaptureState state, bool isDvi, int nativeSignalType)
        {
            switch (state)
            {
                case CaptureState.Normal:
                default:
                {
                    if (isDvi)
                    {
                        switch (nativeSignalType)
                        {
                            case 0:
                                SignalType = SignalType.Dvi;
                                break;
                            case 1:
                                SignalType = SignalType.Sdi;
                                break;
                            case 2:
                                SignalType = SignalType.DisplayPort;
                                break;
                        }
                    }
                    else
                    {
                        switch (nativeSignalType)
                        {
                            case 0:
                                SignalType = SignalType.Vga;
                                break;
                            case 1:
                                SignalType = SignalType.Sdi;
                                break;
                        }
                    }
                }
                    break;
                case CaptureState.NoSignal:
                    SignalType = SignalType.NoSignal;
                    break;
                case CaptureState.InvalidSignal:
                    SignalType = SignalType.InvalidSignal;
                    break;
            }
        }

        /// <summary>
        /// The type of the signal.
        /// </summary>
        public SignalType SignalType { get; set; }

        /// <summary>
        /// Indicates whether this signal input has a video standard detected.
        /// </summary>
        /// <remarks>Only currently applicable to SDI.</remarks>
        public bool IsVideoStandardAvailable
        {
            get { return SignalType == SignalType.Sdi; }
        }

        public VideoStandard VideoStandard { get; set; }

        public InputTypeFlags InputTypeFlags { get; set; }

        private void SetInputTypeFlags(uint inputTypeFlags)
        {
            try
            {
                switch (SignalType)
                {
                    case SignalType.Vga:
                        InputTypeFlags = new InputTypeFlags(ParseVgaFlags(inputTypeFlags));
                        break;
                    case SignalType.Sdi:
                        InputTypeFlags = new InputTypeFlags(ParseSdiFlags(inputTypeFlags));
                        break;
                    case SignalType.DisplayPort:
                        InputTypeFlags = new InputTypeFlags(ParseDisplayPortFlags(inputTypeFlags));
                        break;
                }
            }
            catch (InvalidOperationException e)
            {
                global::Diagnostics.Logging.NativeDiagnostics.Exception(e, "SetInputTypeFlags");
                InputTypeFlags = default(InputTypeFlags);
            }
        }

        /// <summary>
        /// Converts the InputTypeFlags into VgaInputFlags accordingly
        /// </summary>
        /// <param name="vgaFlag">Flag for VGA input type</param>
        /// <exception cref="System.InvalidOperationException">if input type flag does not exist</exception>
        private VgaInputFlags ParseVgaFlags(uint vgaFlag)
        {
            VgaInputFlags temp;
            if (Enum.TryParse(vgaFlag.ToString(), out temp)) return temp;
            throw new System.InvalidOperationException("vgaFlag");
        }

        /// <summary>
        /// Converts the StructCaptureInput signal info to a SdiInputFlags
        /// </summary>
        /// <param name="vgaFlag">Flag for SDI input type</param>
        /// <exception cref="System.InvalidOperationException">if input type flag does not exist</exception>
        private SdiInputFlags
            ParseSdiFlags(uint vgaFlag)
        {
            SdiInputFlags temp;
            if (Enum.TryParse(vgaFlag.ToString(), out temp)) return temp;
            throw new System.InvalidOperationException("vgaFlag");
        }

        /// <summary>
        /// Converts the StructCaptureInput signal info to a DisplayPortInputFlags
        /// </summary>
        /// <param name="displayPortFlags">DisplayPort flags</param>
        /// <exception cref="System.InvalidOperationException">if input type flag does not exist</exception>
        private DisplayPortInputFlags ParseDisplayPortFlags(uint displayPortFlags)
        {
            DisplayPortInputFlags temp;
            if (Enum.TryParse(displayPortFlags.ToString(), out temp)) return temp;
            throw new System.InvalidOperationException("displayPortFlags");
        }

        /// <summary>
        /// Sets the video standard property of the object as a Video Standard
        /// </summary>
        /// <param name="videoStandard">uint value of the video standard retrieved from the native wrapper</param>
        private void SetVideoStandard(uint videoStandard)
        {
            if (IsVideoStandardAvailable)
            {
                VideoStandard outcome;
                // parse returns the outcome after converting the signal type
                // if the convert fails, sets the type to unknown
                if (Enum.TryParse(videoStandard.ToString(), out outcome))
                {
                    VideoStandard = outcome;
                }
                else
                {
                    VideoStandard = VideoStandard.Unknown;
                }
            }
        }
    }
}
