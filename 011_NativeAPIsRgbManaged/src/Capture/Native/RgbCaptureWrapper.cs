namespace NativeAPIs.RgbManaged.Capture.Native
{
    #region Using Directives

    using System;
    using System.Runtime.InteropServices;
    using System.Text;
    using NativeAPIs.RgbManaged.Capture.Native.Interfaces;
    using NativeAPIs.Shared.Rgb;
    using NativeAPIs.Shared.Rgb.Enums;
    using NativeAPIs.Shared.Rgb.Structs;

    #endregion Using Directives
    /// <summary>
    /// Rgb Capture Wrapper.
    /// </summary>
    public class RgbCaptureWrapper : RgbCaptureMarshalling, IRgbCaptureWrapper
    {
        /// <summary>
        /// Load the RGB Capture Library ( see RGBLoadEx).
        /// </summary>
        /// <param name="rgbDllHandle">Handle for Capture Dll.</param>
        /// <returns>Rgb Error Code.</returns>
        public RgbErrorCode Load(out IntPtr rgbDllHandle)
        {
            return RGBLoad(out rgbDllHandle);
        }

        /// <summary>
        /// Loads and initilaises the RGB related capture card library.
        /// The user may specify the required capture card to which the software will initialise via the
        /// captureCard parameter. This function must be called prior to any other rgbXXX type functions.
        /// Performs dynamic loading of API DLL's.
        /// Must Be called to initialise the API.
        /// This function will dynamically load and link the required RGB Library with any linker dependencies.
        /// </summary>
        /// <param name="rgbDllHandle">Dll Handle.</param>
        /// <param name="captureCard">Capture Card to use.</param>
        /// <returns>Rgb Error Code.</returns>
        public RgbErrorCode LoadEx(out IntPtr rgbDllHandle, CaptureCard captureCard)
        {
            return RGBLoadEx(out rgbDllHandle, captureCard);
        }

        /// <summary>
        /// Unload all RGB capture martrix libraries.
        /// </summary>
        /// <param name="rgbDllHandle">Dll handle.</param>
        /// <returns></returns>
        public RgbErrorCode Free(IntPtr rgbDllHandle)
        {
            return RGBFree(rgbDllHandle);
        }

        /// <summary>
        /// Gets the Capture Card setting from the system registry
        /// </summary>
        /// <param name="captureCard">Capture Card.</param>
        /// <returns>Rgb Error Code.</returns>
        public RgbErrorCode GetCaptureCard(out CaptureCard captureCard)
        {
            return RGBGetCaptureCard(out captureCard);
        }

        /// <summary>
        /// Get the number of inputs present.
        /// Note that the input ordering is dependant on the capture card.
        /// </summary>
        /// <param name="numberOfInputs">Number of inputs.</param>
        /// <returns></returns>
        public RgbErrorCode GetNumberOfInputs(out uint numberOfInputs)
        {
            return RGBGetNumberOfInputs(out numberOfInputs);
        }

        /// <summary>
        /// Get properties for each specific input.
        /// </summary>
        /// <param name="input">Input Number.</param>
        /// <param name="inputInfo">Buffer for input information.</param>
        /// <returns>Rgb Error Code.</returns>
        public RgbErrorCode GetInputInfo(uint input, [In, Out] ref RgbInputInfo inputInfo)
        {
            return RGBGetInputInfo(input, ref inputInfo);
        }

        /// <summary>
        /// Open a video input on the capture card.
        /// Allocates the RGB handle.
        /// </summary>
        /// <param name="input">INput Index.</param>
        /// <param name="rgbHandle">Pointer to caller allocated RGB-handle.</param>
        /// <returns>Rgb Error Code.</returns>
        public RgbErrorCode OpenInput(uint input, out IntPtr rgbHandle)
        {
            return RGBOpenInput(input, out rgbHandle);
        }

        /// <summary>
        /// Close an rgb input and free its resources.
        /// </summary>
        /// <param name="rgbHandle">Rgb Handle.</param>
        /// <returns>Rgb Error Code.</returns>
        public RgbErrorCode CloseInput(IntPtr rgbHandle)
        {
            return RGBCloseInput(rgbHandle);
        }

        /// <summary>
        /// Close multiple inputs in one go.
        /// Only inputs opened using RGBOpenInput may be passed, even if more than one was opened.
        /// NOTE!!! If any of the handles in the input array are invalid, then no attempt will be made
        /// to close any of the inputs.
        /// </summary>
        /// <param name="rgbHandleArray">Pointer to RgbInput handle array.</param>
        /// <param name="inputs">No of inputs to close.</param>
        /// <returns>Rgb Error Code.</returns>
        public RgbErrorCode CloseInputs(IntPtr rgbHandleArray, uint inputs)
        {
            return RGBCloseInputs(rgbHandleArray, inputs);
        }

        /// <summary>
        /// Detects the connection of a video signal at the specified input connectors.
        /// Returned error code determines the connection.
        /// </summary>
        /// <param name="rgbHandle">Rgb handle</param>
        /// <returns>Rgb Error Code.</returns>
        public RgbErrorCode DetectInput(IntPtr rgbHandle)
        {
            return RGBDetectInput(rgbHandle);
        }

        /// <summary>
        /// Associates the specified input with the specified rgb-handle.
        /// </summary>
        /// <param name="rgbHandle">Handle for API.</param>
        /// <param name="input">Input Index</param>
        /// <returns>Rgb Error Code.</returns>
        public RgbErrorCode SetInput(IntPtr rgbHandle, uint input)
        {
            return RGBSetInput(rgbHandle, input);
        }

        /// <summary>
        /// Gets the input number assigned to the specified RGB-handle.
        /// </summary>
        /// <param name="rgbHandle">Handle for api.</param>
        /// <param name="input">Input Index.</param>
        /// <returns>Rgb Error Code.</returns>
        public RgbErrorCode GetInput(IntPtr rgbHandle, out uint input)
        {
            return RGBGetInput(rgbHandle, out input);
        }

        /// <summary>
        /// Associates the specified window with the specified input to be the playback window.
        /// </summary>
        /// <param name="rgbHandle">Handle for library.</param>
        /// <param name="windowHandle">Handle for windows collection.</param>
        /// <returns>Rgb Error Code.</returns>
        public RgbErrorCode SetWindow(IntPtr rgbHandle, IntPtr windowHandle)
        {
            return RGBSetWindow(rgbHandle, windowHandle);
        }
        /// <summary>
        /// Gets the handle of the window associated with the specified RGB-handle.
        /// </summary>
        /// <param name="rgbHandle">Rag Handle.</param>
        /// <param name="windowHandle">Window Handle.</param>
        /// <returns>Rgb Error Code.</returns>
        public RgbErrorCode GetWindow(IntPtr rgbHandle, out IntPtr windowHandle)
        {
            return RGBGetWindow(rgbHandle, out windowHandle);
        }

        /// <summary>
        /// Reset the caputure and input state on the associated video file.
        /// Use if a video source is hot-swapped
        /// </summary>
        /// <param name="rgbHandle">Rgb Handle.</param>
        /// <returns>Rgb Error Code.</returns>
        public RgbErrorCode ResetCapture(IntPtr rgbHandle)
        {
            return RGBResetCapture(rgbHandle);
        }

        /// <summary>
        /// Get the minimum allowed horizontal position for the currently selected input.
        /// </summary>
        /// <param name="rgbHandle">Rgb Handle.</param>
        /// <param name="value">Minimum horizontal position.</param>
        /// <returns>Rgb Error Code.</returns>
        public RgbErrorCode GetHorPositionMinimum(IntPtr rgbHandle, out int value)
        {
            return RGBGetHorPositionMinimum(rgbHandle, out value);
        }

        /// <summary>
        /// Get the maximum allowed horizontal position for the currently selected input.
        /// </summary>
        /// <param name="rgbHandle">Rgb Handle.</param>
        /// <param name="value">Maximum horizontal position.</param>
        /// <returns>Rgb Error Code.</returns>
        public RgbErrorCode GetHorPositionMaximum(IntPtr rgbHandle, out int value)
        {
            return RGBGetHorPositionMaximum(rgbHandle, out value);
        }

        /// <summary>
        /// Get the default horizontal position.
        /// </summary>
        /// <param name="rgbHandle">Rgb Handle.</param>
        /// <param name="value">Default horizontal position.</param>
        /// <returns>Rgb Error Code.</returns>
        public RgbErrorCode GetHorPositionDefault(IntPtr rgbHandle, out int value)
        {
            return RGBGetHorPositionDefault(rgbHandle, out value);
        }

        /// <summary>
        /// Get the current horizontal position.
        /// </summary>
        /// <param name="rgbHandle">Rgb Handle.</param>
        /// <param name="value">Current horizontal position.</param>
        /// <returns>Rgb Error Code.</returns>
        public RgbErrorCode GetHorPosition(IntPtr rgbHandle, out int value)
        {
            return RGBGetHorPosition(rgbHandle, out value);
        }

        /// <summary>
        /// Set the current horizontal position to the supplied value.
        /// </summary>
        /// <param name="rgbHandle">Rgb Handle.</param>
        /// <param name="value">Horizontal position.</param>
        /// <returns>Rgb Error Code.</returns>
        public RgbErrorCode SetHorPosition(IntPtr rgbHandle, int value)
        {
            return RGBSetHorPosition(rgbHandle, value);
        }
        /// <summary>
        /// Get the minimum allowed horizontal scaling value.
        /// </summary>
        /// <param name="rgbHandle">Rgb Handle.</param>
        /// <param name="value">Minimum horizontal scale.</param>
        /// <returns>Rgb Error Code.</returns>
        public RgbErrorCode GetHorScaleMinimum(IntPtr rgbHandle, out uint value)
        {
            return RGBGetHorScaleMinimum(rgbHandle, out value);
        }

        /// <summary>
        /// Get the maximum allowed horizontal scaling value.
        /// </summary>
        /// <param name="rgbHandle">Rgb Handle.</param>
        /// <param name="value">Maximum horizontal scale.</param>
        /// <returns>Rgb Error Code</returns>
        public RgbErrorCode GetHorScaleMaximum(IntPtr rgbHandle, out uint value)
        {
            return RGBGetHorScaleMaximum(rgbHandle, out value);
        }

        /// <summary>
        /// Get the default horizontal scaling value.
        /// </summary>
        /// <param name="rgbHandle">Rgb Handle</param>
        /// <param name="value">Default horizontal scale.</param>
        /// <returns>Rgb Error Code</returns>
        public RgbErrorCode GetHorScaleDefault(IntPtr rgbHandle, out uint value)
        {
            return RGBGetHorScaleDefault(rgbHandle, out value);
        }

        /// <summary>
        /// Get the current horizontal scaling setting.
        /// </summary>
        /// <param name="rgbHandle">Rgb Handle.</param>
        /// <param name="value">Current horizontal scale.</param>
        /// <returns>Rgb Error Code.</returns>
        public RgbErrorCode GetHorScale(IntPtr rgbHandle, out uint value)
        {
            return RGBGetHorScale(rgbHandle, out value);
        }

        /// <summary>
        /// Set the current horizontal scaling setting.
        /// </summary>
        /// <param name="rgbHandle">Rgb Handle</param>
        /// <param name="value">Horizontal scale to set.</param>
        /// <returns>Rgb Error Code.</returns>
        public RgbErrorCode SetHorScale(IntPtr rgbHandle, uint value)
        {
            return RGBSetHorScale(rgbHandle, value);
        }

        /// <summary>
        /// Get the minimum capture width.
        /// </summary>
        /// <param name="rgbHandle">Rgb Handle.</param>
        /// <param name="value">Minimum capture width.</param>
        /// <returns>Rgb Error Code.</returns>
        public RgbErrorCode GetCaptureWidthMinimum(IntPtr rgbHandle, out uint value)
        {
            return RGBGetCaptureWidthMinimum(rgbHandle, out value);
        }

        /// <summary>
        /// Get the maximum capture width.
        /// </summary>
        /// <param name="rgbHandle">Rgb Handle.</param>
        /// <param name="value">Maximum capture width.</param>
        /// <returns>Rgb Error Code.</returns>
        public RgbErrorCode GetCaptureWidthMaximum(IntPtr rgbHandle, out uint value)
        {
            return RGBGetCaptureWidthMaximum(rgbHandle, out value);
        }

        /// <summary>
        /// Get the default capture width.
        /// The capture width is the total number of output pixels per row excluding input overscan.
        /// </summary>
        /// <param name="rgbHandle">Rgb Handle.</param>
        /// <param name="value">Default capture width.</param>
        /// <returns>Rgb Error Code.</returns>
        public RgbErrorCode GetCaptureWidthDefault(IntPtr rgbHandle, out uint value)
        {
            return RGBGetCaptureWidthDefault(rgbHandle, out value);
        }

        /// <summary>
        /// Get the current capture width.
        /// </summary>
        /// <param name="rgbHandle">Rgb Handle.</param>
        /// <param name="value">Current capture width.</param>
        /// <returns>Rgb Error Code.</returns>
        public RgbErrorCode GetCaptureWidth(IntPtr rgbHandle, out uint value)
        {
            return RGBGetCaptureWidth(rgbHandle, out value);
        }

        /// <summary>
        /// Test whether a supplied value of the capture width is valid for the current
        /// video input, returns RGBE_NoError if all OK
        /// </summary>
        /// <param name="rgbHandle">Rgb Handle.</param>
        /// <param name="value">Value to test.</param>
        /// <returns>Rgb Error Code.</returns>
        public RgbErrorCode TestCaptureWidth(IntPtr rgbHandle, uint value)
        {
            return RGBTestCaptureWidth(rgbHandle, value);
        }

        /// <summary>
        /// Set the capture width to the supplied value
        /// </summary>
        /// <param name="rgbHandle">Rgb Handle.</param>
        /// <param name="value">Value to set.</param>
        /// <returns>Rgb Error Code.</returns>
        public RgbErrorCode SetCaptureWidth(IntPtr rgbHandle, uint value)
        {
            return RGBSetCaptureWidth(rgbHandle, value);
        }

        /// <summary>
        /// Get the minimum allowed vertical position for the specified capture and video mode.
        /// </summary>
        /// <param name="rgbHandle">Rgb Handle.</param>
        /// <param name="value">Minimum vertical position.</param>
        /// <returns>Rgb Error Code.</returns>
        public RgbErrorCode GetVerPositionMinimum(IntPtr rgbHandle, out int value)
        {
            return RGBGetVerPositionMinimum(rgbHandle, out value);
        }

        /// <summary>
        /// Get the maximum allowed vertical position for the specified capture and video mode.
        /// </summary>
        /// <param name="rgbHandle">Rgb Handle.</param>
        /// <param name="value">Maximum vertical position.</param>
        /// <returns>Rgb Error Code.</returns>
        public RgbErrorCode GetVerPositionMaximum(IntPtr rgbHandle, out int value)
        {
            return RGBGetVerPositionMaximum(rgbHandle, out value);
        }

        /// <summary>
        /// Get the default vertical position for the specified capture and video mode.
        /// </summary>
        /// <param name="rgbHandle">Rgb Handle.</param>
        /// <param name="value">Default vertical position.</param>
        /// <returns>Rgb Error Code.</returns>
        public RgbErrorCode GetVerPositionDefault(IntPtr rgbHandle, out int value)
        {
            return RGBGetVerPositionDefault(rgbHandle, out value);
        }

        /// <summary>
        /// Get the current vertical position encoded in rows.
        /// </summary>
        /// <param name="rgbHandle">Rgb Handle.</param>
        /// <param name="value">Vertical Position.</param>
        /// <returns>Rgb Error Code.</returns>
        public RgbErrorCode GetVerPosition(IntPtr rgbHandle, out int value)
        {
            return RGBGetVerPosition(rgbHandle, out value);
        }

        /// <summary>
        /// Set the current vertical position to the supplied value.
        /// </summary>
        /// <param name="rgbHandle">Rgb Handle.</param>
        /// <param name="value">Value to set.</param>
        /// <returns>Rgb Error Code.</returns>
        public RgbErrorCode SetVerPosition(IntPtr rgbHandle, int value)
        {
            return RGBSetVerPosition(rgbHandle, value);
        }

        /// <summary>
        /// Get the minimum capture height in rows.
        /// </summary>
        /// <param name="rgbHandle">Rgb Handle.</param>
        /// <param name="value">Capture Height.</param>
        /// <returns>Rgb Error Code.</returns>
        public RgbErrorCode GetCaptureHeightMinimum(IntPtr rgbHandle, out uint value)
        {
            return RGBGetCaptureHeightMinimum(rgbHandle, out value);
        }

        /// <summary>
        /// Get the maximum capture height in rows.
        /// </summary>
        /// <param name="rgbHandle">Rgb Handle.</param>
        /// <param name="value">Maximum capture height.</param>
        /// <returns>Rgb Error Code.</returns>
        public RgbErrorCode GetCaptureHeightMaximum(IntPtr rgbHandle, out uint value)
        {
            return RGBGetCaptureHeightMaximum(rgbHandle, out value);
        }

        /// <summary>
        /// Gets the default capture height as determined by the current video format.
        /// The capture height is the total number of output rows.
        /// </summary>
        /// <param name="rgbHandle">Rgb Handle.</param>
        /// <param name="value">Default capture height.</param>
        /// <returns>Rgb Error Code.</returns>
        public RgbErrorCode GetCaptureHeightDefault(IntPtr rgbHandle, out uint value)
        {
            return RGBGetCaptureHeightDefault(rgbHandle, out value);
        }

        /// <summary>
        /// Gets the current capture height (total number of output rows)
        /// </summary>
        /// <param name="rgbHandle">Rgb Handle.</param>
        /// <param name="value">current capture height.</param>
        /// <returns>Rgb Error Code.</returns>
        public RgbErrorCode GetCaptureHeight(IntPtr rgbHandle, out uint value)
        {
            return RGBGetCaptureHeight(rgbHandle, out value);
        }

        /// <summary>
        /// Attempts to set the capture height to the specified value.
        /// </summary>
        /// <param name="rgbHandle">Rgb Handle.</param>
        /// <param name="value">Capture height to set.</param>
        /// <returns>Rgb Error Code.</returns>
        public RgbErrorCode SetCaptureHeight(IntPtr rgbHandle, uint value)
        {
            return RGBSetCaptureHeight(rgbHandle, value);
        }

        /// <summary>
        /// Gets the minimum allowed brightness for the currently selected input.
        /// </summary>
        /// <param name="rgbHandle">Rgb Handle.</param>
        /// <param name="value">Minimum brightness.</param>
        /// <returns>Rgb Error Code.</returns>
        public RgbErrorCode GetBrightnessMinimum(IntPtr rgbHandle, out int value)
        {
            return RGBGetBrightnessMinimum(rgbHandle, out value);
        }

        /// <summary>
        /// Gets the maximum allowed brightness for the currently selected input.
        /// </summary>
        /// <param name="rgbHandle">Rgb Handle.</param>
        /// <param name="value">Maximum brightness.</param>
        /// <returns>Rgb Error Code.</returns>
        public RgbErrorCode GetBrightnessMaximum(IntPtr rgbHandle, out int value)
        {
            return RGBGetBrightnessMaximum(rgbHandle, out value);
        }

        /// <summary>
        /// Gets the default brightness for the currently selected input.
        /// </summary>
        /// <param name="rgbHandle">Rgb Handle.</param>
        /// <param name="value">Default brightness.</param>
        /// <returns>Rgb Error Code.</returns>
        public RgbErrorCode GetBrightnessDefault(IntPtr rgbHandle, out int value)
        {
            return RGBGetBrightnessDefault(rgbHandle, out value);
        }

        /// <summary>
        /// Gets the current brightness setting for the currently selected input.
        /// </summary>
        /// <param name="rgbHandle">Rgb Handle.</param>
        /// <param name="value">Get current brightness.</param>
        /// <returns>Rgb Error Code.</returns>
        public RgbErrorCode GetBrightness(IntPtr rgbHandle, out int value)
        {
            return RGBGetBrightness(rgbHandle, out value);
        }

        /// <summary>
        /// Sets the brightness for the currently selected input to the specified value.
        /// </summary>
        /// <param name="rgbHandle">Rgb Handle</param>
        /// <param name="value">Brightness value to set.</param>
        /// <returns>Rgb Error Code.</returns>
        public RgbErrorCode SetBrightness(IntPtr rgbHandle, int value)
        {
            return RGBSetBrightness(rgbHandle, value);
        }

        /// <summary>
        /// Get the minimum allowed contrast for the currently selected input.
        /// </summary>
        /// <param name="rgbHandle">Rgb Handle.</param>
        /// <param name="value">Minimum contrast.</param>
        /// <returns>Rgb Error Code.</returns>
        public RgbErrorCode GetContrastMinimum(IntPtr rgbHandle, out int value)
        {
            return RGBGetContrastMinimum(rgbHandle, out value);
        }

        /// <summary>
        /// Get the maximum allowed contrast for the currently selected input.
        /// </summary>
        /// <param name="rgbHandle">Rgb Handle.</param>
        /// <param name="value">Maximum contrast</param>
        /// <returns>Rgb Error Code.</returns>
        public RgbErrorCode GetContrastMaximum(IntPtr rgbHandle, out int value)
        {
            return RGBGetContrastMaximum(rgbHandle, out value);
        }

        /// <summary>
        /// Get the default contrast for the currently selected input.
        /// </summary>
        /// <param name="rgbHandle">Rgb Handle.</param>
        /// <param name="value">Default contrast.</param>
        /// <returns>Rgb Error Code.</returns>
        public RgbErrorCode GetContrastDefault(IntPtr rgbHandle, out int value)
        {
            return RGBGetContrastDefault(rgbHandle, out value);
        }

        /// <summary>
        /// Get the current contrast for the currently selected input.
        /// </summary>
        /// <param name="rgbHandle">Rgb Handle.</param>
        /// <param name="value">Current contrast.</param>
        /// <returns>Rgb Error Code.</returns>
        public RgbErrorCode GetContrast(IntPtr rgbHandle, out int value)
        {
            return RGBGetContrast(rgbHandle, out value);
        }

        /// <summary>
        /// Sets the contrast for the currently selected input to the specified value.
        /// </summary>
        /// <param name="rgbHandle">Rgb Handle.</param>
        /// <param name="value">Contrast Value.</param>
        /// <returns>Rgb Error Code.</returns>
        public RgbErrorCode SetContrast(IntPtr rgbHandle, int value)
        {
            return RGBSetContrast(rgbHandle, value);
        }

        /// <summary>
        /// Gets the minimum Black level.
        /// </summary>
        /// <param name="rgbHandle">Rgb Handle.</param>
        /// <param name="value">Minimum allowed black level.</param>
        /// <returns>Rgb Error Code.</returns>
        public RgbErrorCode GetBlackLevelMinimum(IntPtr rgbHandle, out int value)
        {
            return RGBGetBlackLevelMinimum(rgbHandle, out value);
        }

        /// <summary>
        /// Gets the maximum Black level.
        /// </summary>
        /// <param name="rgbHandle">Rgb Handle.</param>
        /// <param name="value">Maximum allowed black level.</param>
        /// <returns>Rgb Error Code.</returns>
        public RgbErrorCode GetBlackLevelMaximum(IntPtr rgbHandle, out int value)
        {
            return RGBGetBlackLevelMaximum(rgbHandle, out value);
        }

        /// <summary>
        /// Gets the default Black level.
        /// </summary>
        /// <param name="rgbHandle">Rgb Handle.</param>
        /// <param name="value">Default black level.</param>
        /// <returns>Rgb Error Code.</returns>
        public RgbErrorCode GetBlackLevelDefault(IntPtr rgbHandle, out int value)
        {
            return RGBGetBlackLevelDefault(rgbHandle, out value);
        }

        /// <summary>
        /// Gets the current black level setting for the currently selected input.
        /// </summary>
        /// <param name="rgbHandle">Rgb Handle.</param>
        /// <param name="value">Get black level.</param>
        /// <returns>Rgb Error Code.</returns>
        public RgbErrorCode GetBlackLevel(IntPtr rgbHandle, out int value)
        {
            return RGBGetBlackLevel(rgbHandle, out value);
        }

        /// <summary>
        /// Sets the black level for the currently selected input to the specified value.
        /// </summary>
        /// <param name="rgbHandle">Rgb Handle.</param>
        /// <param name="value">Black level value to set.</param>
        /// <returns>Rgb Error Code.</returns>
        public RgbErrorCode SetBlackLevel(IntPtr rgbHandle, int value)
        {
            return RGBSetBlackLevel(rgbHandle, value);
        }

        /// <summary>
        /// Gets the minimum phase value.
        /// </summary>
        /// <param name="rgbHandle">Rgb Handle.</param>
        /// <param name="value">min phase.</param>
        /// <returns>Rgb Error Code.</returns>
        public RgbErrorCode GetPhaseMinimum(IntPtr rgbHandle, out int value)
        {
            return RGBGetPhaseMinimum(rgbHandle, out value);
        }

        /// <summary>
        /// Gets the maximum phase value.
        /// </summary>
        /// <param name="rgbHandle">Rgb Handle.</param>
        /// <param name="value">Maximum phase.</param>
        /// <returns>Rgb Error Code.</returns>
        public RgbErrorCode GetPhaseMaximum(IntPtr rgbHandle, out int value)
        {
            return RGBGetPhaseMaximum(rgbHandle, out value);
        }

        /// <summary>
        /// Gets the default phase value.
        /// </summary>
        /// <param name="rgbHandle">Rgb Handle.</param>
        /// <param name="value">Default phase.</param>
        /// <returns>Rgb Error Code.</returns>
        public RgbErrorCode GetPhaseDefault(IntPtr rgbHandle, out int value)
        {
            return RGBGetPhaseDefault(rgbHandle, out value);
        }

        /// <summary>
        /// Gets the current phase setting for the currently selected input.
        /// </summary>
        /// <param name="rgbHandle">Rgb Handle.</param>
        /// <param name="value">Current phase.</param>
        /// <returns>Rgb Error Code.</returns>
        public RgbErrorCode GetPhase(IntPtr rgbHandle, out int value)
        {
            return RGBGetPhase(rgbHandle, out value);
        }

        /// <summary>
        /// Sets the phase offset for the currently selected input to the specified value.
        /// </summary>
        /// <param name="rgbHandle">Rgb Handle.</param>
        /// <param name="value">phase to set</param>
        /// <returns>Rgb Error Code.</returns>
        public RgbErrorCode SetPhase(IntPtr rgbHandle, int value)
        {
            return RGBSetPhase(rgbHandle, value);
        }

        /// <summary>
        /// Gets the minimum allowed frame dropping ratio.
        /// The default of one (1) means that every frame is captured. A value of two (2) indicates that every other frame is captured.
        /// </summary>
        /// <param name="rgbHandle">Rgb Handle</param>
        /// <param name="value">Minimum frame drop ratio</param>
        /// <returns></returns>
        public RgbErrorCode GetFrameDroppingMinimum(IntPtr rgbHandle, out uint value)
        {
            return RGBGetFrameDroppingMinimum(rgbHandle, out value);
        }


        /// <summary>
        /// Gets the maximum allowed frame dropping ratio.
        /// The default of one (1) means that every frame is captured. A value of two (2) indicates that every other frame is captured.
        /// </summary>
        /// <param name="rgbHandle">Rgb Handle</param>
        /// <param name="value">Maximum frame drop ratio</param>
        /// <returns></returns>
        public RgbErrorCode GetFrameDroppingMaximum(IntPtr rgbHandle, out uint value)
        {
            return RGBGetFrameDroppingMaximum(rgbHandle, out value);
        }

        /// <summary>
        /// Gets the default frame dropping ratio for the currently selected input.
        /// The default of one (1) means that every frame is captured. A value of two (2) indicates that every other frame is captured.
        /// </summary>
        /// <param name="rgbHandle">Rgb Handle</param>
        /// <param name="value">Default frame drop ratio</param>
        /// <returns></returns>
        public RgbErrorCode GetFrameDroppingDefault(IntPtr rgbHandle, out uint value)
        {
            return RGBGetFrameDroppingDefault(rgbHandle, out value);
        }

        /// <summary>
        /// Gets the current frame dropping ratio for the currently selected input.
        /// The default of one (1) means that every frame is captured. A value of two (2) indicates that every other frame is captured.
        /// </summary>
        /// <param name="rgbHandle">Rgb Handle</param>
        /// <param name="value">Current frame drop ratio</param>
        /// <returns></returns>
        public RgbErrorCode GetFrameDropping(IntPtr rgbHandle, out uint value)
        {
            return RGBGetFrameDropping(rgbHandle, out value);
        }

        /// <summary>
        /// Set the frame dropping ratio.
        /// The default of one (1) means that every frame is captured. A value of two (2) indicates that every other frame is captured.
        /// </summary>
        /// <param name="rgbHandle">Rgb Handle</param>
        /// <param name="value">Frame drop ratio</param>
        /// <returns>Rgb Error Code</returns>
        public RgbErrorCode SetFrameDropping(IntPtr rgbHandle, uint value)
        {
            return RGBSetFrameDropping(rgbHandle, value);
        }

        /// <summary>
        /// Gets the current frame rate of the selected input specified by the associated RGB-handle.
        /// </summary>
        /// <param name="rgbHandle">Rgb Handle.</param>
        /// <param name="value">Current frame rate.</param>
        /// <returns>Rgb Error Code.</returns>
        public RgbErrorCode GetFrameRate(IntPtr rgbHandle, out uint value)
        {
            return RGBGetFrameRate(rgbHandle, out value);
        }

        /// <summary>
        /// Determines whether cropping is enabled or disabled for the specified rgb-handle.
        /// </summary>
        /// <param name="rgbHandle">Rgb Handle.</param>
        /// <param name="enabled">Status of cropping for the associated rgb-handle.</param>
        /// <returns>Rgb Error Code.</returns>
        public RgbErrorCode IsCroppingEnabled(IntPtr rgbHandle, out uint enabled)
        {
            return RGBIsCroppingEnabled(rgbHandle, out enabled);
        }

        /// <summary>
        /// Enables or disables video cropping.
        /// </summary>
        /// <param name="rgbHandle">Rgb Handle</param>
        /// <param name="enable">Rgb_Enabled or RGbDisabled</param>
        /// <returns>Rgb Error Code.</returns>
        public RgbErrorCode EnableCropping(IntPtr rgbHandle, int enable)
        {
            return RGBEnableCropping(rgbHandle, enable);
        }

        /// <summary>
        /// Gets the minimum cropping rectangle(including overscan) for the associated RGB-handle.
        /// </summary>
        /// <param name="rgbHandle">Rgb Handle</param>
        /// <param name="top">Minimum top position.</param>
        /// <param name="left">Minimum left position.</param>
        /// <param name="width">Minimum crop width (capture width).</param>
        /// <param name="height">Minimum crop height (capture height).</param>
        /// <returns>Rgb Error Code.</returns>
        public RgbErrorCode GetCroppingMinimum(IntPtr rgbHandle, out int top, out int left, out int width, out int height)
        {
            return RGBGetCroppingMinimum(rgbHandle, out top, out left, out width, out height);
        }

        /// <summary>
        /// Gets the maximum cropping rectangle (including overscan) for the associated RGB-handle.
        /// </summary>
        /// <param name="rgbHandle">Rgb Handle.</param>
        /// <param name="top">Maximum top position.</param>
        /// <param name="left">Maximum left position.</param>
        /// <param name="width">Maximum crop width (capture width).</param>
        /// <param name="height">Maximum crop height (capture height).</param>
        /// <returns>Rgb Error Code.</returns>
        public RgbErrorCode GetCroppingMaximum(IntPtr rgbHandle, out int top, out int left, out int width, out int height)
        {
            return RGBGetCroppingMaximum(rgbHandle, out top, out left, out width, out height);
        }

        /// <summary>
        /// Gets the default cropping rectangle (including overscan) for the associated RGB-handle.
        /// </summary>
        /// <param name="rgbHandle">Rgb Handle.</param>
        /// <param name="top">Default top position.</param>
        /// <param name="left">Default left position.</param>
        /// <param name="width">Default width.</param>
        /// <param name="height">Default height</param>
        /// <returns>Rgb Error Code.</returns>
        public RgbErrorCode GetCroppingDefault(IntPtr rgbHandle, out int top, out int left, out int width, out int height)
        {
            return RGBGetCroppingDefault(rgbHandle, out top, out left, out width, out height);
        }

        /// <summary>
        /// Gets the current cropping rectangle (encoded in pixels) for the currently selected input.
        /// </summary>
        /// <param name="rgbHandle">Rgb Handle.</param>
        /// <param name="top">Top position.</param>
        /// <param name="left">Left position</param>
        /// <param name="width">Width.</param>
        /// <param name="height">Height.</param>
        /// <returns>Rgb Error Code.</returns>
        public RgbErrorCode GetCropping(IntPtr rgbHandle, out int top, out int left, out int width, out int height)
        {
            return RGBGetCropping(rgbHandle, out top, out left, out width, out height);
        }

        /// <summary>
        /// Tests whether the set of provided arguments for RGBSetCropping would be valid.
        /// </summary>
        /// <param name="rgbHandle">Rgb Handle.</param>
        /// <param name="top">Top</param>
        /// <param name="left">Left</param>
        /// <param name="width">Width.</param>
        /// <param name="height">Height.</param>
        /// <returns>Rgb Error Code.</returns>
        public RgbErrorCode TestCropping(IntPtr rgbHandle, int top, int left, int width, int height)
        {
            return RGBTestCropping(rgbHandle, top, left, width, height);
        }

        /// <summary>
        /// Gets the cropping overscan for the currently selected input.
        /// </summary>
        /// <param name="rgbHandle">Rgb Handle.</param>
        /// <param name="top">Top factor of overscan.</param>
        /// <param name="left">Left factor of overscan.</param>
        /// <param name="width">Width factor of overscan.</param>
        /// <param name="height">Height factor of overscan.</param>
        /// <returns>Rgb Error Code.</returns>
        public RgbErrorCode GetCroppingOverscan(IntPtr rgbHandle, out int top, out int left, out int width, out int height)
        {
            return RGBGetCroppingOverscan(rgbHandle, out top, out left, out width, out height);
        }

        /// <summary>
        /// Sets the current cropping rectangle (encoded in pixels) for the associated RGB-handle.
        /// </summary>
        /// <param name="rgbHandle">Rgb Handle.</param>
        /// <param name="top">Top position.</param>
        /// <param name="left">Left position.</param>
        /// <param name="width">Width.</param>
        /// <param name="height">Height.</param>
        /// <returns>Rgb Error Code.</returns>
        public RgbErrorCode SetCropping(IntPtr rgbHandle, int top, int left, int width, int height)
        {
            return RGBSetCropping(rgbHandle, top, left, width, height);
        }

        /// <summary>
        /// Pauses the current video capture stream. If capturing is already paused, then the function has no effect.
        /// </summary>
        /// <param name="rgbHandle">Rgb Handle.</param>
        /// <returns>Rgb Error Code.</returns>
        public RgbErrorCode PauseCapture(IntPtr rgbHandle)
        {
            return RGBPauseCapture(rgbHandle);
        }

        /// <summary>
        /// Resumes a paused video capture stream. If the capturing is not paused, then the function has no effect.
        /// </summary>
        /// <param name="rgbHandle">Rgb Handle.</param>
        /// <returns>Rgb Error Code.</returns>
        public RgbErrorCode ResumeCapture(IntPtr rgbHandle)
        {
            return RGBResumeCapture(rgbHandle);
        }

        /// <summary>
        /// Get the current capture state on a video stream.
        /// </summary>
        /// <param name="rgbHandle">Rgb Handle.</param>
        /// <param name="captureState">Rgb Capture State.</param>
        /// <returns>Rgb Error Code.</returns>
        public RgbErrorCode GetCaptureState(IntPtr rgbHandle, out CaptureState captureState)
        {
            return RGBGetCaptureState(rgbHandle, out captureState);
        }

        /// <summary>
        /// Gets whether the API is showing messages to the user, rather than proceeding.
        /// </summary>
        /// <param name="rgbHandle">Rgb Handle.</param>
        /// <param name="showMessages">Controls whether messgaed shown</param>
        /// <param name="delay">Milliseconds to delay messages.</param>
        /// <returns>Rgb Error Code</returns>
        public RgbErrorCode GetMessageDelay(IntPtr rgbHandle, out int showMessages, out uint delay)
        {
            return RGBGetMessageDelay(rgbHandle, out showMessages, out delay);
        }

        /// <summary>
        /// Controls whether or not to do messages or continue.
        /// </summary>
        /// <param name="rgbHandle">Rgb Handle.</param>
        /// <param name="showMessages">Flag should be RGBYes or RGBNo.</param>
        /// <param name="delay">Milliseconds to delay messages before continuing..</param>
        /// <returns>Rgb Error Code</returns>
        public RgbErrorCode SetMessageDelay(IntPtr rgbHandle, int showMessages, uint delay)
        {
            return RGBSetMessageDelay(rgbHandle, showMessages, delay);
        }

        /// <summary>
        /// Gets the Pixel Format.
        /// </summary>
        /// <param name="rgbHandle">Rgb Handle.</param>
        /// <param name="value">Pixel format.</param>
        /// <returns>Rgb Error Code.</returns>
        public RgbErrorCode GetPixelFormat(IntPtr rgbHandle, out RgbPixelFormat value)
        {
            return RGBGetPixelFormat(rgbHandle, out value);
        }

        /// <summary>
        /// Sets the Pixel Format.
        /// </summary>
        /// <param name="rgbHandle">Rgb Handle.</param>
        /// <param name="value">Pixel format.</param>
        /// <returns>Rgb Error Code.</returns>
        public RgbErrorCode SetPixelFormat(IntPtr rgbHandle, RgbPixelFormat value)
        {
            return RGBSetPixelFormat(rgbHandle, value);
        }

        /// <summary>
        /// Gets the Pixel Gamut.
        /// </summary>
        /// <param name="rgbHandle">Rgb Handle</param>
        /// <param name="value">Rgb Pixel Gamut.</param>
        /// <returns>Rgb Error Code</returns>
        public RgbErrorCode GetPixelGamut(IntPtr rgbHandle, out RgbPixelGamut value)
        {
            return RGBGetPixelGamut(rgbHandle, out value);
        }

        /// <summary>
        /// Sets the Pixel Gamut.
        /// </summary>
        /// <param name="rgbHandle">Rgb Handle.</param>
        /// <param name="value">Rgb Pixel gamut</param>
        /// <returns>Rgb Error Code.</returns>
        public RgbErrorCode SetPixelGamut(IntPtr rgbHandle, RgbPixelGamut value)
        {
            return RGBSetPixelGamut(rgbHandle, value);
        }

        /// <summary>
        /// Gets the range of the luminance value.
        /// </summary>
        /// <param name="rgbHandle">Rgb Handle.</param>
        /// <param name="value">Rgb Pixel Range.</param>
        /// <returns>Rgb Error Code.</returns>
        public RgbErrorCode GetPixelRange(IntPtr rgbHandle, out RgbPixelRange value)
        {
            return RGBGetPixelRange(rgbHandle, out value);
        }

        /// <summary>
        /// Sets the range of the luminance value.
        /// </summary>
        /// <param name="rgbHandle">Rgb Handle.</param>
        /// <param name="value">Rgb Pixel Range.</param>
        /// <returns>Rgb Error Code.</returns>
        public RgbErrorCode SetPixelRange(IntPtr rgbHandle, RgbPixelRange value)
        {
            return RGBSetPixelRange(rgbHandle, value);
        }

        /// <summary>
        /// Sets the callback function to invoke when a media sample is captured.
        /// </summary>
        /// <param name="rgbHandle">Rgb Handle.</param>
        /// <param name="frameCapturedFn">Callback function to invoke when a frame is captured.</param>
        /// <param name="userData">User Data.</param>
        /// <returns>The Rgb Error Code.</returns>
        public RgbErrorCode SetMediaSampleCapturedFn(IntPtr rgbHandle, CaptureDelegates.RgbMediaSampleCaptureCallBackEx frameCapturedFn, IntPtr userData)
        {
            return RGBSetMediaSampleCapturedFn(rgbHandle, frameCapturedFn, userData);
        }

        /// <summary>
        /// Gets video mode information based on the selected input.
        /// </summary>
        /// <param name="input">Input Index.</param>
        /// <param name="nativeModeInfo">Native mode info.</param>
        /// <returns>Rgb Error Code.</returns>
        public RgbErrorCode GetModeInfoByInput(uint input, ref RgbNativeModeInfo nativeModeInfo)
        {
            return RGBInputGetModeInfo(input, ref nativeModeInfo);
        }

        /// <summary>
        /// Attach an output buffer of the given type to a channel.
        ///
        /// In this function the caller provides a bitmapBits array to which the output images are rendered.
        /// bitmapBits can point to a DirectDraw surface, or to the window raster if RGB_GDI usage is specified.
        /// RGBChainOutputBuffer is retained only for backward compatibility.
        /// </summary>
        /// <param name="rgbHandle">Rgb Handle.</param>
        /// <param name="bitInfo">Bit Info.</param>
        /// <param name="bitmapBits">Bitmap Bits.</param>
        /// <param name="bufferType">Buffer Type.</param>
        /// <returns>Rgb Error Code.</returns>
        public RgbErrorCode ChainOutputBufferEx(IntPtr rgbHandle, IntPtr bitInfo, IntPtr bitmapBits, BufferType bufferType)
        {
            return RGBChainOutputBufferEx(rgbHandle, bitInfo, bitmapBits, bufferType);
        }

        /// <summary>
        /// Chains a media sample to the selected input to receive captured data.
        /// </summary>
        /// <param name="rgbHandle">Rgb Handle.</param>
        /// <param name="mediaSample">Media Sample.</param>
        /// <returns>RGB Error Code.</returns>
        /// <remarks>
        /// See also RGBInputIsMediaSampleTypeSupported, RGBSetMediaSampleCapturedFn.
        /// </remarks>
        public RgbErrorCode ChainMediaSample(IntPtr rgbHandle, IntPtr mediaSample)
        {
            return RGBChainMediaSample(rgbHandle, mediaSample);
        }

        /// <summary>
        /// Initialises Direct GPU transfers on the specified input.
        /// </summary>
        /// <param name="rgbHandle">Rgb Handle.</param>
        /// <param name="gpuDescriptor">GPU descriptor.</param>
        /// <returns>Rgb Error Code</returns>
        public RgbErrorCode DirectGpuInit(IntPtr rgbHandle, ref GpuTransferDescriptor gpuDescriptor)
        {
            return RGBDirectGPUInit(rgbHandle, ref gpuDescriptor);
        }

        /// <summary>
        /// Shut down on a GPU transfer.
        /// </summary>
        /// <param name="rgbHandle">Rgb Handle</param>
        /// <returns>Rgb Error Code</returns>
        public RgbErrorCode DirectGpuClose(IntPtr rgbHandle)
        {
            return RGBDirectGPUClose(rgbHandle);
        }

        /// <summary>
        /// This function applies essential operations required for initialise a texture to be used by a NVIDIA GPU.
        /// Please refer the NVIDIA documentation for further details.
        /// </summary>
        /// <param name="rgbHandle">Rgb Handle</param>
        /// <param name="index">Zero (0) for the top level. Greater than 0 for mipmap levels; greater than 0 is not currently supported.</param>
        /// <param name="operation">NVIDIA Operation.</param>
        /// <returns>Rgb Error Code</returns>
        public RgbErrorCode DirectGpuNvidiaOperation(IntPtr rgbHandle, uint index, NvidiaOperation operation)
        {
            return RGBDirectGPUNVIDIAOp(rgbHandle, index, operation);
        }

        /// <summary>
        /// Whether the input supports HDMI.
        /// </summary>
        /// <param name="input">Input Index.</param>
        /// <param name="isSupported">0 when not supported..</param>
        /// <returns>Rgb Error Code.</returns>
        public RgbErrorCode IsHdMmISupportedForInput(uint input, out int isSupported)
        {
            return RGBInputIsHDMISupported(input, out isSupported);
        }

        /// <summary>
        /// Creates an On Screen Display.
        /// </summary>
        /// <param name="osdHandle">OSD Handle to be returned.</param>
        /// <returns>Rgb Error Code.</returns>
        public RgbErrorCode CreateOsd(out IntPtr osdHandle)
        {
            return RGBCreateOSD(out osdHandle);
        }

        /// <summary>
        /// This function frees a given osd handle once it is no longer required.
        /// </summary>
        /// <param name="osdHandle">OSD Handle to free.</param>
        /// <returns>Rgb Error Code.</returns>
        public RgbErrorCode DeleteOsd(IntPtr osdHandle)
        {
            return RGBDeleteOSD(osdHandle);
        }

        /// <summary>
        /// Attaches an existing OSD to a particular RGB-handle.
        /// </summary>
        /// <param name="rgbHandle">Rgb Handle.</param>
        /// <param name="osdHandle">OSD Handle.</param>
        /// <returns>Rgb Error Code.</returns>
        public RgbErrorCode AttachOsd(IntPtr rgbHandle, IntPtr osdHandle)
        {
            return RGBAttachOSD(rgbHandle, osdHandle);
        }

        /// <summary>
        /// Detaches an OSD from a specified rgb-handle.
        /// </summary>
        /// <param name="rgbHandle">Rgb Handle.</param>
        /// <param name="osdHandle">OSD Handle.</param>
        /// <returns></returns>
        public RgbErrorCode DetachOsd(IntPtr rgbHandle, IntPtr osdHandle)
        {
            return RGBDetachOSD(rgbHandle, osdHandle);
        }

        /// <summary>
        /// Gets the first OSD for a given RGB-handle.
        /// </summary>
        /// <param name="rgbHandle">Rgb Handle.</param>
        /// <param name="osdHandle">First OSD Handle</param>
        /// <returns>Rgb Error Code</returns>
        public RgbErrorCode GetFirstOsd(IntPtr rgbHandle, ref IntPtr osdHandle)
        {
            return RGBGetFirstOSD(rgbHandle, ref osdHandle);
        }

        /// <summary>
        /// Gets the next OSD for the given OSD-handle and Rgb-handle.
        /// </summary>
        /// <param name="rgbHandle">Rgb Handle.</param>
        /// <param name="osdHandle">OSD Handle.</param>
        /// <param name="nextOsdHandle">Next OSD Handle.</param>
        /// <returns>Rgb Error Code.</returns>
        public RgbErrorCode GetNextOsd(IntPtr rgbHandle, IntPtr osdHandle, ref IntPtr nextOsdHandle)
        {
            return RGBGetNextOSD(rgbHandle, osdHandle, ref nextOsdHandle);
        }

        /// <summary>
        /// Set whether the OSD will be a text display or a bitmap display.
        /// </summary>
        /// <param name="rgbHandle">Rgb Handle.</param>
        /// <param name="type">OSD Type.</param>
        /// <returns></returns>
        public RgbErrorCode SetOsdType(IntPtr rgbHandle, OsdType type)
        {
            return RGBSetOSDType(rgbHandle, type);
        }

        /// <summary>
        /// This function determines whether an OSD is to be scaled to the size of the playback window or whether the OSD is to be rendered at a fixed
        /// size determined by the number of characters in the text buffer.In short,the font is scaled.
        /// </summary>
        /// <param name="rgbHandle">Rgb Handle.</param>
        /// <param name="isFixedSize">True for fixed size.</param>
        /// <returns>Rgb Error Code.</returns>
        public RgbErrorCode SetOsdScaling(IntPtr rgbHandle, bool isFixedSize)
        {
            return RGBSetOSDScaling(rgbHandle, isFixedSize);
        }

        /// <summary>
        /// This function gets whether the OSD is rendered at a fixed size or scaled.
        /// </summary>
        /// <param name="rgbHandle">Rgb Handle.</param>
        /// <param name="isFixedSize">Gets the scale.</param>
        /// <returns>Rgb Error Code.</returns>
        public RgbErrorCode GetOsdScaling(IntPtr rgbHandle, out bool isFixedSize)
        {
            return RGBGetOSDScaling(rgbHandle, out isFixedSize);
        }

        /// <summary>
        /// This function defines the colour of the backgorund of an OSD to BackgroundColour and whether or not a transparent background is allowed.
        /// </summary>
        /// <param name="rgbHandle">Rgb Handle.</param>
        /// <param name="backgroundColour">Background colour.</param>
        /// <param name="isTransparent">Whether it can be transparent.</param>
        /// <returns>Rgb Error Code.</returns>
        public RgbErrorCode SetOsdBackground(IntPtr rgbHandle, uint backgroundColour, bool isTransparent)
        {
            return RGBSetOSDBackground(rgbHandle, backgroundColour, isTransparent);
        }

        /// <summary>
        /// This function gets the current background colour and background transparency values.
        /// </summary>
        /// <param name="rgbHandle">Rgb Handle.</param>
        /// <param name="backgroundColour">Background colour.</param>
        /// <param name="isTransparent">Whether it can be transparent.</param>
        /// <returns>Rgb Error Code.</returns>
        public RgbErrorCode GetOsdBackground(IntPtr rgbHandle, out uint backgroundColour, out bool isTransparent)
        {
            return RGBGetOSDBackground(rgbHandle, out backgroundColour, out isTransparent);
        }

        /// <summary>
        /// Sets the text for an OSD of type RGB_OST_TEXT.
        /// </summary>
        /// <param name="rgbHandle">Rgb Handle.</param>
        /// <param name="osdText">Osd Text.</param>
        /// <returns>Rgb Error Code.</returns>
        public RgbErrorCode SetOsdText(IntPtr rgbHandle, string osdText)
        {
            return RGBSetOSDTextW(rgbHandle, osdText);
        }

        /// <summary>
        /// This function returns the length in characters of the currently defined OSD, that is, the text that is specified using RGBSetOSDTextW.
        /// </summary>
        /// <param name="rgbHandle">Rgb Handle.</param>
        /// <param name="textLengthInCharacters">Text Length.</param>
        /// <returns>Rgb Error Code.</returns>
        public RgbErrorCode GetOsdTextLength(IntPtr rgbHandle, ref uint textLengthInCharacters)
        {
            return RGBGetOSDTextLength(rgbHandle, ref textLengthInCharacters);
        }

        /// <summary>
        /// This function retrieves the current text that has been defined using RGBSetOSDTextW into the buffer passed as OSDText which is caller-allocated.
        /// </summary>
        /// <param name="rgbHandle">Rgb Handle.</param>
        /// <param name="osdText">Osd Text.</param>
        /// <param name="textLengthInCharacters">Text Length.</param>
        /// <returns>Rgb Error Code.</returns>
        public RgbErrorCode GetOsdTextW(IntPtr rgbHandle, StringBuilder osdText, ref uint textLengthInCharacters)
        {
            return RGBGetOSDTextW(rgbHandle, osdText, ref textLengthInCharacters);
        }

        /// <summary>
        /// This function determines whether text will be wrapped (containing carraige returns) or not for OSD types RGB_OST_TEXT only.
        /// </summary>
        /// <param name="rgbHandle">Rgb Handle.</param>
        /// <param name="isTextWrappingEnabled">whether text wrapping is expected</param>
        /// <returns>Rgb Error Code.</returns>
        public RgbErrorCode SetOsdWrapping(IntPtr rgbHandle, bool isTextWrappingEnabled)
        {
            return RGBSetOSDWrapping(rgbHandle, isTextWrappingEnabled);
        }

        /// <summary>
        /// This function returns whether text wrapping has been enabled or not for OSD types of RGB_OST_TEXT only.
        /// </summary>
        /// <param name="rgbHandle">Rgb Handle.</param>
        /// <param name="isTextWrappingEnabled">whether text wrapping is expected</param>
        /// <returns>Rgb Error Code.</returns>
        public RgbErrorCode GetOsdWrapping(IntPtr rgbHandle, out bool isTextWrappingEnabled)
        {
            return RGBGetOSDWrapping(rgbHandle, out isTextWrappingEnabled);
        }

        /// <summary>
        /// This function sets the font to be used when displaying the text buffer specified for a particular OSD.
        /// </summary>
        /// <param name="rgbHandle">Rgb Handle.</param>
        /// <param name="logFont">Log Font.</param>
        /// <param name="foreGroundColour">FOre ground colour.</param>
        /// <returns>Rgb Error Code.</returns>
        public RgbErrorCode SetOsdFont(IntPtr rgbHandle, ref LogFont logFont, uint foreGroundColour)
        {
            return RGBSetOSDFont(rgbHandle, ref logFont, foreGroundColour);
        }

        /// <summary>
        /// This function returns information about the currently selected font for a specified OSD.
        /// </summary>
        /// <param name="rgbHandle">Rgb Handle.</param>
        /// <param name="logFont">Log Font.</param>
        /// <param name="foreGroundColour">FOre ground colour.</param>
        /// <returns>Rgb Error Code.</returns>
        public RgbErrorCode GetOsdFont(IntPtr rgbHandle, ref LogFont logFont, out uint foreGroundColour)
        {
            return RGBGetOSDFont(rgbHandle, ref logFont, out foreGroundColour);
        }

        /// <summary>
        /// This function sets the margins used such that text alignment will stop within the margins specified.
        /// All units are in pixels. The text may overlap if the text is a single line and the OSD width is smaller than the text width.
        /// </summary>
        /// <param name="rgbHandle">Rgb Handle.</param>
        /// <param name="top">Top Margin.</param>
        /// <param name="left">Left Margin.</param>
        /// <param name="bottom">Bottom Margin.</param>
        /// <param name="right">Right Margin.</param>
        /// <returns>Rgb Error Code</returns>
        public RgbErrorCode SetOsdMargins(IntPtr rgbHandle, long top, long left, long bottom, long right)
        {
            return RGBSetOSDMargins(rgbHandle, top, left, bottom, right);
        }

        /// <summary>
        /// This function returns the margins used such that text alignment will stop within the margins specified. All units are in pixels.
        /// The text may overlap if the text is a single line and the OSD width is smaller than the text width.
        /// </summary>
        /// <param name="rgbHandle">Rgb Handle.</param>
        /// <param name="top">Top Margin.</param>
        /// <param name="left">Left Margin.</param>
        /// <param name="bottom">Bottom Margin.</param>
        /// <param name="right">Right Margin.</param>
        /// <returns>Rgb Error Code</returns>
        public RgbErrorCode GetOsdMargins(IntPtr rgbHandle, out long top, out long left, out long bottom, out long right)
        {
            return RGBGetOSDMargins(rgbHandle, out top, out left, out bottom, out right);
        }

        /// <summary>
        /// This function sets the alignment of text within a specified OSD rectangle.
        /// </summary>
        /// <param name="rgbHandle">Rgb Handle.</param>
        /// <param name="horizontal">Horizontal Alignment.</param>
        /// <param name="vertical">Vertical Alignment.</param>
        /// <returns>Rgb Error Code</returns>
        public RgbErrorCode SetOsdAlignment(IntPtr rgbHandle, ulong horizontal, ulong vertical)
        {
            return RGBSetOSDAlignment(rgbHandle, horizontal, vertical);
        }

        /// <summary>
        /// This function returns the horizontal and vertical alignments used for a given OSD.
        /// The alignment specifies how the text is to be rendered within the OSD rectangle.
        /// </summary>
        /// <param name="rgbHandle">Rgb Handle.</param>
        /// <param name="horizontal">Horizontal Alignment.</param>
        /// <param name="vertical">Vertical Alignment.</param>
        /// <returns>Rgb Error Code.</returns>
        public RgbErrorCode GetOsdAlignment(IntPtr rgbHandle, out ulong horizontal, out ulong vertical)
        {
            return RGBGetOSDAlignment(rgbHandle, out horizontal, out vertical);
        }

        /// <summary>
        /// This function defines the function(ownerDrawnCallbackFn) that will be called allowing the user-defined function to draw the OSD text and backgorund as required,
        /// rather that using the standard OSD renering algorithm built
        /// into the API.This function is called whenever the OSD is to be drawn to the output display window.
        /// Usage of GDI and DIRECTDRAW is also possible in the call back function.
        /// </summary>
        /// <param name="rgbHandle">Rgb Handle.</param>
        /// <param name="ownerDrawnCallbackFn">Call back function to use.</param>
        /// <param name="userData">UData.</param>
        /// <returns>Rgb Error Code.</returns>
        public RgbErrorCode SetOsdOwnerDrawnFn(IntPtr rgbHandle, CaptureDelegates.RgbOwnerDrawnOsdCallBack ownerDrawnCallbackFn, IntPtr userData)
        {
            return RGBSetOSDOwnerDrawnFn(rgbHandle, ownerDrawnCallbackFn, userData);
        }

        /// <summary>
        /// Sets the rectangular region of the playback window that is used to render the OSD.
        /// </summary>
        /// <param name="osdHandle">osd Handle.</param>
        /// <param name="top">Top Margin.</param>
        /// <param name="left">Left Margin.</param>
        /// <param name="width">Width.</param>
        /// <param name="height">Height.</param>
        /// <returns>Rgb Error Code.</returns>
        public RgbErrorCode SetOsdArea(IntPtr osdHandle, long top, long left, long width, long height)
        {
            return RGBSetOSDArea(osdHandle, top, left, width, height);
        }

        /// <summary>
        /// Gets the rectangular region of the playback window that is used to render the OSD.
        /// </summary>
        /// <param name="osdHandle">osd Handle</param>
        /// <param name="top">Top Margin.</param>
        /// <param name="left">Left margin.</param>
        /// <param name="width">width</param>
        /// <param name="height">height.</param>
        /// <returns>Rgb Error Code</returns>
        public RgbErrorCode GetOsdArea(IntPtr osdHandle, out long top, out long left, out long width, out long height)
        {
            return RGBGetOSDArea(osdHandle, out top, out left, out width, out height);
        }

        /// <summary>
        /// This function is used to set the filename of a Windows bitmap(BMP file) to be used as the RGB_OST_BITMAP displayed by the OSD.
        /// Note that the bitmap file need not be supplied if the OSD is to be drawn by a callback function controlled by the user.
        /// </summary>
        /// <param name="osdHandle">Osd Handle.</param>
        /// <param name="filename">File name.</param>
        /// <returns>Rgb Error Code.</returns>
        public RgbErrorCode SetOsdBitmapFilenameW(IntPtr osdHandle, string filename)
        {
            return RGBSetOSDBitmapFilenameW(osdHandle, filename);
        }

        /// <summary>
        /// This function determines whether 3D hardware is available for OSD drawing and will return 0 or 1 accordingly.
        /// </summary>
        /// <param name="osdHandle">Osd Handle.</param>
        /// <param name="isAccelerationSupported">Acceleration support.</param>
        /// <returns>Rgb Error Code.</returns>
        public RgbErrorCode IsOsdAccelerated(IntPtr osdHandle, ref ulong isAccelerationSupported)
        {
            return RGBIsOSDAccelerated(osdHandle, ref isAccelerationSupported);
        }

        /// <summary>
        /// Save Current Frame.
        /// </summary>
        /// <param name="rgbHandle">Rgb Handle.</param>
        /// <param name="fileName">Filename.</param>
        /// <returns>Rgb Error Code.</returns>
        public RgbErrorCode SaveCurrentFrameW(IntPtr rgbHandle, string fileName)
        {
            return RGBSaveCurrentFrameW(rgbHandle, fileName);
        }

        /// <summary>
        /// Test whether a direct DMA is supported.
        /// </summary>
        /// <param name="isSupported">whether direct DMA is supported.</param>
        /// <returns>Rgb Error Code.</returns>
        public RgbErrorCode IsDirectDMASupported(out int isSupported)
        {
            return RGBIsDirectDMASupported(out isSupported);
        }

        /// <summary>
        /// Returns whether direct DMA is being used.
        /// </summary>
        /// <param name="rgbHandle">Rgb Handle.</param>
        /// <param name="dmaDirect">whether direct DMA is being used..</param>
        /// <returns>Rgb Error Code.</returns>
        public RgbErrorCode GetDMADirect(IntPtr rgbHandle, out int dmaDirect)
        {
            return RGBGetDMADirect(rgbHandle, out dmaDirect);
        }

        /// <summary>
        /// Sets whether to use direct DMA or not.
        /// </summary>
        /// <param name="rgbHandle">Rgb Handle.</param>
        /// <param name="dmaDirect">whether direct DMA is set.</param>
        /// <returns>Rgb Error Code.</returns>
        public RgbErrorCode SetDMADirect(IntPtr rgbHandle, int dmaDirect)
        {
            return RGBSetDMADirect(rgbHandle, dmaDirect);
        }

        /// <summary>
        /// Returns whether down scaling is being done.
        /// </summary>
        /// <param name="rgbHandle">Rgb Handle.</param>
        /// <param name="fastScaling">whether down scaling is being done.</param>
        /// <returns>Rgb Error Code.</returns>
        public RgbErrorCode GetDownScaling(IntPtr rgbHandle, out int fastScaling)
        {
            return RGBGetDownScaling(rgbHandle, out fastScaling);
        }

        /// <summary>
        /// Sets whether to a more efficient scaling or not.
        /// </summary>
        /// <param name="rgbHandle">Rgb Handle.</param>
        /// <param name="fastScaling">whether to do down scaling.</param>
        /// <returns>Rgb Error Code.</returns>
        public RgbErrorCode SetDownScaling(IntPtr rgbHandle, int fastScaling)
        {
            return RGBSetDownScaling(rgbHandle, fastScaling);
        }

        /// <summary>
        /// This function is used to specify the callback function to be called when a frame is captured.
        /// </summary>
        /// <param name="rgbHandle">Rgb Handle.</param>
        /// <param name="frameCapturedFn">Callback function on frame capture.</param>
        /// <param name="userData">UData</param>
        /// <returns>Rgb Error Code.</returns>
        public RgbErrorCode SetFrameCapturedFn(IntPtr rgbHandle, CaptureDelegates.RgbFrameCaptureCallBack frameCapturedFn, IntPtr userData)
        {
            return RGBSetFrameCapturedFn(rgbHandle, frameCapturedFn, userData);
        }

        /// <summary>
        /// This function is used to specify the extended callback function to be called when a frame is captured.
        /// </summary>
        /// <param name="rgbHandle">Rgb Handle.</param>
        /// <param name="frameCapturedFn">Callback function on frame capture.</param>
        /// <param name="userData">UData</param>
        /// <returns>Rgb Error Code.</returns>
        public RgbErrorCode SetFrameCapturedFnEx(IntPtr rgbHandle, CaptureDelegates.RgbFrameCaptureCallBackEx frameCapturedFn, IntPtr userData)
        {
            return RGBSetFrameCapturedFnEx(rgbHandle, frameCapturedFn, userData);
        }

        /// <summary>
        /// Draws the current frame.
        /// </summary>
        /// <param name="rgbHandle">Rgb Handle.</param>
        /// <returns>Rgb Error Code.</returns>
        public RgbErrorCode DrawFrame(IntPtr rgbHandle)
        {
            return RGBDrawFrame(rgbHandle);
        }

        /// <summary>
        /// Used to save the supplied Bitmap Info and Bitmap Bits to a filename
        /// </summary>
        /// <param name="rgbHandle">Rgb Handle.</param>
        /// <param name="bitmnfo">bitmap info.</param>
        /// <param name="bitmapBits">Bits of bitmap to save.</param>
        /// <param name="filename">Filename.</param>
        /// <returns>Rgb Error Code.</returns>
        public RgbErrorCode SaveBitmapW(IntPtr rgbHandle, IntPtr bitmnfo, IntPtr bitmapBits, string filename)
        {
            return RGBSaveBitmapW(rgbHandle, bitmnfo, bitmapBits, filename);
        }

        /// <summary>
        /// Allows the Rgb Handle to be associated with a Callback Function to display appropriate
        /// user information when changes in the video modes take place.
        /// </summary> 
        /// <param name="rgbHandle">Rgb Handle.</param>
        /// <param name="modeChangedFn">Callback function to execute when a change in video mode occurs.</param>
        /// <param name="userData">User Data.</param>
        /// <returns>Rgb Error Code.</returns>
        /// <remarks>
        /// See Also RGBSetNoSignalFn, RGBSetErrorFn, RGBSetValueChangedFn, RGBSetDrawNoSignalFn.
        /// </remarks>
        public RgbErrorCode SetModeChangedFn(IntPtr rgbHandle, CaptureDelegates.RgbModeChangeCallBack modeChangedFn, IntPtr userData)
        {
            return RGBSetModeChangedFn(rgbHandle, modeChangedFn, userData);
        }

        /// <summary>
        /// Sets the callback function to be called when the specified RGB-handle has determined that there is no signal present.
        /// </summary>
        /// <param name="rgbHandle">Rgb Handle</param>
        /// <param name="noSignalFn">Callback function to execute if no signal is present.</param>
        /// <param name="userData">User Data.</param>
        /// <returns>Rgb Error Code.</returns>
        public RgbErrorCode SetNoSignalFn(IntPtr rgbHandle, CaptureDelegates.RgbNoSignalCallBack noSignalFn, IntPtr userData)
        {
            return RGBSetNoSignalFn(rgbHandle, noSignalFn, userData);
        }

        /// <summary>
        /// Called when the specified RGB-handle has determined that there is no signal present.
        /// </summary>
        /// <param name="rgbHandle">Rgb Handle.</param>
        /// <returns>Rgb Error Code.</returns>
        public RgbErrorCode NoSignal(IntPtr rgbHandle)
        {
            return RGBNoSignal(rgbHandle);
        }

        /// <summary>
        /// This function is used to specify the function to be called when the API determines that there is no signal.
        /// The function is to be used if the user wishes to draw text or a bitmap using functions not available to RGBNoSignal,
        /// for example if the RGB_WindowFlags(See RGBStart parameter WindowFlags) specified RGB_DirectDraw the user may wish
        /// to draw the 'no signal message' directly to the surface using DirectDraw.
        /// The complement to this is RGBSetNoSignalFn which allows strings or bitmaps to be provided to a pre-defined draw function belonging to the API.
        /// </summary>
        /// <param name="rgbHandle">Rgb Handle.</param>
        /// <param name="drawFn">Draw call back function.</param>
        /// <param name="userData">UData.</param>
        /// <returns>Rgb Error Code.</returns>
        public RgbErrorCode SetDrawNoSignalFn(IntPtr rgbHandle, CaptureDelegates.RgbDrawNoSignalCallBack drawFn, IntPtr userData)
        {
            return RGBSetDrawNoSignalFn(rgbHandle, drawFn, userData);
        }

        /// <summary>
        /// SetRGBInvalidSignalFn, allows the Rgb Handle to be associated with a Callback function to display
        /// appropriate user information when this handle detects an invalid signal across the input.
        /// </summary>
        /// <param name="rgbHandle">Rgb Handle.</param>
        /// <param name="invalidSignalFn">Callback function to execute if an invalid signal is present.</param>
        /// <param name="userData">User Data.</param>
        /// <returns>Rgb Error Code.</returns>
        public RgbErrorCode SetInvalidSignalFn(IntPtr rgbHandle, CaptureDelegates.RgbInvalidSignalCallBack invalidSignalFn, IntPtr userData)
        {
            return RGBSetInvalidSignalFn(rgbHandle, invalidSignalFn, userData);
        }

        /// <summary>
        /// Called when the specified RGB-handle has detected an invalid signal, supplying the horizontal and vertical clock values.
        /// </summary>
        /// <param name="rgbHandle">Rgb Handle.</param>
        /// <param name="horClock">Horizontal clock.</param>
        /// <param name="verClock">Vertical clock.</param>
        /// <returns>Rgb Error Code</returns>
        public RgbErrorCode InvalidSignal(IntPtr rgbHandle, uint horClock, uint verClock)
        {
            return RGBInvalidSignal(rgbHandle, horClock, verClock);
        }

        /// <summary>
        /// SetDrawInvalidSignalFn allows a user-defined function to draw messages when an invalid signal is detected,
        /// rather than specifying a fixed call back function as with InvalidSignalFn.
        /// </summary>
        /// <param name="rgbHandle">Rgb Handle.</param>
        /// <param name="drawFn">Draw Call back function.</param>
        /// <param name="userData">UData.</param>
        /// <returns>Rgb Error Code.</returns>
        public RgbErrorCode SetDrawInvalidSignalFn(IntPtr rgbHandle, CaptureDelegates.RgbDrawInvalidSignalCallBack drawFn, IntPtr userData)
        {
            return RGBSetDrawInvalidSignalFn(rgbHandle, drawFn, userData);
        }

        /// <summary>
        /// This function is used to specify a callback function to be called when an API internal error has occurred.
        /// SetRGBErrorFn allows the Rgb Handle to be associated with a Callback function to display appropriate user
        /// information when this library encounters internal errors. 
        /// </summary>
        /// <param name="rgbHandle">Rgb Handle.</param>
        /// <param name="errorFn">Callback function to Execute when an internal error is encountered.</param>
        /// <param name="userData">User Data.</param>
        /// <returns>Rgb Error Code.</returns>
        public RgbErrorCode SetErrorFn(IntPtr rgbHandle, CaptureDelegates.RgbErrorCallback errorFn, IntPtr userData)
        {
            return RGBSetErrorFn(rgbHandle, errorFn, userData);
        }

        /// <summary>
        /// SetRGBValueChangedFn allows the Rgb Handle to be associated with a Callback function to display appropriate user information when this library encounters a value greater than or
        /// less than the expected operating values.
        /// </summary>
        /// <param name="rgbHandle">Rgb Handle.</param>
        /// <param name="valueChangedFn">Callback function to execute when a value change occurs.</param>
        /// <param name="userData">User Data.</param>
        /// <returns>Rgb Error Code.</returns>
        public RgbErrorCode SetValueChangedFn(IntPtr rgbHandle, CaptureDelegates.RgbValueChangedCallBack valueChangedFn, IntPtr userData)
        {
            return RGBSetValueChangedFn(rgbHandle, valueChangedFn, userData);
        }

        /// <summary>
        /// Starts capturing.
        /// If the signal on the selected input for the RGB-handle is detected before RGBStart is called, capturing will start immediately.
        /// </summary>
        /// <param name="rgbHandle">Rgb Handle to start.</param>
        /// <returns>Rgb Error Code.</returns>
        /// <remarks>
        /// Once a call to RGBStart has successfully been made, a call to RGBStop should be made before calling RGBStart again.
        /// RGBStop should always be called before the RGB-handle is deallocated.
        /// </remarks>
        public RgbErrorCode StartCapture(IntPtr rgbHandle)
        {
            return RGBStartCapture(rgbHandle);
        }

        /// <summary>
        /// Stop Capturing.
        /// </summary>
        /// <param name="rgbHandle">Rgb Handle to stop.</param>
        /// <returns>Rgb Error Code.</returns>
        /// <remarks>
        /// Application should always call RGBStop before deallocating the RGB-handle.
        /// </remarks>
        public RgbErrorCode StopCapture(IntPtr rgbHandle)
        {
            return RGBStopCapture(rgbHandle);
        }

        /// <summary>
        /// Get the minimum colour (brightness and contrast) values which can be set for a particular input and associated video mode.
        /// </summary>
        /// <param name="rgbHandle">Rgb Handle.</param>
        /// <param name="brightnessRed">Minimum red colour brightness.</param>
        /// <param name="brightnessGreen">Minimum green colour brightness.</param>
        /// <param name="brightnessBlue">Minimum blue colour brightness.</param>
        /// <param name="contrastRed">Minimum red colour contrast.</param>
        /// <param name="contrastGreen">Minimum green colour contrast.</param>
        /// <param name="contrastBlue">Minimum blue colour contrast.</param>
        /// <returns>Rgb Error Code.</returns>
        public RgbErrorCode GetColourBalanceMinimum(IntPtr rgbHandle, out int brightnessRed, out int brightnessGreen, out int brightnessBlue, out int contrastRed, out int contrastGreen, out int contrastBlue)
        {
            return RGBGetColourBalanceMinimum(rgbHandle, out brightnessRed, out brightnessGreen, out brightnessBlue, out contrastRed, out contrastGreen, out contrastBlue);
        }

        /// <summary>
        /// Get the maximum colour brightness and contrast values which can be set for a particular input and associated video mode.
        /// </summary>
        /// <param name="rgbHandle">Rgb Handle.</param>
        /// <param name="brightnessRed">Maximum red colour brightness.</param>
        /// <param name="brightnessGreen">Maximum green colour brightness.</param>
        /// <param name="brightnessBlue">Maximum blue colour brightness.</param>
        /// <param name="contrastRed">Maximum red colour contrast.</param>
        /// <param name="contrastGreen">Maximum green colour contrast.</param>
        /// <param name="contrastBlue">Maximum blue colour contrast.</param>
        /// <returns>Rgb Error Code.</returns>
        public RgbErrorCode GetColourBalanceMaximum(IntPtr rgbHandle, out int brightnessRed, out int brightnessGreen, out int brightnessBlue, out int contrastRed, out int contrastGreen, out int contrastBlue)
        {
            return RGBGetColourBalanceMaximum(rgbHandle, out brightnessRed, out brightnessGreen, out brightnessBlue, out contrastRed, out contrastGreen, out contrastBlue);
        }

        /// <summary>
        /// Get the default colour brightness and contrast values for a particular input and associated video mode.
        /// </summary>
        /// <param name="rgbHandle">Rgb Handle.</param>
        /// <param name="brightnessRed">Default red colour brightness.</param>
        /// <param name="brightnessGreen">Default green colour brightness.</param>
        /// <param name="brightnessBlue">Default blue colour brightness.</param>
        /// <param name="contrastRed">Default red colour contrast.</param>
        /// <param name="contrastGreen">Default green colour contrast.</param>
        /// <param name="contrastBlue">Default blue colour contrast.</param>
        /// <returns>Rgb Error Code.</returns>
        public RgbErrorCode GetColourBalanceDefault(IntPtr rgbHandle, out int brightnessRed, out int brightnessGreen, out int brightnessBlue, out int contrastRed, out int contrastGreen, out int contrastBlue)
        {
            return RGBGetColourBalanceDefault(rgbHandle, out brightnessRed, out brightnessGreen, out brightnessBlue, out contrastRed, out contrastGreen, out contrastBlue);
        }

        /// <summary>
        /// Gets the current colour brightness and contrast values for a particular input and associated video mode.
        /// </summary>
        /// <param name="rgbHandle">Rgb Handle.</param>
        /// <param name="brightnessRed">Current red colour brightness.</param>
        /// <param name="brightnessGreen">Current green colour brightness.</param>
        /// <param name="brightnessBlue">Current blue colour brightness.</param>
        /// <param name="contrastRed">Current red colour contrast.</param>
        /// <param name="contrastGreen">Current green colour contrast.</param>
        /// <param name="contrastBlue">Current blue colour contrast.</param>
        /// <returns>Rgb Error Code.</returns>
        public RgbErrorCode GetColourBalance(IntPtr rgbHandle, out int brightnessRed, out int brightnessGreen, out int brightnessBlue, out int contrastRed, out int contrastGreen, out int contrastBlue)
        {
            return RGBGetColourBalance(rgbHandle, out brightnessRed, out brightnessGreen, out brightnessBlue, out contrastRed, out contrastGreen, out contrastBlue);
        }

        /// <summary>
        /// Sets the colour brightness and contrast for a particular input and associated video mode.
        /// </summary>
        /// <param name="rgbHandle">Rgb Handle.</param>
        /// <param name="brightnessRed">Red colour brightness to set.</param>
        /// <param name="brightnessGreen">Green colour brightness to set.</param>
        /// <param name="brightnessBlue">Blue colour brightness to set.</param>
        /// <param name="contrastRed">Red colour contrast to set.</param>
        /// <param name="contrastGreen">Green colour contrast to set.</param>
        /// <param name="contrastBlue">Blue colour contrast to set.</param>
        /// <returns>Rgb Error Code.</returns>
        public RgbErrorCode SetColourBalance(IntPtr rgbHandle, int brightnessRed, int brightnessGreen, int brightnessBlue, int contrastRed, int contrastGreen, int contrastBlue)
        {
            return RGBSetColourBalance(rgbHandle, brightnessRed, brightnessGreen, brightnessBlue, contrastRed, contrastGreen, contrastBlue);
        }

        /// <summary>
        /// Get Mode Info for the specified rgb-handle.
        /// </summary>
        /// <param name="rgbHandle">Rgb Handle.</param>
        /// <param name="nativeModeInfo">Rgb Native Mode Info to populate.</param>
        /// <returns>Rgb Error Code.</returns>
        public RgbErrorCode GetModeInfo(IntPtr rgbHandle, ref RgbNativeModeInfo nativeModeInfo)
        {
            return RGBGetModeInfo(rgbHandle, ref nativeModeInfo);
        }

        /// <summary>
        /// Sets the specified widths of the playback window or decompression frames.
        /// </summary>
        /// <param name="rgbHandle">Rgb Handle.</param>
        /// <param name="width">Width.</param>
        /// <param name="height">Height.</param>
        /// <returns>Rgb Error Code.</returns>
        public RgbErrorCode SetOutputSize(IntPtr rgbHandle, uint width, uint height)
        {
            return RGBSetOutputSize(rgbHandle, width, height);
        }

        /// <summary>
        /// Gets the specified widths of the playback window or decompression frames.
        /// </summary>
        /// <param name="rgbHandle">Rgb Handle.</param>
        /// <param name="width">Output Width.</param>
        /// <param name="height">Output Height.</param>
        /// <returns>Rgb Error Code.</returns>
        public RgbErrorCode GetOutputSize(IntPtr rgbHandle, out uint width, out uint height)
        {
            return RGBGetOutputSize(rgbHandle, out width, out height);
        }


        /// <summary>
        /// Switch between direct copy and DIB section by specifying an 'enable' boolean.
        /// RGBUseOutputBuffers affects the copying algorithm used and needs to be called only when
        /// it is necessary to switch between direct copy and DIB.By specifing an 'enable' value of 1 permits the use of
        /// DIB sections while specifying 0 the direct copy algorithm.
        /// </summary>
        /// <param name="rgbHandle">Rgb Handle.</param>
        /// <param name="enable">1 or 0.</param>
        /// <returns>Rgb Error Code</returns>
        /// <remarks>
        /// Only valid if RGBChainOutputBuffer or ProvideOutputBuffer are used. It has no effect if the default playback to a DirectDraw surface is used.
        /// If specifing RGB_CSCModeHardware as the colour space conversion mode then the RGB_Direct mode is always used and RGBUseOutputBuffers has no effect.
        /// </remarks>
        public RgbErrorCode UseOutputBuffers(IntPtr rgbHandle, int enable)
        {
            return RGBUseOutputBuffers(rgbHandle, enable);
        }

        /// <summary>
        /// Attach a DIB section to a channel.
        /// It chains in bitmaps to copy to and describes the bitmap that is chained in.
        /// </summary>
        /// <param name="rgbHandle">Rgb Handle.</param>
        /// <param name="bitInfo">Bit Info.</param>
        /// <param name="bitmapBits">Bitmap Bits.</param>
        /// <returns>Rgb Error Code</returns>
        /// <remarks>
        /// This function is retained only for backward compatibility.
        /// </remarks>
        public RgbErrorCode ChainOutputBuffer(IntPtr rgbHandle, IntPtr bitInfo, IntPtr bitmapBits)
        {
            return RGBChainOutputBuffer(rgbHandle, bitInfo, bitmapBits);
        }

        /// <summary>
        /// Sets the type of deinterlacing required prior to compression.
        /// </summary>
        /// <param name="rgbHandle">Rgb Handle.</param>
        /// <param name="value">Interlacing Type.</param>
        /// <returns>Rgb Error Code.</returns>
        public RgbErrorCode SetDeinterlace(IntPtr rgbHandle, Interlacing value)
        {
            return RGBSetDeinterlace(rgbHandle, value);
        }

        /// <summary>
        /// Gets the type of deinterlacing required prior to compression.
        /// </summary>
        /// <param name="rgbHandle">Rgb Handle.</param>
        /// <param name="value">Interlacing Type.</param>
        /// <returns>Rgb Error Code.</returns>
        public RgbErrorCode GetDeinterlace(IntPtr rgbHandle, out Interlacing value)
        {
            return RGBGetDeinterlace(rgbHandle, out value);
        }

        /// <summary>
        /// Gets a boolean value to indicate whether YUV is supported..
        /// </summary>
        /// <param name="supported">YUV Supported.</param>
        /// <returns>Rgb Error Code.</returns>
        public RgbErrorCode IsYUVSupported(out int supported)
        {
            return RGBIsYUVSupported(out supported);
        }

        /// <summary>
        /// Gets a boolean value to indicate whether deinterlacing is supported..
        /// </summary>
        /// <param name="supported">Deinterlacing Supported.</param>
        /// <returns>Rgb Error Code.</returns>
        public RgbErrorCode IsDeinterlaceSupported(out int supported)
        {
            return RGBIsDeinterlaceSupported(out supported);
        }

        /// <summary>
        /// This function gets the current capture standard.
        /// </summary>
        /// <param name="rgbHandle">Rgb Handle.</param>
        /// <param name="value">Video Standard.</param>
        /// <returns>Rgb Error Code.</returns>
        public RgbErrorCode GetVideoStandard(IntPtr rgbHandle, out VideoStandard value)
        {
            return RGBGetVideoStandard(rgbHandle, out value);
        }

        /// <summary>
        /// Checks a requested value is valid.
        /// </summary>
        /// <param name="rgbHandle">Rgb Handle.</param>
        /// <param name="value">Video Standard.</param>
        /// <returns>Rgb Error Code.</returns>
        public RgbErrorCode TestVideoStandard(IntPtr rgbHandle, VideoStandard value)
        {
            return RGBTestVideoStandard(rgbHandle, value);
        }

        /// <summary>
        /// Sets which video standard to start capturing.
        /// </summary>
        /// <param name="rgbHandle">Rgb Handle.</param>
        /// <param name="value">Video Standard.</param>
        /// <returns>Rgb Error Code.</returns>
        public RgbErrorCode SetVideoStandard(IntPtr rgbHandle, VideoStandard value)
        {
            return RGBSetVideoStandard(rgbHandle, value);
        }

        /// <summary>
        /// This function yields the minimum saturation setting.
        /// </summary>
        /// <param name="rgbHandle">Rgb Handle.</param>
        /// <param name="value">Min Saturation.</param>
        /// <returns>Rgb Error Code.</returns>
        public RgbErrorCode GetSaturationMinimum(IntPtr rgbHandle, out int value)
        {
            return RGBGetSaturationMinimum(rgbHandle, out value);
        }

        /// <summary>
        /// This function yields the maximum saturation setting for the input and associated video mode
        /// </summary>
        /// <param name="rgbHandle">Rgb Handle.</param>
        /// <param name="value">Max Saturation.</param>
        /// <returns>Rgb Error Code.</returns>
        public RgbErrorCode GetSaturationMaximum(IntPtr rgbHandle, out int value)
        {
            return RGBGetSaturationMaximum(rgbHandle, out value);
        }

        /// <summary>
        /// This function yields the default saturation setting for the selected input and current video mode.
        /// </summary>
        /// <param name="rgbHandle">Rgb Handle.</param>
        /// <param name="value">Default Saturation.</param>
        /// <returns>Rgb Error Code.</returns>
        public RgbErrorCode GetSaturationDefault(IntPtr rgbHandle, out int value)
        {
            return RGBGetSaturationDefault(rgbHandle, out value);
        }

        /// <summary>
        /// This function yields the current saturation setting for the specified rgb handle and current input and video mode.
        /// </summary>
        /// <param name="rgbHandle">Rgb Handle.</param>
        /// <param name="value">Saturation Value.</param>
        /// <returns>Rgb Error Code.</returns>
        public RgbErrorCode GetSaturation(IntPtr rgbHandle, out int value)
        {
            return RGBGetSaturation(rgbHandle, out value);
        }

        /// <summary>
        /// This function Sets the saturation for the specified rgb-handle and current input and video mode to the supplied value.
        /// </summary>
        /// <param name="rgbHandle">Rgb Handle.</param>
        /// <param name="value">Value to set</param>
        /// <returns>Rgb Error Code.</returns>
        public RgbErrorCode SetSaturation(IntPtr rgbHandle, int value)
        {
            return RGBSetSaturation(rgbHandle, value);
        }

        /// <summary>
        /// This function yields the minimum hue for the specified rgb-handle and current input and video mode.
        /// </summary>
        /// <param name="rgbHandle">Rgb Handle.</param>
        /// <param name="value">Minimum hue</param>
        /// <returns>Rgb Error Code.</returns>
        public RgbErrorCode GetHueMinimum(IntPtr rgbHandle, out int value)
        {
            return RGBGetHueMinimum(rgbHandle, out value);
        }

        /// <summary>
        /// This function yields the maximum hue for the specified rgb-handle and current input and video mode.
        /// </summary>
        /// <param name="rgbHandle">Rgb Handle.</param>
        /// <param name="value">Maximum hue</param>
        /// <returns>Rgb Error Code.</returns>
        public RgbErrorCode GetHueMaximum(IntPtr rgbHandle, out int value)
        {
            return RGBGetHueMaximum(rgbHandle, out value);
        }

        /// <summary>
        /// This function yields the default hue for the specified rgb-handle and current input and video mode.
        /// </summary>
        /// <param name="rgbHandle">Rgb Handle.</param>
        /// <param name="value">Default hue</param>
        /// <returns>Rgb Error Code.</returns>
        public RgbErrorCode GetHueDefault(IntPtr rgbHandle, out int value)
        {
            return RGBGetHueDefault(rgbHandle, out value);
        }

        /// <summary>
        /// This function yields the current hue for the specified rgb-handle and current input and video mode.
        /// </summary>
        /// <param name="rgbHandle">Rgb Handle.</param>
        /// <param name="value">Current hue</param>
        /// <returns>Rgb Error Code.</returns>
        public RgbErrorCode GetHue(IntPtr rgbHandle, out int value)
        {
            return RGBGetHue(rgbHandle, out value);
        }

        /// <summary>
        /// This function Sets the hue for the specified rgb-handle and current input and video mode to the supplied value.
        /// </summary>
        /// <param name="rgbHandle">Rgb Handle.</param>
        /// <param name="value">Value to set</param>
        /// <returns>Rgb Error Code.</returns>
        public RgbErrorCode SetHue(IntPtr rgbHandle, int value)
        {
            return RGBSetHue(rgbHandle, value);
        }

        /// <summary>
        /// This function returns the input signal type
        /// </summary>
        /// <param name="input">Input Index.</param>
        /// <param name="signalType">Signal Type.</param>
        /// <param name="captureWidth">Capture Width.</param>
        /// <param name="captureHeight">Capture Height.</param>
        /// <param name="refreshRate">Refresh Rate.</param>
        /// <returns>Rgb Error Code.</returns>
        public RgbErrorCode GetInputSignalType(int input, out SignalType signalType, out uint captureWidth, out uint captureHeight, out uint refreshRate)
        {
            return RGBGetInputSignalType(input, out signalType, out captureWidth, out captureHeight, out refreshRate);
        }

        /// <summary>
        /// This function determines whether the input is capable of ‘seeing’ an analogue VGA transmission.It returns RGB_Yes or RGB_No.
        /// </summary>
        /// <param name="input">Input Index.</param>
        /// <param name="value">Whether VGA is supported..</param>
        /// <returns>Rgb Error Code.</returns>
        public RgbErrorCode InputIsVGASupported(uint input, out int value)
        {
            return RGBInputIsVGASupported(input, out value);
        }

        /// <summary>
        /// This function determines whether the input is capable of ‘seeing’ a digital, TMDS transmission.It returns RGB_Yes or RGB_No.
        /// </summary>
        /// <param name="input">Input Index.</param>
        /// <param name="value">Whether DVI is supported..</param>
        /// <returns>Rgb Error Code.</returns>
        public RgbErrorCode InputIsDVISupported(uint input, out int value)
        {
            return RGBInputIsDVISupported(input, out value);
        }

        /// <summary>
        /// This function determines whether the input is capable of ‘seeing’ an analogue YUV, component, video transmission.It returns RGB_Yes or RGB_No .
        /// </summary>
        /// <param name="input">Input Index.</param>
        /// <param name="value">Whether Component is supported</param>
        /// <returns>Rgb Error Code.</returns>
        public RgbErrorCode InputIsComponentSupported(uint input, out int value)
        {
            return RGBInputIsComponentSupported(input, out value);
        }

        /// <summary>
        /// This function determines whether the input is capable of ‘seeing’ an analogue YUV, composite, video transmission.It returns RGB_Yes or RGB_No.
        /// </summary>
        /// <param name="input">Input index.</param>
        /// <param name="value">Whether Composite is supported..</param>
        /// <returns>Rgb Error Code.</returns>
        public RgbErrorCode InputIsCompositeSupported(uint input, out int value)
        {
            return RGBInputIsCompositeSupported(input, out value);
        }

        /// <summary>
        /// This function determines whether the input is capable of ‘seeing’ an analogue YUV, S-video, video transmission.It returns RGB_Yes or RGB_No.
        /// </summary>
        /// <param name="input">Input Index.</param>
        /// <param name="value">Whether SVideo is supported.</param>
        /// <returns>Rgb Error Code.</returns>
        public RgbErrorCode InputIsSVideoSupported(uint input, out int value)
        {
            return RGBInputIsSVideoSupported(input, out value);
        }

        /// <summary>
        /// This function determines whether the input is capable of ‘seeing’ a digital, SDI transmission.It returns RGB_Yes or RGB_No.
        /// </summary>
        /// <param name="input">Input index.</param>
        /// <param name="isSupported">Whether SDI is supported.</param>
        /// <returns>Rgb Error Code.</returns>
        public RgbErrorCode InputIsSDISupported(uint input, out int isSupported)
        {
            return RGBInputIsSDISupported(input, out isSupported);
        }

        /// <summary>
        /// This function determines whether the input is capable of ‘seeing’ a digital, dual link - TMDS transmission.
        /// It returns RGB_Yes or RGB_No.
        /// </summary>
        /// <param name="input">Input Index.</param>
        /// <param name="isSupported">Whether dual link DVI is supported.</param>
        /// <returns>Rgb Error Code.</returns>
        public RgbErrorCode InputIsDualLinkDVISupported(uint input, out int isSupported)
        {
            return RGBInputIsDualLinkDVISupported(input, out isSupported);
        }

        /// <summary>
        /// This function determines whether the input is capable of ‘seeing’ a DisplayPort transmission.
        /// </summary>
        /// <param name="input">Input Index.</param>
        /// <param name="isSupported">Whether DisplayPort is supported.</param>
        /// <returns>Rgb Error Code.</returns>
        public RgbErrorCode InputIsDisplayPortSupported(uint input, out int isSupported)
        {
            return RGBInputIsDisplayPortSupported(input, out isSupported);
        }

        /// <summary>
        /// This function gets the maximum pixel clock that can be handled by this input. 
        /// </summary>
        /// <param name="input">Input Index.</param>
        /// <param name="maximumPixelClock">Maximum allowed hardware pixel clock.</param>
        /// <returns>Rgb Error Code.</returns>
        /// <remarks> This value should be independent of the display device. </remarks>
        public RgbErrorCode InputGetMaximumPixelClock(uint input, out uint maximumPixelClock)
        {
            return RGBInputGetMaximumPixelClock(input, out maximumPixelClock);
        }

        /// <summary>
        /// SetRGBNoSignalTextW sets the string to display when there
        /// is no signal on the input connector.
        /// </summary>
        /// <param name="text">message to user.</param>
        /// <returns>Rgb Error Code.</returns>
        public RgbErrorCode SetNoSignalTextW(string text)
        {
            return RGBSetNoSignalTextW(text);
        }

        /// <summary>
        /// SetRGBInvalidSignalTextW sets the string to display
        /// when an invalid signal is detected on the input connector.
        /// </summary>
        /// <param name="text">Text to Display..</param>
        /// <returns>Rgb Error Code.</returns>
        public RgbErrorCode SetInvalidSignalTextW(string text)
        {
            return RGBSetInvalidSignalTextW(text);
        }

        /// <summary>
        /// Sets the background colour to use when there is no signal.
        /// </summary>
        /// <param name="cBackground">Colour to set.</param>
        /// <returns>Rgb Error Code.</returns>
        public RgbErrorCode SetNoSignalBackground(uint cBackground)
        {
            return RGBSetNoSignalBackground(cBackground);
        }

        /// <summary>
        /// Gets the image rotation required for the capture of the frame
        /// </summary>
        /// <param name="rgbHandle">Rgb Handle.</param>
        /// <param name="rotationAngle">Rotation angle required for the frame.</param>
        /// <returns>Rgb Error Code.</returns>
        public RgbErrorCode GetRotation(IntPtr rgbHandle, out RotationAngle rotationAngle)
        {
            return RGBGetRotation(rgbHandle, out rotationAngle);
        }

        /// <summary>
        /// Rotates the input captured image by the required angle before a capture.
        /// </summary>
        /// <param name="rgbHandle">Rgb Handle</param>
        /// <param name="rotationAngle">Rotation angle required for the frame.</param>
        /// <returns>Rgb Error Code.</returns>
        public RgbErrorCode SetRotation(IntPtr rgbHandle, RotationAngle rotationAngle)
        {
            return RGBSetRotation(rgbHandle, rotationAngle);
        }

        /// <summary>
        /// Function to determine if image rotation is supported on a particular capture card and/or driver.
        /// </summary>
        /// <param name="rgbHandle">Rgb Handle</param>
        /// <param name="value">1: yes; 0 - no.</param>
        /// <returns>Rgb Error Code.</returns>
        public RgbErrorCode IsRotationSupported(IntPtr rgbHandle, out int value)
        {
            return RGBIsRotationSupported(rgbHandle, out value);
        }

        /// <summary>
        /// Sets the background colour to use when an invalid signal is detected.
        /// </summary>
        /// <param name="cBackground">Colour to set.</param>
        /// <returns>Rgb Error Code.</returns>
        public RgbErrorCode SetInvalidSignalBackground(uint cBackground)
        {
            return RGBSetInvalidSignalBackground(cBackground);
        }

        /// <summary>
        /// Adds the current mode to the mode store.
        /// </summary>
        /// <param name="rgbHandle">Rgb Handle</param>
        /// <param name="isPrivate">Whether the mode is to be added as a private mode</param>
        /// <returns>Rgb Error Code.</returns>
        /// <remarks>
        /// If isPrivate true, mode will be added as a private mode; if false, mode will become public mode.
        /// </remarks>
        public RgbErrorCode AddModeToModeStore(IntPtr rgbHandle, [MarshalAs(UnmanagedType.Bool)]bool isPrivate)
        {
            return RGBAddModeToModeStore(rgbHandle, isPrivate);
        }

        /// <summary>
        /// Delete current mode from mode store.
        /// </summary>
        /// <param name="rgbHandle">Rgb Handle</param>
        /// <param name="isPrivate">Whether the mode is to be deleted as a private mode</param>
        /// <returns>Rgb Error Code.</returns>
        public RgbErrorCode DeleteModeFromModeStore(IntPtr rgbHandle, [MarshalAs(UnmanagedType.Bool)]bool isPrivate)
        {
            return RGBDeleteModeFromModeStore(rgbHandle, isPrivate);
        }

        /// <summary>
        /// Sets the required link rate for the given input. In early implementations of DP this function will be a no-operation.
        /// </summary>
        /// <param name="rgbHandle">Rgb Handle.</param>
        /// <param name="value">Value to set.</param>
        /// <returns>Rgb Error Code.</returns>
        public RgbErrorCode SetLinkRate(IntPtr rgbHandle, LinkRate value)
        {
            return RGBSetLinkRate(rgbHandle, value);
        }

        /// <summary>
        /// Gets the required link rate for the given input.In early implementations of DP this function will be a no-operation.
        /// </summary>
        /// <param name="rgbHandle">Rgb Handle.</param>
        /// <param name="value">Value to get.</param>
        /// <returns>Rgb Error Code.</returns>
        public RgbErrorCode GetLinkRate(IntPtr rgbHandle, ref LinkRate value)
        {
            return RGBGetLinkRate(rgbHandle, ref value);
        }

        /// <summary>
        /// Returns a boolean value to indicate whether the selected input handles DisplayPort incoming signals with adjustable link
        /// rates and number of lanes.Virtual DisplayPort connectors will return FALSE.
        /// </summary>
        /// <param name="input">Input Index.</param>
        /// <param name="supported">Whether the feature is supported.</param>
        /// <returns>Rgb Error Code.</returns>
        public RgbErrorCode InputIsLinkRateSupported(uint input, out int supported)
        {
            return RGBInputIsLinkRateSupported(input, out supported);
        }

        /// <summary>
        /// This function determines whether EDID is supported.
        /// </summary>
        /// <param name="isSupported">Rgb_Yes is support available.</param>
        /// <returns>Rgb Error Code.</returns>
        public RgbErrorCode IsEDIDSupported(ref int isSupported)
        {
            return RGBIsEDIDSupported(ref isSupported);
        }

        /// <summary>
        /// This function gets the EDID data from the input.
        /// </summary>
        /// <param name="input">Input index.</param>
        /// <param name="edid">Pointer to a buffer of nChars * 2 supporting Unicode.</param>
        /// <param name="pnChars">Number of characters in the edid array.</param>
        /// <returns>Rgb Error Code.</returns>
        public RgbErrorCode GetEDID(uint input, IntPtr edid, ref uint pnChars)
        {
            return RGBGetEDID(input, edid, ref pnChars);
        }

        /// <summary>
        /// This function sets the EDID data to the input.
        /// </summary>
        /// <param name="input">Input index.</param>
        /// <param name="edid">Pointer to a buffer of nChars * 2 supporting Unicode.</param>
        /// <param name="nChars">Number of characters in the edid array.</param>
        /// <returns>Rgb Error Code.</returns>
        public RgbErrorCode SetEDID(uint input, IntPtr edid, uint nChars)
        {
            return RGBSetEDID(input, edid, nChars);
        }

        /// <summary>
        /// This function determines whether EDID is enabled on the input.
        /// </summary>
        /// <param name="input">Input Index.</param>
        /// <param name="pbEnabled">TRUE if enabled; FALSE if disabled.</param>
        /// <returns>Rgb Error Code.</returns>
        public RgbErrorCode IsEDIDEnabled(uint input, ref uint pbEnabled)
        {
            return RGBIsEDIDEnabled(input, ref pbEnabled);
        }

        /// <summary>
        /// This function supports the resetting to default of the EDID data.
        /// </summary>
        /// <param name="input">Input Index.</param>
        /// <returns>Rgb Error Code.</returns>
        public RgbErrorCode ResetEDID(uint input)
        {
            return RGBResetEDID(input);
        }

        /// <summary>
        /// This function sets the signal detection mode for the capture hardware.
        /// </summary>
        /// <param name="input">Input Index.</param>
        /// <param name="method">Signal Detect value.</param>
        /// <returns>Rgb Error Code.</returns>
        /// <remarks>
        /// See also RGBGetSignalDetectionMethod, RGBIsSignalDetectionMethodSupported.
        /// </remarks>
        public RgbErrorCode SetSignalDetectionMethod(uint input, SignalDetect method)
        {
            return RGBSetSignalDetectionMethod(input, method);
        }

        /// <summary>
        /// Gets the signal detection mode for the capture hardware.
        /// </summary>
        /// <param name="input">Input Index.</param>
        /// <param name="method">Signal Detect value.</param>
        /// <returns>Rgb Error Code.</returns>
        /// <remarks>
        /// See also RGBSetSignalDetectionMethod, RGBIsSignalDetectionMethodSupported.
        /// </remarks>
        public RgbErrorCode GetSignalDetectionMethod(uint input, ref SignalDetect method)
        {
            return RGBGetSignalDetectionMethod(input, ref method);
        }

        /// <summary>
        /// This method tests whether setting the signal detection method is supported on the specified input.
        /// </summary>
        /// <param name="input">Input Index.</param>
        /// <param name="isSupported">Whether set method supported.</param>
        /// <returns>Rgb Error Code.</returns>
        /// <remarks>
        /// See also RGBGetSignalDetectionMethod.
        /// </remarks>
        public RgbErrorCode IsSignalDetectionMethodSupported(uint input, ref int isSupported)
        {
            return RGBIsSignalDetectionMethodSupported(input, ref isSupported);
        }

        /// <summary>
        /// This function sets the colour domain for a given input, which will be required if the colour domain cannot be
        /// correctly detected by the RGB capture API.
        /// </summary>
        /// <param name="rgbHandle">Rgb Handle.</param>
        /// <param name="value">Colour space.</param>
        /// <returns>Rgb Error Code.</returns>
        /// <remarks>
        /// The user must correctly specify the colour domain for
        /// the incoming signal, otherwise the image will be rendered incorrectly.
        /// </remarks>
        public RgbErrorCode SetColourDomain(IntPtr rgbHandle, ColourSpace value)
        {
            return RGBSetColourDomain(rgbHandle, value);
        }

        /// <summary>
        /// This function gets the colour domain for the input.
        /// Use RGBGetColourDomainDefault to get the default colour domain.
        /// </summary>
        /// <param name="rgbHandle">Rgb Handle.</param>
        /// <param name="value">Colour Space.</param>
        /// <returns>Rgb Error Code.</returns>
        public RgbErrorCode GetColourDomain(IntPtr rgbHandle, ref ColourSpace value)
        {
            return RGBGetColourDomain(rgbHandle, ref value);
        }

        /// <summary>
        /// This function gets the default colour domain for the input, If any.
        /// </summary>
        /// <param name="rgbHandle">Rgb Handle.</param>
        /// <param name="value">Current Colour space.</param>
        /// <returns>Rgb Error Code.</returns>
        public RgbErrorCode GetColourDomainDefault(IntPtr rgbHandle, ref ColourSpace value)
        {
            return RGBGetColourDomainDefault(rgbHandle, ref value);
        }

        /// <summary>
        /// This function gets the colour space that was detected for the input.
        /// </summary>
        /// <param name="rgbHandle">Rgb Handle.</param>
        /// <param name="value">Current Colour space.</param>
        /// <returns>Rgb Error Code.</returns>
        public RgbErrorCode GetColourDomainDetect(IntPtr rgbHandle, out ColourSpace value)
        {
            return RGBGetColourDomainDetect(rgbHandle, out value);
        }

        /// <summary>
        /// InputIsMediaSampleTypeSupported determines whether the specified media sample type and subtype are supported by
        /// the selected input or not.
        /// </summary>
        /// <param name="input">Input Index.</param>
        /// <param name="majorType">Major Type.</param>
        /// <param name="subType">Sub type.</param>
        /// <param name="isSupported">Whether is supported.</param>
        /// <returns>Rgb Error Code.</returns>
        public RgbErrorCode InputIsMediaSampleTypeSupported(uint input, SolletroMediaSampleType majorType, SolletroMediaSampleSubtype subType, out int isSupported)
        {
            return RGBInputIsMediaSampleTypeSupported(input, majorType, subType, out isSupported);
        }

        /// <summary>
        /// This function gets the actual capture frame rate selected in the card. 
        /// </summary>
        /// <param name="rgbHandle">Rgb Handle.</param>
        /// <param name="rate">Capture Rate.</param>
        /// <returns>Rgb Error Code.</returns>
        public RgbErrorCode GetCaptureRate(IntPtr rgbHandle, out uint rate)
        {
            return RGBGetCaptureRate(rgbHandle, out rate);
        }

        /// <summary>
        /// This function gets the minimum equalisation value for the connected input.
        /// </summary>
        /// <param name="rgbHandle">Rgb Handle.</param>
        /// <param name="value">Min Value.</param>
        /// <returns>Rgb Error Code.</returns>
        public RgbErrorCode GetEqualisationMinimum(IntPtr rgbHandle, out uint value)
        {
            return RGBGetEqualisationMinimum(rgbHandle, out value);
        }

        /// <summary>
        /// This function gets the maximum equalisation value for the connected input.
        /// </summary>
        /// <param name="rgbHandle">Rgb Handle.</param>
        /// <param name="value">Max Value.</param>
        /// <returns>Rgb Error Code.</returns>
        public RgbErrorCode GetEqualisationMaximum(IntPtr rgbHandle, out uint value)
        {
            return RGBGetEqualisationMaximum(rgbHandle, out value);
        }

        /// <summary>
        ///  This function gets the default equalisation value for the selected input.
        /// </summary>
        /// <param name="rgbHandle">Rgb Handle.</param>
        /// <param name="value">Default Value.</param>
        /// <returns>Rgb Error Code.</returns>
        public RgbErrorCode GetEqualisationDefault(IntPtr rgbHandle, out uint value)
        {
            return RGBGetEqualisationDefault(rgbHandle, out value);
        }

        /// <summary>
        /// This function gets the current equalisation value for the selected input.
        /// </summary>
        /// <param name="rgbHandle">Rgb Handle.</param>
        /// <param name="value">Current Value.</param>
        /// <returns>Rgb Error Code.</returns>
        public RgbErrorCode GetEqualisation(IntPtr rgbHandle, out uint value)
        {
            return RGBGetEqualisation(rgbHandle, out value);
        }

        /// <summary>
        /// This function sets the equalisation value for the selected input.
        /// </summary>
        /// <param name="rgbHandle">Rgb Handle.</param>
        /// <param name="value">Equalisation Level.</param>
        /// <returns>Rgb Error Code.</returns>
        public RgbErrorCode SetEqualisation(IntPtr rgbHandle, uint value)
        {
            return RGBSetEqualisation(rgbHandle, value);
        }

        /// <summary>
        /// This function returns a boolean value to indicate whether the selected input supports equalisation or not.
        /// </summary>
        /// <param name="input">input index.</param>
        /// <param name="value">Equalization is supported.</param>
        /// <returns>Rgb Error Code.</returns>
        public RgbErrorCode InputIsEqualisationSupported(uint input, out int value)
        {
            return RGBInputIsEqualisationSupported(input, out value);
        }

        /// <summary>
        /// This function returns a boolean value to indicate whether the selected input
        /// supports live streaming.
        /// </summary>
        /// <param name="input">Input Index</param>
        /// <param name="value">Whether Live stream is supported.</param>
        /// <returns>Rgb Error Code.</returns>
        public RgbErrorCode InputIsLiveStreamSupported(uint input, out int value)
        {
            return RGBInputIsLiveStreamSupported(input, out value);
        }

        /// <summary>
        /// Gets the live stream status of the selected input.
        /// </summary>
        /// <param name="input">Input Index.</param>
        /// <param name="value">whether live streaming is being used.</param>
        /// <returns>Rgb Error Code.</returns>
        public RgbErrorCode GetLiveStream(uint input, out LiveStreamStatus value)
        {
            return RGBGetLiveStream(input, out value);
        }

        /// <summary>
        /// Sets the live stream status of the selected input.
        /// </summary>
        /// <param name="input">Input Index.</param>
        /// <param name="value">whether live streaming is being used.</param>
        /// <returns>Rgb Error Code.</returns>
        public RgbErrorCode SetLiveStream(uint input, LiveStreamStatus value)
        {
            return RGBSetLiveStream(input, value);
        }

        /// <summary>
        /// This function enables or disables taking a brief snapshot of an input in the background.
        /// </summary>
        /// <param name="enable">Whether to enable snapshot or not..</param>
        /// <returns>Rgb Error Code.</returns>
        public RgbErrorCode EnableInputSnapshot(int enable)
        {
            return RGBEnableInputSnapshot(enable);
        }

        /// <summary>
        /// This function determines whether the input snapshot is enabled or not.
        /// </summary>
        /// <param name="isEnabled">Whether snapshot enabled or not.</param>
        /// <returns>Rgb Error Code.</returns>
        public RgbErrorCode IsInputSnapshotEnabled(out int isEnabled)
        {
            return RGBIsInputSnapshotEnabled(out isEnabled);
        }

        /// <summary>
        /// This function gets the input status.
        /// </summary>
        /// <param name="input">Input Index.</param>
        /// <param name="value">Input status.</param>
        /// <returns>Rgb Error Code.</returns>
        public RgbErrorCode InputGetStatus(uint input, out RgbInputStatus value)
        {
            return RGBInputGetStatus(input, out value);
        }

        /// <summary>
        /// This function determines whether the selected capture hardware and associated DisplayPort Input supports ganging or not.
        /// </summary>
        /// <param name="input">Input Index.</param>
        /// <param name="isSupported">IS gang type supported.</param>
        /// <returns>Rgb Error Code.</returns>
        public RgbErrorCode IsGangingSupported(uint input, out bool isSupported)
        {
            return RGBInputIsGangingSupported(input, out isSupported);
        }

        /// <summary>
        /// This function returns the Ganging type for the selected input.
        /// </summary>
        /// <param name="input">Input Index.</param>
        /// <param name="gangType">Ganging Type.</param>
        /// <returns>Rgb Error Code.</returns>
        public RgbErrorCode GetGangingType(uint input, out RgbGangType gangType)
        {
            return RGBInputGetGangingType(input, out gangType);
        }

        /// <summary>
        /// This function sets the ganging type for the selected input. Note this may 'disturb' the cable with the possibility that the DisplayPort will resend EDID data.
        /// </summary>
        /// <param name="input">Input Index.</param>
        /// <param name="gangType">Ganging Type.</param>
        /// <returns>Rgb Error Code.</returns>
        public RgbErrorCode SetGangingType(uint input, RgbGangType gangType)
        {
            return RGBInputSetGangingType(input, gangType);
        }

        /// <summary>
        /// This function determines whether the input supports the gang type specified.
        /// </summary>
        /// <param name="input">Input Index.</param>
        /// <param name="gangType">Ganging Type.</param>
        /// <param name="isSupported">Whether ganging is supported.</param>
        /// <returns>Rgb Error Code.</returns>
        public RgbErrorCode IsGangingTypeSupported(uint input, RgbGangType gangType, out int isSupported)
        {
            return RGBInputIsGangingTypeSupported(input, gangType, out isSupported);
        }

        /// <summary>
        /// This function returns a Boolean value to indicate whether HDCP is supported.
        /// </summary>
        /// <param name="isSupported">Whether HDCP is supported</param>
        /// <returns>Rgb Error Code.</returns>
        public RgbErrorCode IsHdcpSupported(out int isSupported)
        {
            return RGBIsHDCPSupported(out isSupported);
        }

        /// <summary>
        /// This function determines whether the input is capable of HDCP capture.
        /// </summary>
        /// <param name="input">Input Index.</param>
        /// <param name="isSupported">Whether HDCP is supported.</param>
        /// <returns>Rgb Error Code.</returns>
        public RgbErrorCode IsHdcpSupportedForInput(uint input, out int isSupported)
        {
            return RGBInputIsHDCPSupported(input, out isSupported);
        }

        /// <summary>
        /// This function sets the HDCP enable flag on the selected input.
        /// </summary>
        /// <param name="input">Input Index.</param>
        /// <param name="isEnabled">Whether HDCP is enabled.</param>
        /// <returns>Rgb Error Code.</returns>
        public RgbErrorCode SetHdcpStateForInput(uint input, int isEnabled)
        {
            return RGBInputSetHDCPEnabled(input, isEnabled);
        }

        /// <summary>
        /// This function gets the state of the HDCP enabled flag on the selected input.
        /// </summary>
        /// <param name="input">Input Index.</param>
        /// <param name="isEnabled">Whether HDCP is enabled.</param>
        /// <returns>Rgb Error Code.</returns>
        public RgbErrorCode GetHdcpStateForInput(uint input, out int isEnabled)
        {
            return RGBInputGetHDCPEnabled(input, out isEnabled);
        }

        /// <summary>
        /// This function determines whether the selected input and associated video source is HDCP protected or not.
        /// </summary>
        /// <param name="input">Input.</param>
        /// <param name="isProtected">Whether HDCP is protected.</param>
        /// <returns>Rgb Error Code.</returns>
        public RgbErrorCode IsInputHdcpProtected(uint input, out int isProtected)
        {
            return RGBInputIsHDCPProtected(input, out isProtected);
        }

        /// <summary>
        /// This function gets the input device type.
        /// </summary>
        /// <param name="input">Input.</param>
        /// <param name="pDeviceType">Device type.</param>
        /// <returns>Rgb Error Code.</returns>
        public RgbErrorCode RgbInputGetDeviceType(uint input, out RgbDeviceType pDeviceType)
        {
            return RGBInputGetDeviceType(input, out pDeviceType);
        }

        /// <summary>
        /// RGBInputGetBitmapSnapshot, if possible, take a snapshot of the current frame coming in from the specified input,
        /// convert the snapshot to an RGB bitmap, and return the RGB bitmap data through the callback.
        /// </summary>
        /// <param name="input">Input Index.</param>
        /// <param name="bitmapInfoheader">Bitmap Info Header.</param>
        /// <param name="bitmapBuffer">Bitmap buffer.</param>
        /// <param name="bitmapSnapshotFn">Bitmap Snapshot Callback function.</param>
        /// <param name="userData">user data.</param>
        /// <returns>Rgb Error Code.</returns>
        public RgbErrorCode RgbInputGetBitmapSnapshot(uint input, 
        IntPtr bitmapInfoheader,
        IntPtr bitmapBuffer,
        CaptureDelegates.RgbBitmapSnapshotCallBack bitmapSnapshotFn,
        ulong userData)
        {
                return RGBInputGetBitmapSnapshot(input, bitmapInfoheader, bitmapBuffer, bitmapSnapshotFn, userData);

        }
    }
}
