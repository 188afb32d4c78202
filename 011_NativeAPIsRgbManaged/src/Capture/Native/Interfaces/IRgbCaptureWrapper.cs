using NativeAPIs.Shared.Rgb;
using NativeAPIs.Shared.Rgb.Enums;
using NativeAPIs.Shared.Rgb.Structs;
using NativeAPIs.RgbManaged.Capture.Native;
using System;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;

namespace NativeAPIs.RgbManaged.Capture.Native.Interfaces
{
    public interface IRgbCaptureWrapper
    {
        #region Load and Free library
        /// <summary>
        /// rgbLoad() loads and initialises the RGB 148x PCI API and the library RGBcap4.dll. You need not know the name
        /// of the capture card in the system.
        /// </summary>
        RgbErrorCode Load(out IntPtr rgbDllHandle);

        /// <summary>
        /// rgbLoadEx() loads and initialises the RGB 148x PCI API and the library RGBcap4.dll.
        /// You specify the capture card the library works with.
        /// </summary>
        RgbErrorCode LoadEx(out IntPtr rgbDllHandle, CaptureCard captureCard);

        /// <summary>
        /// is called when you close your application and want to free the
        /// RGBcap4.dll handle returned by rgbLoad() or rgbLoadEx()
        /// </summary>
        RgbErrorCode Free(IntPtr rgbDllHandle);
        #endregion

        #region Input/Output Control
        /// <summary>
        /// gets the capture card installed in the system
        /// </summary>
        RgbErrorCode GetCaptureCard(out CaptureCard captureCard);

        /// <summary>
        /// show number of inputs of the RGB140+ capture card. Normally this number is 1.
        /// </summary>
        RgbErrorCode GetNumberOfInputs(out UInt32 numberOfInputs);

        /// <summary>
        /// returns information about the input specified with Input
        /// </summary>
        RgbErrorCode GetInputInfo(UInt32 input, [In, Out] ref RgbInputInfo inputInfo);

        /// <summary>
        /// activates an RGB 140+ PCI video capture card for use in other functions.
        /// </summary>
        RgbErrorCode OpenInput(UInt32 input, out IntPtr rgbHandle);

        /// <summary>
        /// closes the card opened with rgbOpenInput().
        /// </summary>
        RgbErrorCode CloseInput(IntPtr rgbHandle);
        RgbErrorCode CloseInputs(IntPtr rgbHandleArray, UInt32 inputs);

        /// <summary>
        /// procedure starts video input detection for the card specified with RgbHandle.
        /// </summary>
        RgbErrorCode DetectInput(IntPtr rgbHandle);


        /// <summary>
        /// There is only one input on the RGB4 capture card.
        /// </summary>
        RgbErrorCode SetInput(IntPtr rgbHandle, UInt32 input);

        /// <summary>
        /// procedure returns the input the RGB capture card is connected to.
        /// </summary>
        RgbErrorCode GetInput(IntPtr rgbHandle, out UInt32 input);

        /// <summary>
        /// the procedure assigns a display output window to the RGB 140+ capture card
        /// </summary>
        RgbErrorCode SetWindow(IntPtr rgbHandle, IntPtr windowHandle);


        /// <summary>
        /// handle back to save RGBcap4.dll's window handle. This value was set by rgbSetWindow()
        /// </summary>
        RgbErrorCode GetWindow(IntPtr rgbHandle, out IntPtr windowHandle);

        /// <summary>
        /// is only useful under Windows NT. It brings the video capture images to the foreground from overlaying Windows.
        /// </summary>
        RgbErrorCode ResetCapture(IntPtr rgbHandle);
        #endregion

        #region PROPERTIES
        RgbErrorCode GetHorPositionMinimum(IntPtr rgbHandle, out int value);
        RgbErrorCode GetHorPositionMaximum(IntPtr rgbHandle, out int value);
        RgbErrorCode GetHorPositionDefault(IntPtr rgbHandle, out int value);
        /// <summary>
        /// horizontal position of the capture section.
        /// </summary>
        RgbErrorCode GetHorPosition(IntPtr rgbHandle, out int value);
        RgbErrorCode SetHorPosition(IntPtr rgbHandle, int value);

        RgbErrorCode GetHorScaleMinimum(IntPtr rgbHandle, out uint value);
        RgbErrorCode GetHorScaleMaximum(IntPtr rgbHandle, out uint value);
        RgbErrorCode GetHorScaleDefault(IntPtr rgbHandle, out uint value);
        /// <summary>
        /// horizontal scaling 
        /// </summary> 
        RgbErrorCode GetHorScale(IntPtr rgbHandle, out uint value);
        RgbErrorCode SetHorScale(IntPtr rgbHandle, uint value);

        RgbErrorCode GetCaptureWidthMinimum(IntPtr rgbHandle, out uint value);
        RgbErrorCode GetCaptureWidthMaximum(IntPtr rgbHandle, out uint value);
        RgbErrorCode GetCaptureWidthDefault(IntPtr rgbHandle, out uint value);
        /// <summary>
        ///  horizontal size of the capture section.
        /// </summary>
        RgbErrorCode GetCaptureWidth(IntPtr rgbHandle, out uint value);
        RgbErrorCode TestCaptureWidth(IntPtr rgbHandle, uint value);
        RgbErrorCode SetCaptureWidth(IntPtr rgbHandle, uint value);

        RgbErrorCode GetVerPositionMinimum(IntPtr rgbHandle, out int value);
        RgbErrorCode GetVerPositionMaximum(IntPtr rgbHandle, out int value);
        RgbErrorCode GetVerPositionDefault(IntPtr rgbHandle, out int value);
        /// <summary>
        /// vertical position of the capture section
        /// </summary>
        RgbErrorCode GetVerPosition(IntPtr rgbHandle, out int value);
        RgbErrorCode SetVerPosition(IntPtr rgbHandle, int value);

        RgbErrorCode GetCaptureHeightMinimum(IntPtr rgbHandle, out uint value);
        RgbErrorCode GetCaptureHeightMaximum(IntPtr rgbHandle, out uint value);
        RgbErrorCode GetCaptureHeightDefault(IntPtr rgbHandle, out uint value);
        /// <summary>
        /// vertical size of the capture section.
        /// </summary>
        RgbErrorCode GetCaptureHeight(IntPtr rgbHandle, out uint value);
        RgbErrorCode SetCaptureHeight(IntPtr rgbHandle, uint value);

        RgbErrorCode GetBrightnessMinimum(IntPtr rgbHandle, out int value);
        RgbErrorCode GetBrightnessMaximum(IntPtr rgbHandle, out int value);
        RgbErrorCode GetBrightnessDefault(IntPtr rgbHandle, out int value);
        /// <summary>
        ///  brightness of the capture image.
        /// </summary>
        RgbErrorCode GetBrightness(IntPtr rgbHandle, out int value);
        RgbErrorCode SetBrightness(IntPtr rgbHandle, int value);

        RgbErrorCode GetContrastMinimum(IntPtr rgbHandle, out int value);
        RgbErrorCode GetContrastMaximum(IntPtr rgbHandle, out int value);
        RgbErrorCode GetContrastDefault(IntPtr rgbHandle, out int value);
        /// <summary>
        /// contrast of the capture image.
        /// </summary>
        RgbErrorCode GetContrast(IntPtr rgbHandle, out int value);
        RgbErrorCode SetContrast(IntPtr rgbHandle, int value);

        RgbErrorCode GetBlackLevelMinimum(IntPtr rgbHandle, out int value);
        RgbErrorCode GetBlackLevelMaximum(IntPtr rgbHandle, out int value);
        RgbErrorCode GetBlackLevelDefault(IntPtr rgbHandle, out int value);
        /// <summary>
        /// black level of the capture image.
        /// </summary>
        RgbErrorCode GetBlackLevel(IntPtr rgbHandle, out int value);
        RgbErrorCode SetBlackLevel(IntPtr rgbHandle, int value);

        RgbErrorCode GetPhaseMinimum(IntPtr rgbHandle, out int value);
        RgbErrorCode GetPhaseMaximum(IntPtr rgbHandle, out int value);
        RgbErrorCode GetPhaseDefault(IntPtr rgbHandle, out int value);
        /// <summary>
        /// refines the capture image.
        /// </summary>
        RgbErrorCode GetPhase(IntPtr rgbHandle, out int value);
        RgbErrorCode SetPhase(IntPtr rgbHandle, int value);

        RgbErrorCode GetFrameDroppingMinimum(IntPtr rgbHandle, out uint value);
        RgbErrorCode GetFrameDroppingMaximum(IntPtr rgbHandle, out uint value);
        RgbErrorCode GetFrameDroppingDefault(IntPtr rgbHandle, out uint value);
        /// <summary>
        /// controls frame dropping. 
        /// </summary>
        RgbErrorCode GetFrameDropping(IntPtr rgbHandle, out uint value);
        RgbErrorCode SetFrameDropping(IntPtr rgbHandle, uint value);

        /// <summary>
        /// displays the frame rate.
        /// </summary>
        RgbErrorCode GetFrameRate(IntPtr rgbHandle, out uint value);

        /// <summary>
        /// whether the cropping is enabled or disabled for this capture
        /// </summary>
        RgbErrorCode IsCroppingEnabled(IntPtr rgbHandle, out uint enabled);

        /// <summary>
        /// enables or disables cropping for the RGB148x PCI card
        /// </summary>
        RgbErrorCode EnableCropping(IntPtr rgbHandle, int enable);
        RgbErrorCode GetCroppingMinimum(IntPtr rgbHandle, out int top, out int left, out int width, out int height);
        RgbErrorCode GetCroppingMaximum(IntPtr rgbHandle, out int top, out int left, out int width, out int height);
        RgbErrorCode GetCroppingDefault(IntPtr rgbHandle, out int top, out int left, out int width, out int height);
        RgbErrorCode GetCropping(IntPtr rgbHandle, out int top, out int left, out int width, out int height);
        RgbErrorCode TestCropping(IntPtr rgbHandle, int top, int left, int width, int height);
        RgbErrorCode GetCroppingOverscan(IntPtr rgbHandle, out int top, out int left, out int width, out int height);
        RgbErrorCode SetCropping(IntPtr rgbHandle, int top, int left, int width, int height);
        #endregion

        /// <summary>
        /// stops and starts the capture without destroying the window handle assigned via rgbSetWindow() 
        /// or clearing structures created with rgbSetModeChange or rgbOpenInput.
        /// Use this function to allow for use on a multi display system by disabling the capture overlay, rearranging
        /// windows, exchanging monitors or change the layout.
        /// </summary>
        RgbErrorCode PauseCapture(IntPtr rgbHandle);
        RgbErrorCode ResumeCapture(IntPtr rgbHandle);

        /// <summary>
        /// Gets whether the capture is started or stopped
        /// </summary>
        RgbErrorCode GetCaptureState(IntPtr rgbHandle, out CaptureState captureState);

        #region MessageDelay
        /// <summary>
        /// Sets the delay until a message disappears
        /// </summary>
        /// <param name="showMessages">Value used to indicate whether to show "no signal" and "invalid 
        ///signal" window contents. TRUE shows the contents, FALSE hides the contents.</param>
        /// <param name="delay">Value used to set the delay between the no signal and invalid signal windows are displayed and auto capture is restarted. 
        /// Default delay is one second. Delay is in milliseconds.</param>
        RgbErrorCode GetMessageDelay(IntPtr rgbHandle, out int showMessages, out uint delay);
        RgbErrorCode SetMessageDelay(IntPtr rgbHandle, int showMessages, uint delay); 
        #endregion

        RgbErrorCode GetPixelFormat(IntPtr rgbHandle, out RgbPixelFormat value);
        RgbErrorCode SetPixelFormat(IntPtr rgbHandle, RgbPixelFormat value);
        RgbErrorCode GetPixelGamut(IntPtr rgbHandle, out RgbPixelGamut value);
        RgbErrorCode SetPixelGamut(IntPtr rgbHandle, RgbPixelGamut value);
        RgbErrorCode GetPixelRange(IntPtr rgbHandle, out RgbPixelRange value);
        RgbErrorCode SetPixelRange(IntPtr rgbHandle, RgbPixelRange value);

        RgbErrorCode SetMediaSampleCapturedFn(IntPtr rgbHandle, CaptureDelegates.RgbMediaSampleCaptureCallBackEx frameCapturedFn, IntPtr userData);

        #region MODE INFO
        RgbErrorCode GetModeInfoByInput(UInt32 input, ref RgbNativeModeInfo nativeModeInfo);
        RgbErrorCode ChainOutputBufferEx(IntPtr rgbHandle, IntPtr bitInfo, IntPtr bitmapBits, BufferType bufferType);
        RgbErrorCode ChainMediaSample(IntPtr rgbHandle, IntPtr mediaSample);
        #endregion

        #region GPU
        RgbErrorCode DirectGpuInit(IntPtr rgbHandle, ref GpuTransferDescriptor gpuDescriptor);
        RgbErrorCode DirectGpuClose(IntPtr rgbHandle);
        RgbErrorCode DirectGpuNvidiaOperation(IntPtr rgbHandle, UInt32 index, NvidiaOperation operation);
        #endregion

        #region OSD
        RgbErrorCode CreateOsd(out IntPtr osdHandle);
        RgbErrorCode DeleteOsd(IntPtr osdHandle);

        RgbErrorCode AttachOsd(IntPtr rgbHandle, IntPtr osdHandle);
        RgbErrorCode DetachOsd(IntPtr rgbHandle, IntPtr osdHandle);

        RgbErrorCode GetFirstOsd(IntPtr rgbHandle, ref IntPtr osdHandle);
        RgbErrorCode GetNextOsd(IntPtr rgbHandle, IntPtr osdHandle, ref IntPtr nextOsdHandle);

        RgbErrorCode SetOsdType(IntPtr rgbHandle, OsdType type);
        RgbErrorCode SetOsdScaling(IntPtr rgbHandle, bool isFixedSize);
        RgbErrorCode GetOsdScaling(IntPtr rgbHandle, out bool isFixedSize);

        RgbErrorCode SetOsdBackground(IntPtr rgbHandle, UInt32 backgroundColour, bool isTransparent);
        RgbErrorCode GetOsdBackground(IntPtr rgbHandle, out UInt32 backgroundColour, out bool isTransparent);

        RgbErrorCode SetOsdText(IntPtr rgbHandle, string osdText);
        RgbErrorCode GetOsdTextLength(IntPtr rgbHandle, ref UInt32 textLengthInCharacters);
        RgbErrorCode GetOsdTextW(IntPtr rgbHandle, StringBuilder osdText, ref UInt32 textLengthInCharacters);

        RgbErrorCode SetOsdWrapping(IntPtr rgbHandle, bool isTextWrappingEnabled);
        RgbErrorCode GetOsdWrapping(IntPtr rgbHandle, out bool isTextWrappingEnabled);

        /// <summary>
        /// Sets our font vis the input LOGFONT and correctly set Foreground colour
        /// </summary>
        RgbErrorCode SetOsdFont(IntPtr rgbHandle, ref LogFont logFont, UInt32 foreGroundColour);
        /// <summary>
        /// Gets Char return values are represented by the first byte of each Character
        /// </summary>
        RgbErrorCode GetOsdFont(IntPtr rgbHandle, ref LogFont logFont, out UInt32 foreGroundColour);

        RgbErrorCode SetOsdMargins(IntPtr rgbHandle, long top, long left, long bottom, long right);
        RgbErrorCode GetOsdMargins(IntPtr rgbHandle, out long top, out long left, out long bottom, out long right);

        RgbErrorCode SetOsdAlignment(IntPtr rgbHandle, UInt64 horizontal, UInt64 vertical);
        RgbErrorCode GetOsdAlignment(IntPtr rgbHandle, out UInt64 horizontal, out UInt64 vertical);

        RgbErrorCode SetOsdOwnerDrawnFn(IntPtr rgbHandle, CaptureDelegates.RgbOwnerDrawnOsdCallBack ownerDrawnCallbackFn, IntPtr userData);

        RgbErrorCode SetOsdArea(IntPtr osdHandle, long top, long left, long width, long height);
        RgbErrorCode GetOsdArea(IntPtr osdHandle, out long top, out long left, out long width, out long height);
        RgbErrorCode SetOsdBitmapFilenameW(IntPtr osdHandle, string filename);
        RgbErrorCode IsOsdAccelerated(IntPtr osdHandle, ref UInt64 isAccelerationSupported);
        #endregion

        #region support HDCP
        RgbErrorCode IsHdMmISupportedForInput(UInt32 input, out int isSupported);
        #endregion

        #region DIRECT DMA

        RgbErrorCode SaveCurrentFrameW(IntPtr rgbHandle, string fileName);
        RgbErrorCode IsDirectDMASupported(out int isSupported);
        RgbErrorCode GetDMADirect(IntPtr rgbHandle, out int dmaDirect);
        RgbErrorCode SetDMADirect(IntPtr rgbHandle, int dmaDirect);
        RgbErrorCode GetDownScaling(IntPtr rgbHandle, out int fastScaling);
        RgbErrorCode SetDownScaling(IntPtr rgbHandle, int fastScaling);

        RgbErrorCode SetFrameCapturedFn(IntPtr rgbHandle, CaptureDelegates.RgbFrameCaptureCallBack frameCapturedFn, IntPtr userData);
        RgbErrorCode SetFrameCapturedFnEx(IntPtr rgbHandle, CaptureDelegates.RgbFrameCaptureCallBackEx frameCapturedFn, IntPtr userData);

        RgbErrorCode DrawFrame(IntPtr rgbHandle);
        RgbErrorCode SaveBitmapW(IntPtr rgbHandle, IntPtr bitmnfo, IntPtr bitmapBits, string filename);

        #endregion

        #region CALLBACK
        RgbErrorCode SetModeChangedFn(IntPtr rgbHandle, CaptureDelegates.RgbModeChangeCallBack modeChangedFn, IntPtr userData);
        RgbErrorCode SetNoSignalFn(IntPtr rgbHandle, CaptureDelegates.RgbNoSignalCallBack noSignalFn, IntPtr userData);
        /// <summary>
        /// Triggers the function set against the SetNoSignalFn
        /// </summary>
        RgbErrorCode NoSignal(IntPtr rgbHandle);
        RgbErrorCode SetDrawNoSignalFn(IntPtr rgbHandle, CaptureDelegates.RgbDrawNoSignalCallBack drawFn, IntPtr userData);
        RgbErrorCode SetInvalidSignalFn(IntPtr rgbHandle, CaptureDelegates.RgbInvalidSignalCallBack invalidSignalFn, IntPtr userData);
        RgbErrorCode InvalidSignal(IntPtr rgbHandle, uint horClock, uint verClock);
        RgbErrorCode SetDrawInvalidSignalFn(IntPtr rgbHandle, CaptureDelegates.RgbDrawInvalidSignalCallBack drawFn, IntPtr userData);
        RgbErrorCode SetErrorFn(IntPtr rgbHandle, CaptureDelegates.RgbErrorCallback errorFn, IntPtr userData);
        RgbErrorCode SetValueChangedFn(IntPtr rgbHandle, CaptureDelegates.RgbValueChangedCallBack valueChangedFn, IntPtr userData);
        #endregion

        #region CAPTURESTART/STOP
        RgbErrorCode StartCapture(IntPtr rgbHandle);
        /// <summary>
        /// stops the capture overlay window and discards the window handle that RGBcap4.dll uses for overlay.
        /// You may reuse your window with rgbSetWindow() after stopping the capture.
        /// </summary>
        RgbErrorCode StopCapture(IntPtr rgbHandle);
        #endregion

        #region PROPERTIES
        RgbErrorCode GetColourBalanceMinimum(IntPtr rgbHandle, out int brightnessRed, out int brightnessGreen, out int brightnessBlue,
          out int contrastRed, out int contrastGreen, out int contrastBlue);
        RgbErrorCode GetColourBalanceMaximum(IntPtr rgbHandle, out int brightnessRed, out int brightnessGreen, out int brightnessBlue,
          out int contrastRed, out int contrastGreen, out int contrastBlue);
        RgbErrorCode GetColourBalanceDefault(IntPtr rgbHandle, out int brightnessRed, out int brightnessGreen, out int brightnessBlue,
          out int contrastRed, out int contrastGreen, out int contrastBlue);
        RgbErrorCode GetColourBalance(IntPtr rgbHandle, out int brightnessRed, out int brightnessGreen, out int brightnessBlue,
          out int contrastRed, out int contrastGreen, out int contrastBlue);
        RgbErrorCode SetColourBalance(IntPtr rgbHandle, int brightnessRed, int brightnessGreen, int brightnessBlue,
          int contrastRed, int contrastGreen, int contrastBlue);
        #endregion

        #region PROPERTIES/MODE_INFO
        RgbErrorCode GetModeInfo(IntPtr rgbHandle, ref RgbNativeModeInfo nativeModeInfo);
        RgbErrorCode SetOutputSize(IntPtr rgbHandle, uint width, uint height);
        RgbErrorCode GetOutputSize(IntPtr rgbHandle, out uint width, out uint height);
        RgbErrorCode UseOutputBuffers(IntPtr rgbHandle, int enable);
        RgbErrorCode ChainOutputBuffer(IntPtr rgbHandle, IntPtr bitInfo, IntPtr bitmapBits);
        #endregion

        #region PROPERTIES
        RgbErrorCode SetDeinterlace(IntPtr rgbHandle, Interlacing value);
        RgbErrorCode GetDeinterlace(IntPtr rgbHandle, out Interlacing value);

        /// <summary>
        /// whether YUV pixelformat is supported on your RGB 4x PCI capture card or RGB MediaCast device
        /// </summary>
        RgbErrorCode IsYUVSupported(out int supported);
        RgbErrorCode IsDeinterlaceSupported(out int supported);

        RgbErrorCode GetVideoStandard(IntPtr rgbHandle, out NativeAPIs.Shared.Rgb.VideoStandard value);
        RgbErrorCode TestVideoStandard(IntPtr rgbHandle, NativeAPIs.Shared.Rgb.VideoStandard value);
        /// <summary>
        /// Sets the App computer VideoStandard
        /// </summary>
        RgbErrorCode SetVideoStandard(IntPtr rgbHandle, NativeAPIs.Shared.Rgb.VideoStandard value);

        RgbErrorCode GetSaturationMinimum(IntPtr rgbHandle, out int value);
        RgbErrorCode GetSaturationMaximum(IntPtr rgbHandle, out int value);
        RgbErrorCode GetSaturationDefault(IntPtr rgbHandle, out int value);
        RgbErrorCode GetSaturation(IntPtr rgbHandle, out int value);
        RgbErrorCode SetSaturation(IntPtr rgbHandle, int value);

        RgbErrorCode GetHueMinimum(IntPtr rgbHandle, out int value);
        RgbErrorCode GetHueMaximum(IntPtr rgbHandle, out int value);
        RgbErrorCode GetHueDefault(IntPtr rgbHandle, out int value);
        RgbErrorCode GetHue(IntPtr rgbHandle, out int value);
        RgbErrorCode SetHue(IntPtr rgbHandle, int value); 
        #endregion

        #region PROPERTIES

        RgbErrorCode GetInputSignalType(int input, out SignalType signalType,
          out uint captureWidth, out uint captureHeight, out uint refreshRate);
        RgbErrorCode InputIsVGASupported(UInt32 input, out int value);
        RgbErrorCode InputIsDVISupported(UInt32 input, out int value);
        RgbErrorCode InputIsComponentSupported(UInt32 input, out int value);
        RgbErrorCode InputIsCompositeSupported(UInt32 input, out int value);
        RgbErrorCode InputIsSVideoSupported(UInt32 input, out int value);
        RgbErrorCode InputIsSDISupported(UInt32 input, out int isSupported);
        RgbErrorCode InputIsDualLinkDVISupported(UInt32 input, out int isSupported);
        RgbErrorCode InputIsDisplayPortSupported(UInt32 input, out int isSupported);
        RgbErrorCode InputGetMaximumPixelClock(UInt32 input, out UInt32 maximumPixelClock);



        RgbErrorCode SetNoSignalTextW(string text);
        RgbErrorCode SetInvalidSignalTextW(string text); 


        /// <summary>
        /// Sets the RGB 148x PCI capture card window background colour when the capture input is not detected. 
        /// </summary>
        RgbErrorCode SetNoSignalBackground(UInt32 cBackground);

        RgbErrorCode GetRotation(IntPtr rgbHandle, out RotationAngle rotationAngle);
        RgbErrorCode SetRotation(IntPtr rgbHandle, RotationAngle rotationAngle);
        RgbErrorCode IsRotationSupported(IntPtr rgbHandle, out int value);


        RgbErrorCode SetInvalidSignalBackground(UInt32 cBackground);

        #endregion

        RgbErrorCode AddModeToModeStore(IntPtr rgbHandle, [MarshalAs(UnmanagedType.Bool)] bool isPrivate);
        RgbErrorCode DeleteModeFromModeStore(IntPtr rgbHandle, [MarshalAs(UnmanagedType.Bool)] bool isPrivate);

        #region LINKRATE
        RgbErrorCode SetLinkRate(IntPtr rgbHandle, LinkRate value);
        RgbErrorCode GetLinkRate(IntPtr rgbHandle, ref LinkRate value);
        RgbErrorCode InputIsLinkRateSupported(UInt32 input, out int supported); 
        #endregion

        #region EDID

        /// <summary>
        ///  is the hardware EDID store supported on your card.
        /// </summary>
        RgbErrorCode IsEDIDSupported(ref int isSupported);

        /// <summary>
        /// gets the hardware EDID data for this connection. This is the EDID that is used at 
        /// boot time to determine the preferred resolution and refresh rates for this connection.
        /// </summary>
        RgbErrorCode GetEDID(UInt32 input, IntPtr edid, ref UInt32 pnChars);

        /// <summary>
        /// programs a custom EDID for this connection. If this custom EDID is enabled, it
        /// will override the default monitor EDID during boot time by your operating system.
        /// </summary>
        RgbErrorCode SetEDID(UInt32 input, IntPtr edid, UInt32 nChars);


        /// <summary>
        /// discovers whether a custom EDID has been programmed for this connection
        /// using the rgbSetInputEDID function.
        /// </summary>
        RgbErrorCode IsEDIDEnabled(UInt32 input, ref UInt32 pbEnabled);

        /// <summary>
        /// clears any custom EDID programmed for this connection. 
        /// </summary>
        RgbErrorCode ResetEDID(UInt32 input);
        #endregion

        RgbErrorCode SetSignalDetectionMethod(UInt32 input, SignalDetect method);
        RgbErrorCode GetSignalDetectionMethod(UInt32 input, ref SignalDetect method);
        RgbErrorCode IsSignalDetectionMethodSupported(UInt32 input, ref int isSupported);

        #region COLOUR
        /// <summary>
        /// sets the colour space of the captured image to RGB or YUV.
        /// </summary>
        RgbErrorCode SetColourDomain(IntPtr rgbHandle, ColourSpace value);
        RgbErrorCode GetColourDomain(IntPtr rgbHandle, ref ColourSpace value);
        RgbErrorCode GetColourDomainDefault(IntPtr rgbHandle, ref ColourSpace value);
        RgbErrorCode GetColourDomainDetect(IntPtr rgbHandle, out ColourSpace value); 
        #endregion

        #region SUPPORTED MEDIA INPUTS

        /// <summary>
        /// is whether the input is supported.
        /// </summary>
        RgbErrorCode InputIsMediaSampleTypeSupported(UInt32 input, SolletroMediaSampleType majorType, SolletroMediaSampleSubtype subType, out int isSupported); 
        #endregion

        #region PROPERTIES
        /// <summary>
        /// Displays the frame capture rate of the analog video input
        /// </summary>
        RgbErrorCode GetCaptureRate(IntPtr rgbHandle, out UInt32 rate);

        #region PROPERTIES/EQULISED
        RgbErrorCode GetEqualisationMinimum(IntPtr rgbHandle, out uint value);
        RgbErrorCode GetEqualisationMaximum(IntPtr rgbHandle, out uint value);
        RgbErrorCode GetEqualisationDefault(IntPtr rgbHandle, out uint value);

        /// <summary>
        /// procedure gets the level of equalization of analog video inputs. Not used with DVI inputs.
        /// </summary>
        RgbErrorCode GetEqualisation(IntPtr rgbHandle, out uint value);
        RgbErrorCode SetEqualisation(IntPtr rgbHandle, uint value);
        /// <summary>
        /// whether the input can be equalisable
        /// Sets the property according to whether the input has an equalisable source
        /// </summary>
        RgbErrorCode InputIsEqualisationSupported(uint input, out int value); 
        #endregion

        RgbErrorCode InputIsLiveStreamSupported(uint input, out int value);
        RgbErrorCode GetLiveStream(uint input, out LiveStreamStatus value);
        RgbErrorCode SetLiveStream(uint input, LiveStreamStatus value);

        #endregion

        #region INPUT SNAPSHOT
        RgbErrorCode EnableInputSnapshot(int enable);
        RgbErrorCode IsInputSnapshotEnabled(out int isEnabled);
        RgbErrorCode InputGetStatus(UInt32 input, out RgbInputStatus value);
        #endregion

        #region GANGING
        /// <summary>
        /// whether a input can gang to make up a sequence
        /// </summary>
        RgbErrorCode IsGangingSupported(UInt32 input, out bool isSupported);
        /// <summary>
        /// returns the current configuration of the input.
        /// </summary>
        RgbErrorCode GetGangingType(UInt32 input, out RgbGangType gangType);
        /// <summary>
        /// should be done before an input is captured
        /// </summary>
        RgbErrorCode SetGangingType(UInt32 input, RgbGangType gangType);
        /// <summary>
        /// whether a input supports the gang type
        /// </summary>
        RgbErrorCode IsGangingTypeSupported(UInt32 input, RgbGangType gangType, out int isSupported); 
        #endregion

        #region HDCP
        /// <summary>
        /// whether HDCP is supported by the SDK depending on the version downloaded.
        /// </summary>
        RgbErrorCode IsHdcpSupported(out int isSupported);
        /// <summary>
        /// whether a input has HDCP protection.
        /// </summary>
        RgbErrorCode IsHdcpSupportedForInput(UInt32 input, out int isSupported);
        RgbErrorCode IsInputHdcpProtected(UInt32 input, out int isProtected);
        /// <summary>
        /// gets the HDCP state for an input.
        /// </summary>
        RgbErrorCode GetHdcpStateForInput(UInt32 input, out int isEnabled);
        RgbErrorCode SetHdcpStateForInput(UInt32 input, int isEnabled);
        #endregion

        RgbErrorCode RgbInputGetDeviceType(UInt32 input, out RgbDeviceType deviceType);
        RgbErrorCode RgbInputGetBitmapSnapshot(UInt32 input, IntPtr bitmapInfoheader, IntPtr bitmapBuffer, CaptureDelegates.RgbBitmapSnapshotCallBack bitmapSnapshotFn, UInt64 userData);
    }
}
