/*
 * Declares one static extern P/Invoke entry point per exported function of the native library
 * named by DllLocation, with no managed logic or state of its own. Every import returns an
 * RgbErrorCode, and any data comes back through out or ref parameters, so a caller checks that
 * code before trusting those values. Most calls take the IntPtr capture handle written by
 * RGBOpenInput. Others take an input number, an OSD handle from RGBCreateOSD, or nothing at all.
 * Because DllLocation is a bare file name, Windows resolves it through the normal DLL search order
 * on the first call, and a missing library surfaces there as DllNotFoundException. The using
 * aliases bind CaptureCard, VideoStandard, SignalDetect and SolletroEncodeLevel to specific types,
 * so those names cannot resolve to same-named types from the other imported namespaces.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;
using NativeAPIs.Shared.Rgb.Enums;
using NativeAPIs.Shared.Rgb.Structs;
using CaptureCard = NativeAPIs.Shared.Rgb.Enums.CaptureCard;
using VideoStandard = NativeAPIs.Shared.Rgb.VideoStandard;
using SignalDetect = NativeAPIs.Shared.Rgb.SignalDetect;
using SolletroEncodeLevel = NativeAPIs.Shared.Encode.Enums.SolletroEncodeLevel;

namespace NativeAPIs.RgbManaged.Capture.Native
{
    /// <summary>
    /// A class for marshalling unmanaged RGB Easy libary.
    /// </summary>
    public class RgbCaptureMarshalling
    {
        /// <summary>
        /// Name or path of Unmanaged RGB Easy library which should be loaded or searched in environment folders.
        /// </summary>
        private const string DllLocation = "rgbeasy.dll";

        /// <summary>
        /// Loads the memory and the resources needed to use the addressed Euresys Capture device.  If multiple Capture cards are installed, the Rgb_Load routine will use the Rgb_SetAdapter.
        /// </summary>
        /// <param name="rgbDllHandle">Handle to rgbeasy dll.</param>
        /// <returns><see cref="RgbErrorCode"/></returns>
        [DllImport(DllLocation, SetLastError = false, CharSet = CharSet.Auto)]
        internal static extern RgbErrorCode RGBLoad(out IntPtr rgbDllHandle);

        /// <summary>
        /// Loads the memory and the resources needed to use the addressed Euresys Capture device.  
        /// </summary>
        /// <param name="rgbDllHandle">Handle to rgbeasy dll.</param>
        /// <returns><see cref="RgbErrorCode"/>></returns>
        [DllImport(DllLocation, SetLastError = false, CharSet = CharSet.Auto)]
        internal static extern RgbErrorCode RGBLoadEx(out IntPtr rgbDllHandle, CaptureCard captureCard);

        /// <summary>
        /// Releases all the resources used by all the capture channels.
        /// </summary>
        /// <param name="rgbDllHandle">Handle to decoder dll.</param>
        /// <returns><see cref="RgbErrorCode"/>></returns>
        [DllImport(DllLocation, SetLastError = false, CharSet = CharSet.Auto)]
        internal static extern RgbErrorCode RGBFree(IntPtr rgbDllHandle);

        /// <summary>
        /// Gets the capture card in use.
        /// </summary>
        /// <param name="captureCard">Pointer to an application-allocated CaptureCard value that receives the information.</param>
        /// <returns></returns>
        [DllImport(DllLocation, SetLastError = false, CharSet = CharSet.Auto)]
        internal static extern RgbErrorCode RGBGetCaptureCard(out CaptureCard captureCard);

        /// <summary>
        /// Gets the number of input channels that are available through the capture card.
        /// </summary>
        /// <param name="numberOfInputs">The number of input channels available on the capture card.</param>
        /// <returns></returns>
        [DllImport(DllLocation, SetLastError = false, CharSet = CharSet.Auto)]
        internal static extern RgbErrorCode RGBGetNumberOfInputs(out uint numberOfInputs);

        /// <summary>
        /// Gets information about one of the input channels.
        /// </summary>
        /// <param name="input"></param>
        /// <param name="inputInfo"></param>
        /// <returns></returns>
        [DllImport(DllLocation, SetLastError = false, CharSet = CharSet.Auto)]
        internal static extern RgbErrorCode RGBGetInputInfo(uint input, [In, Out] ref RgbInputInfo inputInfo);

        /// <summary>
        /// Writes an opaque capture handle for the given input into rgbHandle, and that IntPtr is
        /// what every later rgbHandle parameter expects. An IntPtr carries no ownership, so the
        /// marshaller never releases it; the handle has to be handed back through RGBCloseInput or
        /// RGBCloseInputs.
        /// </summary>
        [DllImport(DllLocation, SetLastError = false, CharSet = CharSet.Auto)]
        internal static extern RgbErrorCode RGBOpenInput(uint input, out IntPtr rgbHandle);
        
        /// <summary>
        /// The handle is passed by value, so the caller's own copy is not cleared by this call. The
        /// caller has to drop or zero that variable itself to keep the closed value from being
        /// passed to later imports.
        /// </summary>
        [DllImport(DllLocation, SetLastError = false, CharSet = CharSet.Auto)]
        internal static extern RgbErrorCode RGBCloseInput(IntPtr rgbHandle);
        
        /// <summary>
        /// rgbHandleArray is a raw pointer, so the caller builds an unmanaged block of handles, for
        /// example with Marshal.AllocHGlobal or by pinning an IntPtr[], and passes its element
        /// count in inputs. Nothing checks that the count matches the block. For three open
        /// handles, inputs is 3 and the block is 3 * IntPtr.Size bytes, which is 24 in a 64-bit
        /// process.
        /// </summary>
        [DllImport(DllLocation, SetLastError = false, CharSet = CharSet.Auto)]
        internal static extern RgbErrorCode RGBCloseInputs(IntPtr rgbHandleArray, uint inputs);
        
        /// <summary>
        /// Only the handle crosses the boundary and only a status code comes back, so any outcome
        /// of the detection has to be read afterwards through the getters.
        /// </summary>
        [DllImport(DllLocation, SetLastError = false, CharSet = CharSet.Auto)]
        internal static extern RgbErrorCode RGBDetectInput(IntPtr rgbHandle);
        
        /// <summary>
        /// Rebinds an already open handle to another input number and writes no new handle, so the
        /// IntPtr from RGBOpenInput stays the one to close.
        /// </summary>
        [DllImport(DllLocation, SetLastError = false, CharSet = CharSet.Auto)]
        internal static extern RgbErrorCode RGBSetInput(IntPtr rgbHandle, uint input);
        
        /// <summary>
        /// Reads back the input number currently bound to the handle, the counterpart of
        /// RGBSetInput.
        /// </summary>
        [DllImport(DllLocation, SetLastError = false, CharSet = CharSet.Auto)]
        internal static extern RgbErrorCode RGBGetInput(IntPtr rgbHandle, out uint input);
        
         /// <summary>
         /// windowHandle is a raw Win32 window handle such as Control.Handle. Nothing on the
         /// managed side keeps that window alive for the native library. Passing IntPtr.Zero sends
         /// a null handle.
         /// </summary>
         [DllImport(DllLocation, SetLastError = false, CharSet = CharSet.Auto)]
        internal static extern RgbErrorCode RGBSetWindow(IntPtr rgbHandle, IntPtr windowHandle);

        /// <summary>
        /// Writes a window handle for this capture handle into windowHandle as a plain value, with
        /// no ownership attached.
        /// </summary>
        [DllImport(DllLocation, SetLastError = false, CharSet = CharSet.Auto)]
        internal static extern RgbErrorCode RGBGetWindow(IntPtr rgbHandle, out IntPtr windowHandle);
        
    /// <summary>
    /// Takes only the capture handle, so no capture settings are passed across by this reset.
    /// </summary>
    [DllImport(DllLocation, SetLastError = false, CharSet = CharSet.Auto)]
        internal static extern RgbErrorCode RGBResetCapture(IntPtr rgbHandle);
        
        /// <summary>
        /// Horizontal position uses signed int in all five of its calls, so negative offsets can be
        /// expressed, unlike the uint scale, width and height groups. The minimum and maximum bound
        /// what RGBSetHorPosition is expected to take.
        /// </summary>
        [DllImport(DllLocation, SetLastError = false, CharSet = CharSet.Auto)]
        internal static extern RgbErrorCode RGBGetHorPositionMinimum(IntPtr rgbHandle, out int value);
        
        /// <summary>
        /// Upper bound of the horizontal position range for this handle.
        /// </summary>
        [DllImport(DllLocation, SetLastError = false, CharSet = CharSet.Auto)]
        internal static extern RgbErrorCode RGBGetHorPositionMaximum(IntPtr rgbHandle, out int value);
        
        /// <summary>
        /// Default horizontal position, usable to put the setting back to a known value.
        /// </summary>
        [DllImport(DllLocation, SetLastError = false, CharSet = CharSet.Auto)]
        internal static extern RgbErrorCode RGBGetHorPositionDefault(IntPtr rgbHandle, out int value);
        
        /// <summary>
        /// Current horizontal position on this handle.
        /// </summary>
        [DllImport(DllLocation, SetLastError = false, CharSet = CharSet.Auto)]
        internal static extern RgbErrorCode RGBGetHorPosition(IntPtr rgbHandle, out int value);

        /// <summary>
        /// The value is passed without any managed range check. Whether an out-of-range value is
        /// clamped or rejected is decided natively and reported only through the returned
        /// RgbErrorCode.
        /// </summary>
        [DllImport(DllLocation, SetLastError = false, CharSet = CharSet.Auto)]
        internal static extern RgbErrorCode RGBSetHorPosition(IntPtr rgbHandle, int value);
        
        /// <summary>
        /// Horizontal scale is unsigned, so a negative C# value cannot even be passed. The minimum,
        /// maximum and default in this group describe what RGBSetHorScale accepts.
        /// </summary>
        [DllImport(DllLocation, SetLastError = false, CharSet = CharSet.Auto)]
        internal static extern RgbErrorCode RGBGetHorScaleMinimum(IntPtr rgbHandle, out uint value);
        
        /// <summary>
        /// Upper bound for RGBSetHorScale.
        /// </summary>
        [DllImport(DllLocation, SetLastError = false, CharSet = CharSet.Auto)]
        internal static extern RgbErrorCode RGBGetHorScaleMaximum(IntPtr rgbHandle, out uint value);
        
        /// <summary>
        /// Default horizontal scale for this handle.
        /// </summary>
        [DllImport(DllLocation, SetLastError = false, CharSet = CharSet.Auto)]
        internal static extern RgbErrorCode RGBGetHorScaleDefault(IntPtr rgbHandle, out uint value);
        
        /// <summary>
        /// Current horizontal scale.
        /// </summary>
        [DllImport(DllLocation, SetLastError = false, CharSet = CharSet.Auto)]
        internal static extern RgbErrorCode RGBGetHorScale(IntPtr rgbHandle, out uint value);
        
        /// <summary>
        /// Applies a new horizontal scale, and only the returned code says whether it was taken.
        /// </summary>
        [DllImport(DllLocation, SetLastError = false, CharSet = CharSet.Auto)]
        internal static extern RgbErrorCode RGBSetHorScale(IntPtr rgbHandle, uint value);
        
        /// <summary>
        /// Capture width follows the same minimum, maximum, default, current and set pattern as the
        /// other settings, with unsigned values.
        /// </summary>
        [DllImport(DllLocation, SetLastError = false, CharSet = CharSet.Auto)]
        internal static extern RgbErrorCode RGBGetCaptureWidthMinimum(IntPtr rgbHandle, out uint value);
        
        /// <summary>
        /// Upper bound for RGBSetCaptureWidth and RGBTestCaptureWidth.
        /// </summary>
        [DllImport(DllLocation, SetLastError = false, CharSet = CharSet.Auto)]
        internal static extern RgbErrorCode RGBGetCaptureWidthMaximum(IntPtr rgbHandle, out uint value);
        
        /// <summary>
        /// Default capture width for this handle.
        /// </summary>
        [DllImport(DllLocation, SetLastError = false, CharSet = CharSet.Auto)]
        internal static extern RgbErrorCode RGBGetCaptureWidthDefault(IntPtr rgbHandle, out uint value);
        
        /// <summary>
        /// Current capture width.
        /// </summary>
        [DllImport(DllLocation, SetLastError = false, CharSet = CharSet.Auto)]
        internal static extern RgbErrorCode RGBGetCaptureWidth(IntPtr rgbHandle, out uint value);
        
        /// <summary>
        /// Takes a candidate width and returns only a status code. This lets a caller try a value
        /// separately from RGBSetCaptureWidth.
        /// </summary>
        [DllImport(DllLocation, SetLastError = false, CharSet = CharSet.Auto)]
        internal static extern RgbErrorCode RGBTestCaptureWidth(IntPtr rgbHandle, uint value);
        
        /// <summary>
        /// Neither this import nor RGBSetCaptureHeight takes both dimensions, so changing a capture
        /// size means two separate calls, each checked on its own.
        /// </summary>
        [DllImport(DllLocation, SetLastError = false, CharSet = CharSet.Auto)]
        internal static extern RgbErrorCode RGBSetCaptureWidth(IntPtr rgbHandle, uint value);

        /// <summary>
        /// Vertical position is signed int like horizontal position, with the same minimum,
        /// maximum, default, get and set layout.
        /// </summary>
        [DllImport(DllLocation, SetLastError = false, CharSet = CharSet.Auto)]
        internal static extern RgbErrorCode RGBGetVerPositionMinimum(IntPtr rgbHandle, out int value);
        
        /// <summary>
        /// Upper bound of the vertical position range.
        /// </summary>
        [DllImport(DllLocation, SetLastError = false, CharSet = CharSet.Auto)]
        internal static extern RgbErrorCode RGBGetVerPositionMaximum(IntPtr rgbHandle, out int value);
        
        /// <summary>
        /// Default vertical position.
        /// </summary>
        [DllImport(DllLocation, SetLastError = false, CharSet = CharSet.Auto)]
        internal static extern RgbErrorCode RGBGetVerPositionDefault(IntPtr rgbHandle, out int value);
        
        /// <summary>
        /// Current vertical position.
        /// </summary>
        [DllImport(DllLocation, SetLastError = false, CharSet = CharSet.Auto)]
        internal static extern RgbErrorCode RGBGetVerPosition(IntPtr rgbHandle, out int value);
        
        /// <summary>
        /// Applies a vertical position, and the outcome is reported only through the returned code.
        /// </summary>
        [DllImport(DllLocation, SetLastError = false, CharSet = CharSet.Auto)]
        internal static extern RgbErrorCode RGBSetVerPosition(IntPtr rgbHandle, int value);
        
        /// <summary>
        /// Capture height is unsigned, mirroring the capture width group.
        /// </summary>
        [DllImport(DllLocation, SetLastError = false, CharSet = CharSet.Auto)]
        internal static extern RgbErrorCode RGBGetCaptureHeightMinimum(IntPtr rgbHandle, out uint value);

        /// <summary>
        /// Upper bound for RGBSetCaptureHeight.
        /// </summary>
        [DllImport(DllLocation, SetLastError = false, CharSet = CharSet.Auto)]
        internal static extern RgbErrorCode RGBGetCaptureHeightMaximum(IntPtr rgbHandle, out uint value);
        
        /// <summary>
        /// Default capture height.
        /// </summary>
        [DllImport(DllLocation, SetLastError = false, CharSet = CharSet.Auto)]
        internal static extern RgbErrorCode RGBGetCaptureHeightDefault(IntPtr rgbHandle, out uint value);
        
        /// <summary>
        /// Current capture height.
        /// </summary>
        [DllImport(DllLocation, SetLastError = false, CharSet = CharSet.Auto)]
        internal static extern RgbErrorCode RGBGetCaptureHeight(IntPtr rgbHandle, out uint value);
        
        /// <summary>
        /// Applies a capture height. There is no test call for height in this class, unlike
        /// RGBTestCaptureWidth.
        /// </summary>
        [DllImport(DllLocation, SetLastError = false, CharSet = CharSet.Auto)]
        internal static extern RgbErrorCode RGBSetCaptureHeight(IntPtr rgbHandle, uint value);
        
        /// <summary>
        /// Brightness, contrast, black level and phase each use signed int across a minimum,
        /// maximum, default, get and set group of five calls.
        /// </summary>
        [DllImport(DllLocation, SetLastError = false, CharSet = CharSet.Auto)]
        internal static extern RgbErrorCode RGBGetBrightnessMinimum(IntPtr rgbHandle, out int value);
        
        /// <summary>
        /// Upper bound for RGBSetBrightness.
        /// </summary>
        [DllImport(DllLocation, SetLastError = false, CharSet = CharSet.Auto)]
        internal static extern RgbErrorCode RGBGetBrightnessMaximum(IntPtr rgbHandle, out int value);
       
        /// <summary>
        /// Default brightness.
        /// </summary>
        [DllImport(DllLocation, SetLastError = false, CharSet = CharSet.Auto)]
        internal static extern RgbErrorCode RGBGetBrightnessDefault(IntPtr rgbHandle, out int value);
        
        /// <summary>
        /// Current brightness.
        /// </summary>
        [DllImport(DllLocation, SetLastError = false, CharSet = CharSet.Auto)]
        internal static extern RgbErrorCode RGBGetBrightness(IntPtr rgbHandle, out int value);
        
        /// <summary>
        /// Applies brightness, and the value is sent without a managed range check.
        /// </summary>
        [DllImport(DllLocation, SetLastError = false, CharSet = CharSet.Auto)]
        internal static extern RgbErrorCode RGBSetBrightness(IntPtr rgbHandle, int value);

        /// <summary>
        /// Lower bound of the contrast range.
        /// </summary>
        [DllImport(DllLocation, SetLastError = false, CharSet = CharSet.Auto)]
        internal static extern RgbErrorCode RGBGetContrastMinimum(IntPtr rgbHandle, out int value);
        
        /// <summary>
        /// Upper bound of the contrast range.
        /// </summary>
        [DllImport(DllLocation, SetLastError = false, CharSet = CharSet.Auto)]
        internal static extern RgbErrorCode RGBGetContrastMaximum(IntPtr rgbHandle, out int value);
        
        /// <summary>
        /// Default contrast.
        /// </summary>
        [DllImport(DllLocation, SetLastError = false, CharSet = CharSet.Auto)]
        internal static extern RgbErrorCode RGBGetContrastDefault(IntPtr rgbHandle, out int value);
        
        /// <summary>
        /// Current contrast.
        /// </summary>
        [DllImport(DllLocation, SetLastError = false, CharSet = CharSet.Auto)]
        internal static extern RgbErrorCode RGBGetContrast(IntPtr rgbHandle, out int value);
        
        /// <summary>
        /// Applies contrast, and the result is known only from the returned code.
        /// </summary>
        [DllImport(DllLocation, SetLastError = false, CharSet = CharSet.Auto)]
        internal static extern RgbErrorCode RGBSetContrast(IntPtr rgbHandle, int value);

        /// <summary>
        /// Lower bound of the black level range.
        /// </summary>
        [DllImport(DllLocation, SetLastError = false, CharSet = CharSet.Auto)]
        internal static extern RgbErrorCode RGBGetBlackLevelMinimum(IntPtr rgbHandle, out int value);
        
        /// <summary>
        /// Upper bound of the black level range.
        /// </summary>
        [DllImport(DllLocation, SetLastError = false, CharSet = CharSet.Auto)]
        internal static extern RgbErrorCode RGBGetBlackLevelMaximum(IntPtr rgbHandle, out int value);
        
        /// <summary>
        /// Default black level.
        /// </summary>
        [DllImport(DllLocation, SetLastError = false, CharSet = CharSet.Auto)]
        internal static extern RgbErrorCode RGBGetBlackLevelDefault(IntPtr rgbHandle, out int value);
        
        /// <summary>
        /// Current black level.
        /// </summary>
        [DllImport(DllLocation, SetLastError = false, CharSet = CharSet.Auto)]
        internal static extern RgbErrorCode RGBGetBlackLevel(IntPtr rgbHandle, out int value);
        
        /// <summary>
        /// Applies a black level value.
        /// </summary>
        [DllImport(DllLocation, SetLastError = false, CharSet = CharSet.Auto)]
        internal static extern RgbErrorCode RGBSetBlackLevel(IntPtr rgbHandle, int value);

        /// <summary>
        /// Lower bound of the phase range.
        /// </summary>
        [DllImport(DllLocation, SetLastError = false, CharSet = CharSet.Auto)]
        internal static extern RgbErrorCode RGBGetPhaseMinimum(IntPtr rgbHandle, out int value);
        
        /// <summary>
        /// Upper bound of the phase range.
        /// </summary>
        [DllImport(DllLocation, SetLastError = false, CharSet = CharSet.Auto)]
        internal static extern RgbErrorCode RGBGetPhaseMaximum(IntPtr rgbHandle, out int value);
        
        /// <summary>
        /// Default phase.
        /// </summary>
        [DllImport(DllLocation, SetLastError = false, CharSet = CharSet.Auto)]
        internal static extern RgbErrorCode RGBGetPhaseDefault(IntPtr rgbHandle, out int value);
        
        /// <summary>
        /// Current phase.
        /// </summary>
        [DllImport(DllLocation, SetLastError = false, CharSet = CharSet.Auto)]
        internal static extern RgbErrorCode RGBGetPhase(IntPtr rgbHandle, out int value);
        
        /// <summary>
        /// Applies a phase value.
        /// </summary>
        [DllImport(DllLocation, SetLastError = false, CharSet = CharSet.Auto)]
        internal static extern RgbErrorCode RGBSetPhase(IntPtr rgbHandle, int value);

        /// <summary>
        /// Frame dropping uses uint in all five of its calls, so only non-negative values can be
        /// sent.
        /// </summary>
        [DllImport(DllLocation, SetLastError = false, CharSet = CharSet.Auto)]
        internal static extern RgbErrorCode RGBGetFrameDroppingMinimum(IntPtr rgbHandle, out uint value);

        /// <summary>
        /// Upper bound for RGBSetFrameDropping.
        /// </summary>
        [DllImport(DllLocation, SetLastError = false, CharSet = CharSet.Auto)]
        internal static extern RgbErrorCode RGBGetFrameDroppingMaximum(IntPtr rgbHandle, out uint value);

        /// <summary>
        /// Default frame dropping value.
        /// </summary>
        [DllImport(DllLocation, SetLastError = false, CharSet = CharSet.Auto)]
        internal static extern RgbErrorCode RGBGetFrameDroppingDefault(IntPtr rgbHandle, out uint value);

        /// <summary>
        /// Current frame dropping value.
        /// </summary>
        [DllImport(DllLocation, SetLastError = false, CharSet = CharSet.Auto)]
        internal static extern RgbErrorCode RGBGetFrameDropping(IntPtr rgbHandle, out uint value);

        /// <summary>
        /// Applies a frame dropping value.
        /// </summary>
        [DllImport(DllLocation, SetLastError = false, CharSet = CharSet.Auto)]
        internal static extern RgbErrorCode RGBSetFrameDropping(IntPtr rgbHandle, uint value);

        /// <summary>
        /// Frame rate is only read through this class. No setter with a matching name is declared
        /// here.
        /// </summary>
        [DllImport(DllLocation, SetLastError = false, CharSet = CharSet.Auto)]
        internal static extern RgbErrorCode RGBGetFrameRate(IntPtr rgbHandle, out uint value);

        /// <summary>
        /// The enabled state comes back as a raw uint rather than a marshalled bool, while
        /// RGBEnableCropping takes an int, so callers convert between the two themselves.
        /// </summary>
        [DllImport(DllLocation, SetLastError = false, CharSet = CharSet.Auto)]
        internal static extern RgbErrorCode RGBIsCroppingEnabled(IntPtr rgbHandle, out uint enabled);

        /// <summary>
        /// enable is a raw int flag rather than a marshalled bool.
        /// </summary>
        [DllImport(DllLocation, SetLastError = false, CharSet = CharSet.Auto)]
        internal static extern RgbErrorCode RGBEnableCropping(IntPtr rgbHandle, int enable);

        /// <summary>
        /// Cropping values come back as four ints in the order top, left, width, height.
        /// RGBSetOSDMargins instead takes top, left, bottom, right, so values cannot be copied
        /// across positionally.
        /// </summary>
        [DllImport(DllLocation, SetLastError = false, CharSet = CharSet.Auto)]
        internal static extern RgbErrorCode RGBGetCroppingMinimum(IntPtr rgbHandle, out int top, out int left, out int width, out int height);

        /// <summary>
        /// Maximum cropping rectangle, in the same four-value order.
        /// </summary>
        [DllImport(DllLocation, SetLastError = false, CharSet = CharSet.Auto)]
        internal static extern RgbErrorCode RGBGetCroppingMaximum(IntPtr rgbHandle, out int top, out int left, out int width, out int height);

        /// <summary>
        /// Default cropping rectangle, in the same four-value order.
        /// </summary>
        [DllImport(DllLocation, SetLastError = false, CharSet = CharSet.Auto)]
        internal static extern RgbErrorCode RGBGetCroppingDefault(IntPtr rgbHandle, out int top, out int left, out int width, out int height);

        /// <summary>
        /// Current cropping rectangle, in the same four-value order.
        /// </summary>
        [DllImport(DllLocation, SetLastError = false, CharSet = CharSet.Auto)]
        internal static extern RgbErrorCode RGBGetCropping(IntPtr rgbHandle, out int top, out int left, out int width, out int height);

        /// <summary>
        /// Takes a candidate rectangle in top, left, width, height order and answers only through
        /// the returned code.
        /// </summary>
        [DllImport(DllLocation, SetLastError = false, CharSet = CharSet.Auto)]
        internal static extern RgbErrorCode RGBTestCropping(IntPtr rgbHandle, int top, int left, int width, int height);

        /// <summary>
        /// Overscan cropping comes back in the same four-value layout as RGBGetCropping.
        /// </summary>
        [DllImport(DllLocation, SetLastError = false, CharSet = CharSet.Auto)]
        internal static extern RgbErrorCode RGBGetCroppingOverscan(IntPtr rgbHandle, out int top, out int left, out int width, out int height);

        /// <summary>
        /// Takes the rectangle in top, left, width, height order. For example, to cut 10 pixels
        /// from every side of a 1920x1080 capture, pass top 10, left 10, width 1900 and height
        /// 1060.
        /// </summary>
        [DllImport(DllLocation, SetLastError = false, CharSet = CharSet.Auto)]
        internal static extern RgbErrorCode RGBSetCropping(IntPtr rgbHandle, int top, int left, int width, int height);

        /// <summary>
        /// Takes only the handle. RGBResumeCapture is the call with the matching name.
        /// </summary>
        [DllImport(DllLocation, SetLastError = false, CharSet = CharSet.Auto)]
        internal static extern RgbErrorCode RGBPauseCapture(IntPtr rgbHandle);

        /// <summary>
        /// Takes only the handle and reports through the returned code.
        /// </summary>
        [DllImport(DllLocation, SetLastError = false, CharSet = CharSet.Auto)]
        internal static extern RgbErrorCode RGBResumeCapture(IntPtr rgbHandle);

        /// <summary>
        /// The CaptureState enum is marshalled as its underlying integer. A value the native side
        /// writes that has no named member still lands in the enum unchanged, so switch statements
        /// over it need a default case.
        /// </summary>
        [DllImport(DllLocation, SetLastError = false, CharSet = CharSet.Auto)]
        internal static extern RgbErrorCode RGBGetCaptureState(IntPtr rgbHandle, out CaptureState captureState);

        /// <summary>
        /// showMessages comes back as a raw int flag and delay as a uint, in one call, which is why
        /// RGBSetMessageDelay also takes both values together.
        /// </summary>
        [DllImport(DllLocation, SetLastError = false, CharSet = CharSet.Auto)]
        internal static extern RgbErrorCode RGBGetMessageDelay(IntPtr rgbHandle, out int showMessages, out uint delay);
        
        /// <summary>
        /// Both values must be supplied on every call. Changing only the delay means reading
        /// showMessages first through RGBGetMessageDelay.
        /// </summary>
        [DllImport(DllLocation, SetLastError = false, CharSet = CharSet.Auto)]
        internal static extern RgbErrorCode RGBSetMessageDelay(IntPtr rgbHandle, int showMessages, uint delay);

        /// <summary>
        /// Pixel format, gamut and range each have a get and set pair using their own enum type,
        /// marshalled as the enum's underlying integer.
        /// </summary>
        [DllImport(DllLocation, SetLastError = false, CharSet = CharSet.Auto)]
        internal static extern RgbErrorCode RGBGetPixelFormat(IntPtr rgbHandle, out RgbPixelFormat value);
        
        /// <summary>
        /// Applies a pixel format enum value.
        /// </summary>
        [DllImport(DllLocation, SetLastError = false, CharSet = CharSet.Auto)]
        internal static extern RgbErrorCode RGBSetPixelFormat(IntPtr rgbHandle, RgbPixelFormat value);
        
        /// <summary>
        /// Reads the pixel gamut enum.
        /// </summary>
        [DllImport(DllLocation, SetLastError = false, CharSet = CharSet.Auto)]
        internal static extern RgbErrorCode RGBGetPixelGamut(IntPtr rgbHandle, out RgbPixelGamut value);
        
        /// <summary>
        /// Applies a pixel gamut enum value.
        /// </summary>
        [DllImport(DllLocation, SetLastError = false, CharSet = CharSet.Auto)]
        internal static extern RgbErrorCode RGBSetPixelGamut(IntPtr rgbHandle, RgbPixelGamut value);
        
        /// <summary>
        /// Reads the pixel range enum.
        /// </summary>
        [DllImport(DllLocation, SetLastError = false, CharSet = CharSet.Auto)]
        internal static extern RgbErrorCode RGBGetPixelRange(IntPtr rgbHandle, out RgbPixelRange value);
        
        /// <summary>
        /// Applies a pixel range enum value.
        /// </summary>
        [DllImport(DllLocation, SetLastError = false, CharSet = CharSet.Auto)]
        internal static extern RgbErrorCode RGBSetPixelRange(IntPtr rgbHandle, RgbPixelRange value);

        /// <summary>
        /// CharSet.Unicode makes fileName cross as a null-terminated UTF-16 string, matching the W
        /// suffix, so paths with non-ANSI characters arrive intact. A null string is marshalled as
        /// a null pointer.
        /// </summary>
        [DllImport(DllLocation, SetLastError = false, CharSet = CharSet.Unicode)]
        internal static extern RgbErrorCode RGBSaveCurrentFrameW(IntPtr rgbHandle, string fileName);

        /// <summary>
        /// Takes no capture handle, unlike RGBGetDMADirect and RGBSetDMADirect, which act on one
        /// handle.
        /// </summary>
        [DllImport(DllLocation, SetLastError = false, CharSet = CharSet.Auto)]
        internal static extern RgbErrorCode RGBIsDirectDMASupported(out int isSupported);

        /// <summary>
        /// Reads the per-handle flag as a raw int.
        /// </summary>
        [DllImport(DllLocation, SetLastError = false, CharSet = CharSet.Auto)]
        internal static extern RgbErrorCode RGBGetDMADirect(IntPtr rgbHandle, out int dmaDirect);

        /// <summary>
        /// Sends the per-handle flag as a raw int.
        /// </summary>
        [DllImport(DllLocation, SetLastError = false, CharSet = CharSet.Auto)]
        internal static extern RgbErrorCode RGBSetDMADirect(IntPtr rgbHandle, int dmaDirect);

        /// <summary>
        /// Both down-scaling calls name their flag fastScaling and carry it as a raw int.
        /// </summary>
        [DllImport(DllLocation, SetLastError = false, CharSet = CharSet.Auto)]
        internal static extern RgbErrorCode RGBGetDownScaling(IntPtr rgbHandle, out int fastScaling);

        /// <summary>
        /// Sends the fastScaling flag as a raw int.
        /// </summary>
        [DllImport(DllLocation, SetLastError = false, CharSet = CharSet.Auto)]
        internal static extern RgbErrorCode RGBSetDownScaling(IntPtr rgbHandle, int fastScaling);

        /// <summary>
        /// The native side receives only a function pointer made from frameCapturedFn. The caller
        /// must therefore keep the delegate referenced, for example in a field, for as long as
        /// callbacks can arrive. If it is garbage collected, the next native call into it fails,
        /// typically reported by the CallbackOnCollectedDelegate diagnostic. userData is passed
        /// through as an opaque pointer.
        /// </summary>
        [DllImport(DllLocation, SetLastError = false, CharSet = CharSet.Auto)]
        internal static extern RgbErrorCode RGBSetFrameCapturedFn(IntPtr rgbHandle, CaptureDelegates.RgbFrameCaptureCallBack frameCapturedFn, IntPtr userData);

        /// <summary>
        /// Takes the RgbFrameCaptureCallBackEx delegate type instead, with the same lifetime rule.
        /// The delegate's declared signature must match what the native side calls.
        /// </summary>
        [DllImport(DllLocation, SetLastError = false, CharSet = CharSet.Auto)]
        internal static extern RgbErrorCode RGBSetFrameCapturedFnEx(IntPtr rgbHandle, CaptureDelegates.RgbFrameCaptureCallBackEx frameCapturedFn, IntPtr userData);

        /// <summary>
        /// The parameter is named frameCapturedFn, but its type, RgbMediaSampleCaptureCallBackEx,
        /// is what decides the callback signature. The same delegate lifetime rule applies.
        /// </summary>
        [DllImport(DllLocation, SetLastError = false, CharSet = CharSet.Auto)]
        internal static extern RgbErrorCode RGBSetMediaSampleCapturedFn(IntPtr rgbHandle, CaptureDelegates.RgbMediaSampleCaptureCallBackEx frameCapturedFn, IntPtr userData);

        /// <summary>
        /// Takes only the handle, so no frame data crosses the boundary in this call.
        /// </summary>
        [DllImport(DllLocation, SetLastError = false, CharSet = CharSet.Auto)]
        internal static extern RgbErrorCode RGBDrawFrame(IntPtr rgbHandle);

        /// <summary>
        /// bitmnfo and bitmapBits are raw pointers to caller-owned memory, which must stay valid
        /// until the call returns. If they point into managed arrays, those arrays must be pinned.
        /// filename crosses as UTF-16.
        /// </summary>
        [DllImport(DllLocation, SetLastError = false, CharSet = CharSet.Unicode)]
        internal static extern RgbErrorCode RGBSaveBitmapW(IntPtr rgbHandle, IntPtr bitmnfo, IntPtr bitmapBits, string filename);
        
        /// <summary>
        /// The mode-change delegate must stay referenced by the caller while it is registered, for
        /// the same reason as the frame callback.
        /// </summary>
        [DllImport(DllLocation, SetLastError = false, CharSet = CharSet.Auto)]
        internal static extern RgbErrorCode RGBSetModeChangedFn(IntPtr rgbHandle, CaptureDelegates.RgbModeChangeCallBack modeChangedFn, IntPtr userData);

        /// <summary>
        /// The no-signal delegate follows the same lifetime rule as the other callback
        /// registrations.
        /// </summary>
        [DllImport(DllLocation, SetLastError = false, CharSet = CharSet.Auto)]
        internal static extern RgbErrorCode RGBSetNoSignalFn(IntPtr rgbHandle, CaptureDelegates.RgbNoSignalCallBack noSignalFn, IntPtr userData);

        /// <summary>
        /// A direct call taking only the handle, with no delegate, unlike the RGBSetNoSignalFn
        /// registration before it.
        /// </summary>
        [DllImport(DllLocation, SetLastError = false, CharSet = CharSet.Auto)]
        internal static extern RgbErrorCode RGBNoSignal(IntPtr rgbHandle);

        /// <summary>
        /// Registers a drawing delegate, which must likewise stay referenced by the caller.
        /// </summary>
        [DllImport(DllLocation, SetLastError = false, CharSet = CharSet.Auto)]
        internal static extern RgbErrorCode RGBSetDrawNoSignalFn(IntPtr rgbHandle, CaptureDelegates.RgbDrawNoSignalCallBack drawFn, IntPtr userData);
        
        /// <summary>
        /// Registers the invalid-signal delegate under the same lifetime rule.
        /// </summary>
        [DllImport(DllLocation, SetLastError = false, CharSet = CharSet.Auto)]
        internal static extern RgbErrorCode RGBSetInvalidSignalFn(IntPtr rgbHandle, CaptureDelegates.RgbInvalidSignalCallBack invalidSignalFn, IntPtr userData);
        
        /// <summary>
        /// Passes horClock and verClock as unsigned values together with the handle.
        /// </summary>
        [DllImport(DllLocation, SetLastError = false, CharSet = CharSet.Auto)]
        internal static extern RgbErrorCode RGBInvalidSignal(IntPtr rgbHandle, uint horClock, uint verClock);

        /// <summary>
        /// Registers a drawing delegate for the invalid-signal case, which must stay referenced.
        /// </summary>
        [DllImport(DllLocation, SetLastError = false, CharSet = CharSet.Auto)]
        internal static extern RgbErrorCode RGBSetDrawInvalidSignalFn(IntPtr rgbHandle, CaptureDelegates.RgbDrawInvalidSignalCallBack drawFn, IntPtr userData);

        /// <summary>
        /// Registers an error delegate under the same lifetime rule.
        /// </summary>
        [DllImport(DllLocation, SetLastError = false, CharSet = CharSet.Auto)]
        internal static extern RgbErrorCode RGBSetErrorFn(IntPtr rgbHandle, CaptureDelegates.RgbErrorCallback errorFn, IntPtr userData);

        /// <summary>
        /// Registers a value-changed delegate under the same lifetime rule.
        /// </summary>
        [DllImport(DllLocation, SetLastError = false, CharSet = CharSet.Auto)]
        internal static extern RgbErrorCode RGBSetValueChangedFn(IntPtr rgbHandle, CaptureDelegates.RgbValueChangedCallBack valueChangedFn, IntPtr userData);

        /// <summary>
        /// Takes only the handle and reports through the returned code.
        /// </summary>
        [DllImport(DllLocation, SetLastError = false, CharSet = CharSet.Auto)]
        internal static extern RgbErrorCode RGBStartCapture(IntPtr rgbHandle);

        /// <summary>
        /// Takes only the handle, the counterpart by name of RGBStartCapture.
        /// </summary>
        [DllImport(DllLocation, SetLastError = false, CharSet = CharSet.Auto)]
        internal static extern RgbErrorCode RGBStopCapture(IntPtr rgbHandle);

        /// <summary>
        /// Colour balance is six ints in a fixed order: brightness red, green and blue, then
        /// contrast red, green and blue. Because all six have the same type, a swapped argument
        /// still compiles, so the order must be kept by hand.
        /// </summary>
        [DllImport(DllLocation, SetLastError = false, CharSet = CharSet.Auto)]
        internal static extern RgbErrorCode RGBGetColourBalanceMinimum(IntPtr rgbHandle, out int brightnessRed, out int brightnessGreen, out int brightnessBlue, out int contrastRed, out int contrastGreen, out int contrastBlue);

        /// <summary>
        /// Maximum colour balance values, in the same six-value order.
        /// </summary>
        [DllImport(DllLocation, SetLastError = false, CharSet = CharSet.Auto)]
        internal static extern RgbErrorCode RGBGetColourBalanceMaximum(IntPtr rgbHandle, out int brightnessRed, out int brightnessGreen, out int brightnessBlue, out int contrastRed, out int contrastGreen, out int contrastBlue);

        /// <summary>
        /// Default colour balance values, in the same six-value order.
        /// </summary>
        [DllImport(DllLocation, SetLastError = false, CharSet = CharSet.Auto)]
        internal static extern RgbErrorCode RGBGetColourBalanceDefault(IntPtr rgbHandle, out int brightnessRed, out int brightnessGreen, out int brightnessBlue, out int contrastRed, out int contrastGreen, out int contrastBlue);

        /// <summary>
        /// Current colour balance values, in the same six-value order.
        /// </summary>
        [DllImport(DllLocation, SetLastError = false, CharSet = CharSet.Auto)]
        internal static extern RgbErrorCode RGBGetColourBalance(IntPtr rgbHandle, out int brightnessRed, out int brightnessGreen, out int brightnessBlue, out int contrastRed, out int contrastGreen, out int contrastBlue);

        /// <summary>
        /// All six values are sent in every call. Changing only red brightness therefore means
        /// reading the current six with RGBGetColourBalance and passing the other five back
        /// unchanged.
        /// </summary>
        [DllImport(DllLocation, SetLastError = false, CharSet = CharSet.Auto)]
        internal static extern RgbErrorCode RGBSetColourBalance(IntPtr rgbHandle, int brightnessRed, int brightnessGreen, int brightnessBlue, int contrastRed, int contrastGreen, int contrastBlue);
        
        /// <summary>
        /// nativeModeInfo is passed by ref, so the struct is marshalled in and out. Whatever the
        /// caller sets before the call reaches native code, and native writes come back into the
        /// same variable.
        /// </summary>
        [DllImport(DllLocation, SetLastError = false, CharSet = CharSet.Auto)]
        internal static extern RgbErrorCode RGBGetModeInfo(IntPtr rgbHandle, ref RgbNativeModeInfo nativeModeInfo);

        /// <summary>
        /// Fills the same RgbNativeModeInfo struct keyed by input number instead of a capture
        /// handle, so no open handle is needed.
        /// </summary>
        [DllImport(DllLocation, SetLastError = false, CharSet = CharSet.Auto)]
        internal static extern RgbErrorCode RGBInputGetModeInfo(uint input, ref RgbNativeModeInfo nativeModeInfo);

        /// <summary>
        /// Sets width and height together in one call.
        /// </summary>
        [DllImport(DllLocation, SetLastError = false, CharSet = CharSet.Auto)]
        internal static extern RgbErrorCode RGBSetOutputSize(IntPtr rgbHandle, uint width, uint height);

        /// <summary>
        /// Reads width and height back together.
        /// </summary>
        [DllImport(DllLocation, SetLastError = false, CharSet = CharSet.Auto)]
        internal static extern RgbErrorCode RGBGetOutputSize(IntPtr rgbHandle, out uint width, out uint height);
        
        /// <summary>
        /// enable is a raw int flag.
        /// </summary>
        [DllImport(DllLocation, SetLastError = false, CharSet = CharSet.Auto)]
        internal static extern RgbErrorCode RGBUseOutputBuffers(IntPtr rgbHandle, int enable);

        /// <summary>
        /// bitInfo and bitmapBits are bare addresses of caller-allocated memory. The marshaller
        /// pins nothing beyond the call itself, so these buffers must stay allocated and unmoved
        /// for as long as the native side may use them.
        /// </summary>
        [DllImport(DllLocation, SetLastError = false, CharSet = CharSet.Auto)]
        internal static extern RgbErrorCode RGBChainOutputBuffer(IntPtr rgbHandle, IntPtr bitInfo, IntPtr bitmapBits);

        /// <summary>
        /// Same as RGBChainOutputBuffer, with an added BufferType enum passed as its underlying
        /// integer.
        /// </summary>
        [DllImport(DllLocation, SetLastError = false, CharSet = CharSet.Auto)]
        internal static extern RgbErrorCode RGBChainOutputBufferEx(IntPtr rgbHandle, IntPtr bitInfo, IntPtr bitmapBits, BufferType bufferType);

        /// <summary>
        /// mediaSample is a raw pointer whose lifetime the caller manages.
        /// </summary>
        [DllImport(DllLocation, SetLastError = false, CharSet = CharSet.Auto)]
        internal static extern RgbErrorCode RGBChainMediaSample(IntPtr rgbHandle, IntPtr mediaSample);

        /// <summary>
        /// gpuDescriptor is passed by ref, so the struct is pinned or copied only for the duration
        /// of the call. Any pointers stored inside it must stay valid on their own.
        /// </summary>
        [DllImport(DllLocation, SetLastError = false, CharSet = CharSet.Auto)]
        internal static extern RgbErrorCode RGBDirectGPUInit(IntPtr rgbHandle, ref GpuTransferDescriptor gpuDescriptor);

        /// <summary>
        /// Takes only the handle.
        /// </summary>
        [DllImport(DllLocation, SetLastError = false, CharSet = CharSet.Auto)]
        internal static extern RgbErrorCode RGBDirectGPUClose(IntPtr rgbHandle);

        /// <summary>
        /// Passes a uint index and an operation enum value together with the handle.
        /// </summary>
        [DllImport(DllLocation, SetLastError = false, CharSet = CharSet.Auto)]
        internal static extern RgbErrorCode RGBDirectGPUNVIDIAOp(IntPtr rgbHandle, uint index, NvidiaOperation operation);

        /// <summary>
        /// Applies an Interlacing enum value.
        /// </summary>
        [DllImport(DllLocation, SetLastError = false, CharSet = CharSet.Auto)]
        internal static extern RgbErrorCode RGBSetDeinterlace(IntPtr rgbHandle, Interlacing value);

        /// <summary>
        /// Reads back the Interlacing enum.
        /// </summary>
        [DllImport(DllLocation, SetLastError = false, CharSet = CharSet.Auto)]
        internal static extern RgbErrorCode RGBGetDeinterlace(IntPtr rgbHandle, out Interlacing value);

        /// <summary>
        /// Takes no handle and writes a raw int result.
        /// </summary>
        [DllImport(DllLocation, SetLastError = false, CharSet = CharSet.Auto)]
        internal static extern RgbErrorCode RGBIsYUVSupported(out int supported);

        /// <summary>
        /// Takes no handle and writes a raw int result.
        /// </summary>
        [DllImport(DllLocation, SetLastError = false, CharSet = CharSet.Auto)]
        internal static extern RgbErrorCode RGBIsDeinterlaceSupported(out int supported);

        /// <summary>
        /// VideoStandard here is the alias declared at the top of the file.
        /// </summary>
        [DllImport(DllLocation, SetLastError = false, CharSet = CharSet.Auto)]
        internal static extern RgbErrorCode RGBGetVideoStandard(IntPtr rgbHandle, out VideoStandard value);

        /// <summary>
        /// Takes a candidate standard and answers only through the returned code.
        /// </summary>
        [DllImport(DllLocation, SetLastError = false, CharSet = CharSet.Auto)]
        internal static extern RgbErrorCode RGBTestVideoStandard(IntPtr rgbHandle, VideoStandard value);

        /// <summary>
        /// Applies a video standard.
        /// </summary>
        [DllImport(DllLocation, SetLastError = false, CharSet = CharSet.Auto)]
        internal static extern RgbErrorCode RGBSetVideoStandard(IntPtr rgbHandle, VideoStandard value);

        /// <summary>
        /// Saturation and hue use signed int across a minimum, maximum, default, get and set group
        /// each.
        /// </summary>
        [DllImport(DllLocation, SetLastError = false, CharSet = CharSet.Auto)]
        internal static extern RgbErrorCode RGBGetSaturationMinimum(IntPtr rgbHandle, out int value);

        /// <summary>
        /// Upper bound of the saturation range.
        /// </summary>
        [DllImport(DllLocation, SetLastError = false, CharSet = CharSet.Auto)]
        internal static extern RgbErrorCode RGBGetSaturationMaximum(IntPtr rgbHandle, out int value);

        /// <summary>
        /// Default saturation.
        /// </summary>
        [DllImport(DllLocation, SetLastError = false, CharSet = CharSet.Auto)]
        internal static extern RgbErrorCode RGBGetSaturationDefault(IntPtr rgbHandle, out int value);

        /// <summary>
        /// Current saturation.
        /// </summary>
        [DllImport(DllLocation, SetLastError = false, CharSet = CharSet.Auto)]
        internal static extern RgbErrorCode RGBGetSaturation(IntPtr rgbHandle, out int value);

        /// <summary>
        /// Applies saturation.
        /// </summary>
        [DllImport(DllLocation, SetLastError = false, CharSet = CharSet.Auto)]
        internal static extern RgbErrorCode RGBSetSaturation(IntPtr rgbHandle, int value);

        /// <summary>
        /// Lower bound of the hue range.
        /// </summary>
        [DllImport(DllLocation, SetLastError = false, CharSet = CharSet.Auto)]
        internal static extern RgbErrorCode RGBGetHueMinimum(IntPtr rgbHandle, out int value);

        /// <summary>
        /// Upper bound of the hue range.
        /// </summary>
        [DllImport(DllLocation, SetLastError = false, CharSet = CharSet.Auto)]
        internal static extern RgbErrorCode RGBGetHueMaximum(IntPtr rgbHandle, out int value);

        /// <summary>
        /// Default hue.
        /// </summary>
        [DllImport(DllLocation, SetLastError = false, CharSet = CharSet.Auto)]
        internal static extern RgbErrorCode RGBGetHueDefault(IntPtr rgbHandle, out int value);

        /// <summary>
        /// Current hue.
        /// </summary>
        [DllImport(DllLocation, SetLastError = false, CharSet = CharSet.Auto)]
        internal static extern RgbErrorCode RGBGetHue(IntPtr rgbHandle, out int value);

        /// <summary>
        /// Applies hue.
        /// </summary>
        [DllImport(DllLocation, SetLastError = false, CharSet = CharSet.Auto)]
        internal static extern RgbErrorCode RGBSetHue(IntPtr rgbHandle, int value);

        /// <summary>
        /// Returns four values for one input in a single call: signal type, capture width, capture
        /// height and refresh rate. The input number is an int here, while the neighbouring
        /// per-input calls take uint.
        /// </summary>
        [DllImport(DllLocation, SetLastError = false, CharSet = CharSet.Auto)]
        internal static extern RgbErrorCode RGBGetInputSignalType(int input, out SignalType signalType, out uint captureWidth, out uint captureHeight, out uint refreshRate);
        
        /// <summary>
        /// Each per-input support query takes an input number rather than a capture handle and
        /// writes a raw int.
        /// </summary>
        [DllImport(DllLocation, SetLastError = false, CharSet = CharSet.Auto)]
        internal static extern RgbErrorCode RGBInputIsVGASupported(uint input, out int value);

        /// <summary>
        /// Per-input support query with a raw int result.
        /// </summary>
        [DllImport(DllLocation, SetLastError = false, CharSet = CharSet.Auto)]
        internal static extern RgbErrorCode RGBInputIsDVISupported(uint input, out int value);

        /// <summary>
        /// Per-input support query with a raw int result.
        /// </summary>
        [DllImport(DllLocation, SetLastError = false, CharSet = CharSet.Auto)]
        internal static extern RgbErrorCode RGBInputIsComponentSupported(uint input, out int value);

        /// <summary>
        /// Per-input support query with a raw int result.
        /// </summary>
        [DllImport(DllLocation, SetLastError = false, CharSet = CharSet.Auto)]
        internal static extern RgbErrorCode RGBInputIsCompositeSupported(uint input, out int value);

        /// <summary>
        /// Per-input support query with a raw int result.
        /// </summary>
        [DllImport(DllLocation, SetLastError = false, CharSet = CharSet.Auto)]
        internal static extern RgbErrorCode RGBInputIsSVideoSupported(uint input, out int value);

        /// <summary>
        /// Per-input support query, with the result named isSupported.
        /// </summary>
        [DllImport(DllLocation, SetLastError = false, CharSet = CharSet.Auto)]
        internal static extern RgbErrorCode RGBInputIsSDISupported(uint input, out int isSupported);

        /// <summary>
        /// Per-input support query with a raw int result.
        /// </summary>
        [DllImport(DllLocation, SetLastError = false, CharSet = CharSet.Auto)]
        internal static extern RgbErrorCode RGBInputIsDualLinkDVISupported(uint input, out int isSupported);

        /// <summary>
        /// Per-input support query with a raw int result.
        /// </summary>
        [DllImport(DllLocation, SetLastError = false, CharSet = CharSet.Auto)]
        internal static extern RgbErrorCode RGBInputIsHDMISupported(uint input, out int isSupported);

        /// <summary>
        /// Per-input support query with a raw int result.
        /// </summary>
        [DllImport(DllLocation, SetLastError = false, CharSet = CharSet.Auto)]
        internal static extern RgbErrorCode RGBInputIsDisplayPortSupported(uint input, out int isSupported);

        /// <summary>
        /// Writes an unsigned value for the given input number.
        /// </summary>
        [DllImport(DllLocation, SetLastError = false, CharSet = CharSet.Auto)]
        internal static extern RgbErrorCode RGBInputGetMaximumPixelClock(uint input, out uint maximumPixelClock);

        /// <summary>
        /// text crosses as UTF-16. No handle is passed, so the text is not tied to any one capture
        /// handle.
        /// </summary>
        [DllImport(DllLocation, SetLastError = false, CharSet = CharSet.Unicode)]
        internal static extern RgbErrorCode RGBSetNoSignalTextW(string text);

        /// <summary>
        /// text crosses as UTF-16 and, like the no-signal text, takes no handle.
        /// </summary>
        [DllImport(DllLocation, SetLastError = false, CharSet = CharSet.Unicode)]
        internal static extern RgbErrorCode RGBSetInvalidSignalTextW(string text);

        /// <summary>
        /// cBackground is a uint value passed without a handle.
        /// </summary>
        [DllImport(DllLocation, SetLastError = false, CharSet = CharSet.Auto)]
        internal static extern RgbErrorCode RGBSetNoSignalBackground(uint cBackground);
        
        /// <summary>
        /// Writes a new OSD handle into osdHandle. Like capture handles it is an untracked IntPtr,
        /// so it has to be passed back to RGBDeleteOSD.
        /// </summary>
        [DllImport(DllLocation, SetLastError = false, CharSet = CharSet.Auto)]
        internal static extern RgbErrorCode RGBCreateOSD(out IntPtr osdHandle);

        /// <summary>
        /// Takes the OSD handle by value, so the caller's variable is not cleared.
        /// </summary>
        [DllImport(DllLocation, SetLastError = false, CharSet = CharSet.Auto)]
        internal static extern RgbErrorCode RGBDeleteOSD(IntPtr osdHandle);

        /// <summary>
        /// Takes both a capture handle and an OSD handle, so an OSD exists on its own from
        /// RGBCreateOSD and is linked to a capture handle separately.
        /// </summary>
        [DllImport(DllLocation, SetLastError = false, CharSet = CharSet.Auto)]
        internal static extern RgbErrorCode RGBAttachOSD(IntPtr rgbHandle, IntPtr osdHandle);

        /// <summary>
        /// Takes the same pair of handles as RGBAttachOSD.
        /// </summary>
        [DllImport(DllLocation, SetLastError = false, CharSet = CharSet.Auto)]
        internal static extern RgbErrorCode RGBDetachOSD(IntPtr rgbHandle, IntPtr osdHandle);

        /// <summary>
        /// osdHandle is ref, so the caller's variable is read and then overwritten. It must be
        /// assigned first, for example to IntPtr.Zero.
        /// </summary>
        [DllImport(DllLocation, SetLastError = false, CharSet = CharSet.Auto)]
        internal static extern RgbErrorCode RGBGetFirstOSD(IntPtr rgbHandle, ref IntPtr osdHandle);

        /// <summary>
        /// Takes one OSD handle by value and writes another into nextOsdHandle, so a walk starts
        /// from RGBGetFirstOSD and feeds each result back in. How the end of the walk is signalled
        /// is up to the native side.
        /// </summary>
        [DllImport(DllLocation, SetLastError = false, CharSet = CharSet.Auto)]
        internal static extern RgbErrorCode RGBGetNextOSD(IntPtr rgbHandle, IntPtr osdHandle, ref IntPtr nextOsdHandle);

        /// <summary>
        /// OsdType is marshalled as its underlying integer.
        /// </summary>
        [DllImport(DllLocation, SetLastError = false, CharSet = CharSet.Auto)]
        internal static extern RgbErrorCode RGBSetOSDType(IntPtr rgbHandle, OsdType type);

        /// <summary>
        /// Reads the OsdType enum.
        /// </summary>
        [DllImport(DllLocation, SetLastError = false, CharSet = CharSet.Auto)]
        internal static extern RgbErrorCode RGBGetOSDType(IntPtr rgbHandle, out OsdType type);

        /// <summary>
        /// A bool without MarshalAs is marshalled as a 4-byte Win32 BOOL by default, the same as
        /// the explicit MarshalAs on the mode-store calls below.
        /// </summary>
        [DllImport(DllLocation, SetLastError = false, CharSet = CharSet.Auto)]
        internal static extern RgbErrorCode RGBSetOSDScaling(IntPtr rgbHandle, bool isFixedSize);

        /// <summary>
        /// The out bool is marshalled from a 4-byte BOOL, so any non-zero native value becomes
        /// true.
        /// </summary>
        [DllImport(DllLocation, SetLastError = false, CharSet = CharSet.Auto)]
        internal static extern RgbErrorCode RGBGetOSDScaling(IntPtr rgbHandle, out bool isFixedSize);

        /// <summary>
        /// Takes the colour as a uint and transparency as a BOOL-marshalled bool.
        /// </summary>
        [DllImport(DllLocation, SetLastError = false, CharSet = CharSet.Auto)]
        internal static extern RgbErrorCode RGBSetOSDBackground(IntPtr rgbHandle, uint backgroundColour, bool isTransparent);

        /// <summary>
        /// Reads the colour and the transparency flag together.
        /// </summary>
        [DllImport(DllLocation, SetLastError = false, CharSet = CharSet.Auto)]
        internal static extern RgbErrorCode RGBGetOSDBackground(IntPtr rgbHandle, out uint backgroundColour, out bool isTransparent);

        /// <summary>
        /// osdText crosses as UTF-16.
        /// </summary>
        [DllImport(DllLocation, SetLastError = false, CharSet = CharSet.Unicode)]
        internal static extern RgbErrorCode RGBSetOSDTextW(IntPtr rgbHandle, string osdText);

        /// <summary>
        /// textLengthInCharacters is ref, so it must be assigned before the call and is written
        /// back.
        /// </summary>
        [DllImport(DllLocation, SetLastError = false, CharSet = CharSet.Auto)]
        internal static extern RgbErrorCode RGBGetOSDTextLength(IntPtr rgbHandle, ref uint textLengthInCharacters);

        /// <summary>
        /// The StringBuilder is marshalled as a UTF-16 buffer sized by its Capacity. A caller
        /// therefore sets Capacity to at least the length passed in, for example the value from
        /// RGBGetOSDTextLength. textLengthInCharacters goes in and comes back.
        /// </summary>
        [DllImport(DllLocation, SetLastError = false, CharSet = CharSet.Unicode)]
        internal static extern RgbErrorCode RGBGetOSDTextW(IntPtr rgbHandle, StringBuilder osdText, ref uint textLengthInCharacters);

        /// <summary>
        /// Passes the flag as a BOOL-marshalled bool.
        /// </summary>
        [DllImport(DllLocation, SetLastError = false, CharSet = CharSet.Auto)]
        internal static extern RgbErrorCode RGBSetOSDWrapping(IntPtr rgbHandle, bool isTextWrappingEnabled);

        /// <summary>
        /// Reads the flag as a BOOL-marshalled bool.
        /// </summary>
        [DllImport(DllLocation, SetLastError = false, CharSet = CharSet.Auto)]
        internal static extern RgbErrorCode RGBGetOSDWrapping(IntPtr rgbHandle, out bool isTextWrappingEnabled);
        
        /// <summary>
        /// logFont is passed by ref even in this setter, so the LogFont struct is marshalled by
        /// reference. The colour travels as a uint.
        /// </summary>
        [DllImport(DllLocation, SetLastError = false, CharSet = CharSet.Auto)]
        internal static extern RgbErrorCode RGBSetOSDFont(IntPtr rgbHandle, ref LogFont logFont, uint foreGroundColour);

        /// <summary>
        /// Fills the caller's LogFont through ref and writes the colour through out.
        /// </summary>
        [DllImport(DllLocation, SetLastError = false, CharSet = CharSet.Auto)]
        internal static extern RgbErrorCode RGBGetOSDFont(IntPtr rgbHandle, ref LogFont logFont, out uint foreGroundColour);

        /// <summary>
        /// Margins are top, left, bottom and right, not width and height as in RGBSetOSDArea. Each
        /// is a C# long, which is 64 bits.
        /// </summary>
        [DllImport(DllLocation, SetLastError = false, CharSet = CharSet.Auto)]
        internal static extern RgbErrorCode RGBSetOSDMargins(IntPtr rgbHandle, long top, long left, long bottom, long right);

        /// <summary>
        /// Reads the four margins in the same order.
        /// </summary>
        [DllImport(DllLocation, SetLastError = false, CharSet = CharSet.Auto)]
        internal static extern RgbErrorCode RGBGetOSDMargins(IntPtr rgbHandle, out long top, out long left, out long bottom, out long right);

        /// <summary>
        /// Alignment is two ulong values, horizontal first and then vertical.
        /// </summary>
        [DllImport(DllLocation, SetLastError = false, CharSet = CharSet.Auto)]
        internal static extern RgbErrorCode RGBSetOSDAlignment(IntPtr rgbHandle, ulong horizontal, ulong vertical);

        /// <summary>
        /// Reads the two alignment values in the same order.
        /// </summary>
        [DllImport(DllLocation, SetLastError = false, CharSet = CharSet.Auto)]
        internal static extern RgbErrorCode RGBGetOSDAlignment(IntPtr rgbHandle, out ulong horizontal, out ulong vertical);
        
        /// <summary>
        /// The owner-drawn delegate must stay referenced by the caller while registered, like every
        /// other callback here.
        /// </summary>
        [DllImport(DllLocation, SetLastError = false, CharSet = CharSet.Auto)]
        internal static extern RgbErrorCode RGBSetOSDOwnerDrawnFn(IntPtr rgbHandle, CaptureDelegates.RgbOwnerDrawnOsdCallBack ownerDrawnCallbackFn, IntPtr userData);

        /// <summary>
        /// Takes the area as top, left, width and height on an OSD handle rather than a capture
        /// handle.
        /// </summary>
        [DllImport(DllLocation, SetLastError = false, CharSet = CharSet.Auto)]
        internal static extern RgbErrorCode RGBSetOSDArea(IntPtr osdHandle, long top, long left, long width, long height);

        /// <summary>
        /// Reads the area in the same order.
        /// </summary>
        [DllImport(DllLocation, SetLastError = false, CharSet = CharSet.Auto)]
        internal static extern RgbErrorCode RGBGetOSDArea(IntPtr osdHandle, out long top, out long left, out long width, out long height);

        /// <summary>
        /// filename crosses as UTF-16 for the given OSD handle.
        /// </summary>
        [DllImport(DllLocation, SetLastError = false, CharSet = CharSet.Unicode)]
        internal static extern RgbErrorCode RGBSetOSDBitmapFilenameW(IntPtr osdHandle, string filename);

        /// <summary>
        /// isAccelerationSupported is ref ulong, so it must be assigned before the call and is
        /// written back.
        /// </summary>
        [DllImport(DllLocation, SetLastError = false, CharSet = CharSet.Auto)]
        internal static extern RgbErrorCode RGBIsOSDAccelerated(IntPtr osdHandle, ref ulong isAccelerationSupported);

        /// <summary>
        /// Passes the key colour as a ulong on the OSD handle.
        /// </summary>
        [DllImport(DllLocation, SetLastError = false, CharSet = CharSet.Auto)]
        internal static extern RgbErrorCode RGBSetKeyColour(IntPtr osdHandle, ulong keyColour);

        /// <summary>
        /// Reads the key colour as a ulong.
        /// </summary>
        [DllImport(DllLocation, SetLastError = false, CharSet = CharSet.Auto)]
        internal static extern RgbErrorCode RGBGetKeyColour(IntPtr osdHandle, out ulong keyColour);
        
        /// <summary>
        /// Reads the RotationAngle enum.
        /// </summary>
        [DllImport(DllLocation, SetLastError = false, CharSet = CharSet.Auto)]
        internal static extern RgbErrorCode RGBGetRotation(IntPtr rgbHandle, out RotationAngle rotationAngle);
        
        /// <summary>
        /// Applies a RotationAngle value.
        /// </summary>
        [DllImport(DllLocation, SetLastError = false, CharSet = CharSet.Auto)]
        internal static extern RgbErrorCode RGBSetRotation(IntPtr rgbHandle, RotationAngle rotationAngle);
        
        /// <summary>
        /// Unlike most support queries, this one takes a capture handle and writes a raw int.
        /// </summary>
        [DllImport(DllLocation, SetLastError = false, CharSet = CharSet.Auto)]
        internal static extern RgbErrorCode RGBIsRotationSupported(IntPtr rgbHandle, out int value);

        /// <summary>
        /// Takes no handle, matching RGBSetNoSignalBackground.
        /// </summary>
        [DllImport(DllLocation, SetLastError = false, CharSet = CharSet.Auto)]
        internal static extern RgbErrorCode RGBSetInvalidSignalBackground(uint cBackground);

        /// <summary>
        /// UnmanagedType.Bool sends isPrivate as a 4-byte BOOL, 1 for true and 0 for false.
        /// </summary>
        [DllImport(DllLocation, SetLastError = false, CharSet = CharSet.Auto)]
        internal static extern RgbErrorCode RGBAddModeToModeStore(
            IntPtr rgbHandle,
            [MarshalAs(UnmanagedType.Bool)] bool isPrivate);

        /// <summary>
        /// Takes the same handle and BOOL-marshalled flag as RGBAddModeToModeStore.
        /// </summary>
        [DllImport(DllLocation, SetLastError = false, CharSet = CharSet.Auto)]
        internal static extern RgbErrorCode RGBDeleteModeFromModeStore(
            IntPtr rgbHandle,
            [MarshalAs(UnmanagedType.Bool)] bool isPrivate);

        /// <summary>
        /// Passes a LinkRate enum value.
        /// </summary>
        [DllImport(DllLocation, SetLastError = false, CharSet = CharSet.Auto)]
        internal static extern RgbErrorCode RGBSetLinkRate(IntPtr rgbHandle, LinkRate value);

        /// <summary>
        /// value is ref rather than out, so the variable must be assigned before the call, and its
        /// prior value reaches native code.
        /// </summary>
        [DllImport(DllLocation, SetLastError = false, CharSet = CharSet.Auto)]
        internal static extern RgbErrorCode RGBGetLinkRate(IntPtr rgbHandle, ref LinkRate value);

        /// <summary>
        /// Per-input query with a raw int result.
        /// </summary>
        [DllImport(DllLocation, SetLastError = false, CharSet = CharSet.Auto)]
        internal static extern RgbErrorCode RGBInputIsLinkRateSupported(uint input, out int supported);

        /// <summary>
        /// Takes no handle, and isSupported is ref, so it needs an initial value.
        /// </summary>
        [DllImport(DllLocation, SetLastError = false, CharSet = CharSet.Auto)]
        internal static extern RgbErrorCode RGBIsEDIDSupported(ref int isSupported);
        
        /// <summary>
        /// edid is a raw pointer to a caller buffer, and pnChars is ref, so one variable carries a
        /// count in and back out. The buffer must be at least as large as the count passed in.
        /// </summary>
        [DllImport(DllLocation, SetLastError = false, CharSet = CharSet.Auto)]
        internal static extern RgbErrorCode RGBGetEDID(uint input, IntPtr edid, ref uint pnChars);

        /// <summary>
        /// nChars is passed by value with the buffer pointer, and the buffer only needs to stay
        /// valid for the call.
        /// </summary>
        [DllImport(DllLocation, SetLastError = false, CharSet = CharSet.Auto)]
        internal static extern RgbErrorCode RGBSetEDID(uint input, IntPtr edid, uint nChars);

        /// <summary>
        /// pbEnabled is ref uint, so it is assigned before the call and written back.
        /// </summary>
        [DllImport(DllLocation, SetLastError = false, CharSet = CharSet.Auto)]
        internal static extern RgbErrorCode RGBIsEDIDEnabled(uint input, ref uint pbEnabled);

        /// <summary>
        /// Takes only the input number.
        /// </summary>
        [DllImport(DllLocation, SetLastError = false, CharSet = CharSet.Auto)]
        internal static extern RgbErrorCode RGBResetEDID(uint input);

        /// <summary>
        /// SignalDetect here is the alias declared at the top of the file.
        /// </summary>
        [DllImport(DllLocation, SetLastError = false, CharSet = CharSet.Auto)]
        internal static extern RgbErrorCode RGBSetSignalDetectionMethod(uint input, SignalDetect method);

        /// <summary>
        /// method is ref, so it must be assigned before the call.
        /// </summary>
        [DllImport(DllLocation, SetLastError = false, CharSet = CharSet.Auto)]
        internal static extern RgbErrorCode RGBGetSignalDetectionMethod(uint input, ref SignalDetect method);

        /// <summary>
        /// isSupported is ref int, so it needs an initial value.
        /// </summary>
        [DllImport(DllLocation, SetLastError = false, CharSet = CharSet.Auto)]
        internal static extern RgbErrorCode RGBIsSignalDetectionMethodSupported(uint input, ref int isSupported);

        /// <summary>
        /// Passes a ColourSpace enum value.
        /// </summary>
        [DllImport(DllLocation, SetLastError = false, CharSet = CharSet.Auto)]
        internal static extern RgbErrorCode RGBSetColourDomain(IntPtr rgbHandle, ColourSpace value);

        /// <summary>
        /// value is ref, so it must be assigned before the call.
        /// </summary>
        [DllImport(DllLocation, SetLastError = false, CharSet = CharSet.Auto)]
        internal static extern RgbErrorCode RGBGetColourDomain(IntPtr rgbHandle, ref ColourSpace value);

        /// <summary>
        /// Also ref, like RGBGetColourDomain.
        /// </summary>
        [DllImport(DllLocation, SetLastError = false, CharSet = CharSet.Auto)]
        internal static extern RgbErrorCode RGBGetColourDomainDefault(IntPtr rgbHandle, ref ColourSpace value);

        /// <summary>
        /// Uses out rather than ref, so no initial value is required here.
        /// </summary>
        [DllImport(DllLocation, SetLastError = false, CharSet = CharSet.Auto)]
        internal static extern RgbErrorCode RGBGetColourDomainDetect(IntPtr rgbHandle, out ColourSpace value);
        
        /// <summary>
        /// Takes a major type and a subtype enum for one input and writes a raw int.
        /// </summary>
        [DllImport(DllLocation, SetLastError = false, CharSet = CharSet.Auto)]
        internal static extern RgbErrorCode RGBInputIsMediaSampleTypeSupported(uint input, SolletroMediaSampleType majorType,
            SolletroMediaSampleSubtype subType, out int isSupported);

        /// <summary>
        /// Reads the rate as a uint.
        /// </summary>
        [DllImport(DllLocation, SetLastError = false, CharSet = CharSet.Auto)]
        internal static extern RgbErrorCode RGBGetCaptureRate(IntPtr rgbHandle, out uint rate);

        /// <summary>
        /// Applies a uint rate.
        /// </summary>
        [DllImport(DllLocation, SetLastError = false, CharSet = CharSet.Auto)]
        internal static extern RgbErrorCode RGBSetCaptureRate(IntPtr rgbHandle, uint rate);

        /// <summary>
        /// Encode bit rate follows the minimum, maximum, default, get and set pattern with uint
        /// values.
        /// </summary>
        [DllImport(DllLocation, SetLastError = false, CharSet = CharSet.Auto)]
        internal static extern RgbErrorCode RGBGetEncodeBitRateMinimum(IntPtr rgbHandle, out uint bitRate);

        /// <summary>
        /// Upper bound for RGBSetEncodeBitRate.
        /// </summary>
        [DllImport(DllLocation, SetLastError = false, CharSet = CharSet.Auto)]
        internal static extern RgbErrorCode RGBGetEncodeBitRateMaximum(IntPtr rgbHandle, out uint bitRate);

        /// <summary>
        /// Default encode bit rate.
        /// </summary>
        [DllImport(DllLocation, SetLastError = false, CharSet = CharSet.Auto)]
        internal static extern RgbErrorCode RGBGetEncodeBitRateDefault(IntPtr rgbHandle, out uint bitRate);

        /// <summary>
        /// Current encode bit rate.
        /// </summary>
        [DllImport(DllLocation, SetLastError = false, CharSet = CharSet.Auto)]
        internal static extern RgbErrorCode RGBGetEncodeBitRate(IntPtr rgbHandle, out uint bitRate);

        /// <summary>
        /// Applies a bit rate, with the result known only from the returned code.
        /// </summary>
        [DllImport(DllLocation, SetLastError = false, CharSet = CharSet.Auto)]
        internal static extern RgbErrorCode RGBSetEncodeBitRate(IntPtr rgbHandle, uint bitRate);

        /// <summary>
        /// Key-frame interval follows the same five-call pattern with uint values.
        /// </summary>
        [DllImport(DllLocation, SetLastError = false, CharSet = CharSet.Auto)]
        internal static extern RgbErrorCode RGBGetEncodeKeyFrameIntervalMinimum(IntPtr rgbHandle, out uint bitRate);

        /// <summary>
        /// Upper bound of the key-frame interval.
        /// </summary>
        [DllImport(DllLocation, SetLastError = false, CharSet = CharSet.Auto)]
        internal static extern RgbErrorCode RGBGetEncodeKeyFrameIntervalMaximum(IntPtr rgbHandle, out uint interval);

        /// <summary>
        /// Default key-frame interval.
        /// </summary>
        [DllImport(DllLocation, SetLastError = false, CharSet = CharSet.Auto)]
        internal static extern RgbErrorCode RGBGetEncodeKeyFrameIntervalDefault(IntPtr rgbHandle, out uint interval);

        /// <summary>
        /// Current key-frame interval.
        /// </summary>
        [DllImport(DllLocation, SetLastError = false, CharSet = CharSet.Auto)]
        internal static extern RgbErrorCode RGBGetEncodeKeyFrameInterval(IntPtr rgbHandle, out uint interval);

        /// <summary>
        /// Applies a key-frame interval.
        /// </summary>
        [DllImport(DllLocation, SetLastError = false, CharSet = CharSet.Auto)]
        internal static extern RgbErrorCode RGBSetEncodeKeyFrameInterval(IntPtr rgbHandle, uint interval);

        /// <summary>
        /// This minimum sits apart from the equalisation maximum, default, get and set calls
        /// further down, which together form one uint range.
        /// </summary>
        [DllImport(DllLocation, SetLastError = false, CharSet = CharSet.Auto)]
        internal static extern RgbErrorCode RGBGetEqualisationMinimum(IntPtr rgbHandle, out uint value);

        /// <summary>
        /// Reads the default SolletroEncodeProfile.
        /// </summary>
        [DllImport(DllLocation, SetLastError = false, CharSet = CharSet.Auto)]
        internal static extern RgbErrorCode RGBGetEncodeProfileDefault(
            IntPtr rgbHandle,
            out SolletroEncodeProfile value);

        /// <summary>
        /// Reads the current profile.
        /// </summary>
        [DllImport(DllLocation, SetLastError = false, CharSet = CharSet.Auto)]
        internal static extern RgbErrorCode RGBGetEncodeProfile(IntPtr rgbHandle, out SolletroEncodeProfile value);

        /// <summary>
        /// Checks one profile and writes a raw int result.
        /// </summary>
        [DllImport(DllLocation, SetLastError = false, CharSet = CharSet.Auto)]
        internal static extern RgbErrorCode RGBIsEncodeProfileSupported(IntPtr rgbHandle, SolletroEncodeProfile profile,
            out int isSupported);

        /// <summary>
        /// Applies a profile.
        /// </summary>
        [DllImport(DllLocation, SetLastError = false, CharSet = CharSet.Auto)]
        internal static extern RgbErrorCode RGBSetEncodeProfile(IntPtr rgbHandle, SolletroEncodeProfile profile);
        /// <summary>
        /// SolletroEncodeLevel here is the alias bound to the Encode enums namespace.
        /// </summary>
        [DllImport(DllLocation, SetLastError = false, CharSet = CharSet.Auto)]
        internal static extern RgbErrorCode RGBGetEncodeLevelDefault(IntPtr rgbHandle, out SolletroEncodeLevel level);

        /// <summary>
        /// Reads the current level.
        /// </summary>
        [DllImport(DllLocation, SetLastError = false, CharSet = CharSet.Auto)]
        internal static extern RgbErrorCode RGBGetEncodeLevel(IntPtr rgbHandle, out SolletroEncodeLevel level);

        /// <summary>
        /// Checks one level and writes a raw int result.
        /// </summary>
        [DllImport(DllLocation, SetLastError = false, CharSet = CharSet.Auto)]
        internal static extern RgbErrorCode RGBIsEncodeLevelSupported(IntPtr rgbHandle, SolletroEncodeLevel level,
            out int isSupported);

        /// <summary>
        /// Applies a level.
        /// </summary>
        [DllImport(DllLocation, SetLastError = false, CharSet = CharSet.Auto)]
        internal static extern RgbErrorCode RGBSetEncodeLevel(IntPtr rgbHandle, SolletroEncodeLevel level);
        
        /// <summary>
        /// Encode affinity travels as a ulong, 64 bits wide, in all four of its calls.
        /// </summary>
        [DllImport(DllLocation, SetLastError = false, CharSet = CharSet.Auto)]
        internal static extern RgbErrorCode RGBGetEncodeAffinityDefault(IntPtr rgbHandle, out ulong encodeAffinity);

        /// <summary>
        /// isSupported is an out bool marshalled from a 4-byte BOOL, unlike the raw int results of
        /// the profile and level queries.
        /// </summary>
        [DllImport(DllLocation, SetLastError = false, CharSet = CharSet.Auto)]
        internal static extern RgbErrorCode RGBIsEncodeAffinitySupported(IntPtr rgbHandle, ulong encodeAffinity,
            out bool isSupported);

        /// <summary>
        /// Applies an affinity value.
        /// </summary>
        [DllImport(DllLocation, SetLastError = false, CharSet = CharSet.Auto)]
        internal static extern RgbErrorCode RGBSetEncodeAffinity(IntPtr rgbHandle, ulong encodeAffinity);

        /// <summary>
        /// Reads the current affinity.
        /// </summary>
        [DllImport(DllLocation, SetLastError = false, CharSet = CharSet.Auto)]
        internal static extern RgbErrorCode RGBGetEncodeAffinity(IntPtr rgbHandle, out ulong encodeAffinity);

        /// <summary>
        /// Upper bound of the equalisation range, with its minimum declared earlier.
        /// </summary>
        [DllImport(DllLocation, SetLastError = false, CharSet = CharSet.Auto)]
        internal static extern RgbErrorCode RGBGetEqualisationMaximum(IntPtr rgbHandle, out uint value);

        /// <summary>
        /// Default equalisation.
        /// </summary>
        [DllImport(DllLocation, SetLastError = false, CharSet = CharSet.Auto)]
        internal static extern RgbErrorCode RGBGetEqualisationDefault(IntPtr rgbHandle, out uint value);

        /// <summary>
        /// Current equalisation.
        /// </summary>
        [DllImport(DllLocation, SetLastError = false, CharSet = CharSet.Auto)]
        internal static extern RgbErrorCode RGBGetEqualisation(IntPtr rgbHandle, out uint value);

        /// <summary>
        /// Applies equalisation.
        /// </summary>
        [DllImport(DllLocation, SetLastError = false, CharSet = CharSet.Auto)]
        internal static extern RgbErrorCode RGBSetEqualisation(IntPtr rgbHandle, uint value);
        
        /// <summary>
        /// Per-input query with a raw int result.
        /// </summary>
        [DllImport(DllLocation, SetLastError = false, CharSet = CharSet.Auto)]
        internal static extern RgbErrorCode RGBInputIsEqualisationSupported(uint input, out int value);
        
        /// <summary>
        /// Per-input query with a raw int result.
        /// </summary>
        [DllImport(DllLocation, SetLastError = false, CharSet = CharSet.Auto)]
        internal static extern RgbErrorCode RGBInputIsLiveStreamSupported(uint input, out int value);

        /// <summary>
        /// Reads the LiveStreamStatus enum for an input number.
        /// </summary>
        [DllImport(DllLocation, SetLastError = false, CharSet = CharSet.Auto)]
        internal static extern RgbErrorCode RGBGetLiveStream(uint input, out LiveStreamStatus value);

        /// <summary>
        /// Sets LiveStreamStatus for an input number, with no capture handle.
        /// </summary>
        [DllImport(DllLocation, SetLastError = false, CharSet = CharSet.Auto)]
        internal static extern RgbErrorCode RGBSetLiveStream(uint input, LiveStreamStatus value);
        
        /// <summary>
        /// Takes no handle or input and sends a raw int flag.
        /// </summary>
        [DllImport(DllLocation, SetLastError = false, CharSet = CharSet.Auto)]
        internal static extern RgbErrorCode RGBEnableInputSnapshot(int enable);

        /// <summary>
        /// Reads the flag as a raw int.
        /// </summary>
        [DllImport(DllLocation, SetLastError = false, CharSet = CharSet.Auto)]
        internal static extern RgbErrorCode RGBIsInputSnapshotEnabled(out int isEnabled);

        /// <summary>
        /// The out bool is marshalled from a 4-byte BOOL.
        /// </summary>
        [DllImport(DllLocation, SetLastError = false, CharSet = CharSet.Auto)]
        internal static extern RgbErrorCode RGBInputIsGangingSupported(uint input, out bool isSupported);

        /// <summary>
        /// Reads RgbGangType for an input number.
        /// </summary>
        [DllImport(DllLocation, SetLastError = false, CharSet = CharSet.Auto)]
        internal static extern RgbErrorCode RGBInputGetGangingType(uint input, out RgbGangType gangType);

        /// <summary>
        /// Sets RgbGangType for an input number.
        /// </summary>
        [DllImport(DllLocation, SetLastError = false, CharSet = CharSet.Auto)]
        internal static extern RgbErrorCode RGBInputSetGangingType(uint input, RgbGangType gangType);

        /// <summary>
        /// Checks one ganging type and writes a raw int result.
        /// </summary>
        [DllImport(DllLocation, SetLastError = false, CharSet = CharSet.Auto)]
        internal static extern RgbErrorCode RGBInputIsGangingTypeSupported(uint input, RgbGangType gangType, out int isSupported);

        /// <summary>
        /// Takes no input and writes a raw int result.
        /// </summary>
        [DllImport(DllLocation, SetLastError = false, CharSet = CharSet.Auto)]
        internal static extern RgbErrorCode RGBIsHDCPSupported(out int isSupported);

        /// <summary>
        /// Per-input query with a raw int result.
        /// </summary>
        [DllImport(DllLocation, SetLastError = false, CharSet = CharSet.Auto)]
        internal static extern RgbErrorCode RGBInputIsHDCPSupported(uint input, out int isSupported);

        /// <summary>
        /// isEnabled is sent as a raw int flag.
        /// </summary>
        [DllImport(DllLocation, SetLastError = false, CharSet = CharSet.Auto)]
        internal static extern RgbErrorCode RGBInputSetHDCPEnabled(uint input, int isEnabled);

        /// <summary>
        /// Reads the flag as a raw int.
        /// </summary>
        [DllImport(DllLocation, SetLastError = false, CharSet = CharSet.Auto)]
        internal static extern RgbErrorCode RGBInputGetHDCPEnabled(uint input, out int isEnabled);

        /// <summary>
        /// Per-input query with a raw int result.
        /// </summary>
        [DllImport(DllLocation, SetLastError = false, CharSet = CharSet.Auto)]
        internal static extern RgbErrorCode RGBInputIsHDCPProtected(uint input, out int isProtected);

        /// <summary>
        /// Reads the RgbInputStatus enum for an input number.
        /// </summary>
        [DllImport(DllLocation, SetLastError = false, CharSet = CharSet.Auto)]
        internal static extern RgbErrorCode RGBInputGetStatus(uint input, out RgbInputStatus value);

        /// <summary>
        /// Reads the RgbDeviceType enum for an input number.
        /// </summary>
        [DllImport(DllLocation, SetLastError = false, CharSet = CharSet.Auto)]
        internal static extern RgbErrorCode RGBInputGetDeviceType(uint input, out RgbDeviceType value);

        /// <summary>
        /// bitmapInfoheader and bitmapBuffer are raw caller-owned pointers, and bitmapSnapshotFn is
        /// a delegate, so the buffers and the delegate must all stay alive while the native side
        /// may use them. userData is a ulong here, rather than the IntPtr used by the other
        /// callback registrations.
        /// </summary>
        [DllImport(DllLocation, SetLastError = false, CharSet = CharSet.Auto)]
        internal static extern RgbErrorCode RGBInputGetBitmapSnapshot(
            uint input,
            IntPtr bitmapInfoheader,
            IntPtr bitmapBuffer,
            CaptureDelegates.RgbBitmapSnapshotCallBack bitmapSnapshotFn,
            ulong userData);

    }
}
