using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.InteropServices;
using Core.Utility;
using NativeAPIs.RgbManaged.Audio.Native.Interfaces;
using NativeAPIs.RgbManaged.Capture;
using NativeAPIs.RgbManaged.Capture.Native;
using NativeAPIs.RgbManaged.Capture.Native.Interfaces;
using NativeAPIs.Shared;
using NativeAPIs.Shared.Rgb;
using NativeAPIs.Shared.Rgb.Enums;

namespace NativeAPIs.RgbManaged
{
    public class RgbManaged : IDisposable
    {
        private readonly IRgbAudioWrapper audioWrapper;

        private readonly IRgbCaptureWrapper captureWrapper;

        public virtual RgbInputInfo GetInputInfo(int inputNumber)
        {
            var inputInfo = new RgbInputInfo();
            inputInfo.Size = (uint)Marshal.SizeOf(typeof(RgbInputInfo));
            var number = (uint)inputNumber;
            captureWrapper.GetInputInfo(number, ref inputInfo).ThrowIfError(ComponentName);
            return inputInfo;
        }

        public virtual RgbSafeHandle OpenInput(uint inputNumber)
        {
            captureWrapper.OpenInput(inputNumber, out var inputHandle).ThrowIfError(ComponentName);

            var handle = new RgbSafeHandle(this);
            handle.SetSafeHandle(inputHandle);

            return handle;
        }

        public virtual InputSignal GetInputSignalType(int inputNumber)
        {
            captureWrapper.GetInputSignalType(inputNumber, out var signalType, out var captureWidth, out var captureHeight, out var refreshRate).ThrowIfError(ComponentName);
            return new InputSignal
            {
                Type = signalType,
                CaptureWidth = (int)captureWidth,
                CaptureHeight = (int)captureHeight,
                RefreshRate = (int)(refreshRate != 0 ? refreshRate / 1000 : refreshRate)
            };
        }

        public virtual bool IsComponentSupported(int input)
        {
            captureWrapper.InputIsComponentSupported((uint)input, out var value).ThrowIfError(ComponentName);
            return value == 1;
        }

        public virtual bool IsCompositeSupported(int input)
        {
            captureWrapper.InputIsCompositeSupported((uint)input, out var value).ThrowIfError(ComponentName);
            return value == 1;
        }

        public virtual bool IsDviSupported(int input)
        {
            captureWrapper.InputIsDVISupported((uint)input, out var value).ThrowIfError(ComponentName);
            return value == 1;
        }

        public virtual bool IsSVideoSupported(int input)
        {
            captureWrapper.InputIsSVideoSupported((uint)input, out var value).ThrowIfError(ComponentName);
            return value == 1;
        }

        public virtual bool IsVgaSupported(int input)
        {
            captureWrapper.InputIsVGASupported((uint)input, out var value).ThrowIfError(ComponentName);
            return value == 1;
        }

        public virtual bool IsDuallinkDviSupported(int input)
        {
            captureWrapper.InputIsDualLinkDVISupported((uint)input, out var value).ThrowIfError(ComponentName);
            return value == 1;
        }

        public virtual bool IsSdiSupported(int input)
        {
            captureWrapper.InputIsSDISupported((uint)input, out var value).ThrowIfError(ComponentName);
            return value == 1;
        }

        public virtual bool IsDisplayPortSupported(int input)
        {
            captureWrapper.InputIsDisplayPortSupported((uint)input, out var value).ThrowIfError(ComponentName);
            return value == 1;
        }

        public bool IsEqualisationSupported(int input)
        {
            captureWrapper.InputIsEqualisationSupported((uint)input, out var value).ThrowIfError(ComponentName);
            return value == 1;
        }

        public bool IsLinkRateSupported(int input)
        {
            captureWrapper.InputIsLinkRateSupported((uint)input, out var value).ThrowIfError(ComponentName);
            return value == 1;
        }

        public bool IsInterlaced(int input)
        {
            var modeInfo = new RgbNativeModeInfo();
            modeInfo.Size = (uint)Marshal.SizeOf(typeof(RgbNativeModeInfo));
            captureWrapper.GetModeInfoByInput((uint)input, ref modeInfo).ThrowIfError(ComponentName);
            return modeInfo.Interlaced && modeInfo.State != CaptureState.NoSignal;
        }

        public bool InputIsLiveStreamSupported(int input)
        {
            captureWrapper.InputIsLiveStreamSupported((uint)input, out var value).ThrowIfError(ComponentName);
            return value == 1;
        }

        public LiveStreamStatus GetLiveStream(int input)
        {
            captureWrapper.GetLiveStream((uint)input, out var result).ThrowIfError(ComponentName);
            return result;
        }

        public void SetLiveStream(int input, LiveStreamStatus value)
        {
            captureWrapper.SetLiveStream((uint)input, value).ThrowIfError(ComponentName);
        }

        public RgbInputStatus GetInputStatus(int input)
        {
            captureWrapper.InputGetStatus((uint)input, out var value).ThrowIfError(ComponentName);
            return value;
        }

        public virtual ModeInfo GetModeInfo(int input)
        {
            RgbNativeModeInfo modeInfo = new RgbNativeModeInfo
            {
                Size = (uint)Marshal.SizeOf(typeof(RgbNativeModeInfo))
            };
            captureWrapper.GetModeInfoByInput((uint)input, ref modeInfo).ThrowIfError(ComponentName);
            ModeInfo info = new ModeInfo(modeInfo);
            if (info.SignalType == SignalType.DviSingleLink && IsDuallinkDviSupported(input))
            {
                info.SignalType = SignalType.DviDualLink;
            }

            if (info.LineRate == 0 && info.RefreshRate == 0 && info.TotalNumberOfLines == 0)
            {
                info.SignalType = SignalType.NoSignal;
            }

            return info;
        }

        public virtual bool IsHdmiSupported(int input)
        {
            captureWrapper.IsHdMmISupportedForInput((uint)input, out var value).ThrowIfError(ComponentName);
            return value == 1;
        }

        public virtual bool IsGangingSupported(int input)
        {
            captureWrapper.IsGangingSupported((uint)input, out var value).ThrowIfError(ComponentName);
            return value;
        }

        public virtual bool IsGangingTypeSupported(int input, RgbGangType type)
        {
            captureWrapper.IsGangingTypeSupported((uint)input, type, out var value).ThrowIfError(ComponentName);
            return value == 1;
        }

        public virtual RgbGangType GetGangingType(int input)
        {
            captureWrapper.GetGangingType((uint)input, out var value).ThrowIfError(ComponentName);
            return value;
        }

        public virtual void SetGangingType(int input, RgbGangType type)
        {
            captureWrapper.SetGangingType((uint)input, type).ThrowIfError(ComponentName);
        }

        public virtual bool IsHdcpSupportedForInput(int input)
        {
            captureWrapper.IsHdcpSupportedForInput((uint)input, out var value).ThrowIfError(ComponentName);
            return value == 1;
        }

        public virtual bool IsInputHdcpProtected(int input)
        {
            captureWrapper.IsInputHdcpProtected((uint)input, out var value).ThrowIfError(ComponentName);
            return value == 1;
        }

        public virtual void SetHdcpStateForInput(int input, bool state)
        {
            captureWrapper.SetHdcpStateForInput((uint)input, state ? 1 : 0).ThrowIfError(ComponentName);
        }

        public virtual bool GetHdcpStateForInput(int input)
        {
            captureWrapper.GetHdcpStateForInput((uint)input, out var value).ThrowIfError(ComponentName);
            return value == 1;
        }

        public virtual RgbDeviceType GetDeviceType(int input)
        {
            captureWrapper.RgbInputGetDeviceType((uint)input, out var value).ThrowIfError(ComponentName);
            return value;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="RgbManaged"/> class.
        /// </summary>
        /// <param name="rgbCaptureWrapper">An implementation of <see cref="IRgbCaptureWrapper"/> used to handle all native capture calls.</param>      
        /// <param name="rgbAudioWrapper">An implementation of <see cref="IRgbAudioWrapper"/> used to handle all native audio calls.</param>
        public RgbManaged(IRgbCaptureWrapper rgbCaptureWrapper, IRgbAudioWrapper rgbAudioWrapper)
        {
            ValueGuard.ThrowIfNull(rgbCaptureWrapper, nameof(rgbCaptureWrapper));
            ValueGuard.ThrowIfNull(rgbAudioWrapper, nameof(rgbAudioWrapper));

            this.captureWrapper = rgbCaptureWrapper;
            this.audioWrapper = rgbAudioWrapper;
        }

        /// <summary>
        /// Gets or sets a <see cref="SdkSafeHandle"/> for the external assembly. Access to this assembly
        /// handle can be used in conjunction with the Win32 class.
        /// </summary>
        public SdkSafeHandle LibraryHandle
        {
            get;
            set;
        }

        /// <summary>
        /// Gets the name of the component.
        /// </summary>
        public string ComponentName
        {
            get { return this.GetType().FullName; }
        }

        public bool IsLibraryLoaded
        {
            get
            {
                return this.LibraryHandle != null && !this.LibraryHandle.DangerousGetHandle().Equals(IntPtr.Zero);
            }
        }

        public void Dispose()
        {
            Dispose(true);
        }

        public virtual void Load()
        {
            try
            {
                captureWrapper.Load(out var value).ThrowIfError(ComponentName);
                this.LibraryHandle = new SdkSafeHandle();
                this.LibraryHandle.SetSafeHandle(value);
            }
            catch (DllNotFoundException)
            {
                throw;
            }
        }

        protected virtual void Dispose(bool disposing)
        {
            if (!IsLibraryLoaded)
            {
                return;
            }

            ValueGuard.ThrowIfNull(LibraryHandle, nameof(LibraryHandle));
            captureWrapper.Free(LibraryHandle.DangerousGetHandle()).ThrowIfError(ComponentName);
            LibraryHandle = null;
        }

        /// <summary>
        /// Gets a value indicating whether the input supports audio.
        /// </summary>
        /// <param name="input">The input number.</param>
        /// <returns>True if the input supports audio, otherwise false.</returns>
        public virtual bool IsAudioSupported(int input)
        {
            audioWrapper.AudioIsAudioSupported((uint)input, out var supported).ThrowIfError(ComponentName);

            return supported;
        }

        /// <summary>
        /// Gets a value indicating whether an input supports HDMI audio.
        /// </summary>
        /// <param name="input">The input number which to check.</param>
        /// <returns>True if the input supports HDMI audio, otherwiese false.</returns>
        public virtual bool IsHdmiAudioSupported(int input)
        {
            audioWrapper.AudioIsHDMISupported((uint)input, out var supported).ThrowIfError(ComponentName);

            return supported;
        }

        /// <summary>
        /// Gets a value indicating whether an input supports embedded audio.
        /// </summary>
        /// <param name="input">The input number which to check.</param>
        /// <returns>True if the input supports embedded audio, otherwiese false.</returns>
        public virtual bool IsSdiAudioSupported(int input)
        {
            audioWrapper.AudioIsSDISupported((uint)input, out var supported).ThrowIfError(ComponentName);

            return supported;
        }

        /// <summary>
        /// Gets a value indicating whether an input supports analogue audio.
        /// </summary>
        /// <param name="input">The input number which to check.</param>
        /// <returns>True if the input supports analogue audio, otherwiese false.</returns>
        public virtual bool IsAnalogueAudioSupported(int input)
        {
            audioWrapper.AudioIsAnalogueSupported((uint)input, out var supported).ThrowIfError(ComponentName);

            return supported;
        }

        /// <summary>
        /// Gets the current input signal mode.
        /// </summary>
        /// <param name="openCapture">Handle to a previously opened input.</param>
        /// <returns>Returns the current input signal mode.</returns>
        public virtual ModeInfo GetModeInfo(RgbSafeHandle openCapture)
        {
            var modeInfo = new RgbNativeModeInfo
            {
                Size = (uint)Marshal.SizeOf(typeof(RgbNativeModeInfo))
            };

            ValueGuard.ThrowIfNull(openCapture, nameof(openCapture));
            captureWrapper.GetModeInfo(openCapture.DangerousGetHandle(), ref modeInfo).ThrowIfError(ComponentName);

            var info = new ModeInfo(modeInfo);

            if (info.SignalType == SignalType.DviSingleLink)
            {
                if (this.IsDuallinkDviSupported(this.GetInput(openCapture)))
                {
                    info.SignalType = SignalType.DviDualLink;
                }
            }

            if (info.LineRate == 0 && info.RefreshRate == 0 && info.TotalNumberOfLines == 0)
            {
                info.SignalType = SignalType.NoSignal;
            }

            return info;
        }

        /// <summary>
        /// Specifies the Windows handle of the target of captured images  
        /// and initializes the output stream. 
        /// </summary>
        /// <param name="openCapture">A handle to a previously opened input.</param>
        /// <param name="windowHandle">Window handle of the target window.</param>
        /// <returns>
        /// Success/failure code.
        /// </returns>
        public virtual void SetWindow(RgbSafeHandle openCapture, IntPtr windowHandle)
        {
            ValueGuard.ThrowIfNull(openCapture, nameof(openCapture));
            captureWrapper.SetWindow(openCapture.DangerousGetHandle(), windowHandle).ThrowIfError(ComponentName);
        }

        /// <summary>
        /// Set the current phase for a previously opened input.
        /// </summary>
        /// <param name="openCapture">A handle to a previously opened input.</param>
        /// <param name="value">The value to apply.</param>
        /// <returns>
        /// Success/failure code.
        /// </returns>
        public virtual void SetPhase(RgbSafeHandle openCapture, int value)
        {
            ValueGuard.ThrowIfNull(openCapture, nameof(openCapture));
            captureWrapper.SetPhase(openCapture.DangerousGetHandle(), value).ThrowIfError(ComponentName);
        }

        /// <summary>
        /// Set the current brightness level for a previously opened input.
        /// </summary>
        /// <param name="openCapture">A handle to a previously opened input.</param>
        /// <param name="value">The value to apply. Value must be within the range minBrightness to maxBrightness.</param>
        /// <returns>
        /// Success/failure code.
        /// </returns>
        public virtual void SetBrightness(RgbSafeHandle openCapture, int value)
        {
            ValueGuard.ThrowIfNull(openCapture, nameof(openCapture));
            captureWrapper.SetBrightness(openCapture.DangerousGetHandle(), value).ThrowIfError(ComponentName);
        }

        /// <summary>
        /// Set the current contrast level for a previously opened input.
        /// </summary>
        /// <param name="openCapture">A handle to a previously opened input.</param>
        /// <param name="value">The value to apply. Value must be within the range minContrast to maxContrast.</param>
        /// <returns>
        /// Success/failure code.
        /// </returns>
        public virtual void SetContrast(RgbSafeHandle openCapture, int value)
        {
            ValueGuard.ThrowIfNull(openCapture, nameof(openCapture));
            captureWrapper.SetContrast(openCapture.DangerousGetHandle(), value).ThrowIfError(ComponentName);
        }

        /// <summary>
        /// Set the current black level for a previously opened input.
        /// </summary>
        /// <param name="openCapture">A handle to a previously opened input.</param>
        /// <param name="value">The value to apply. Value must be within the range minBlackLevel to maxBlackLevel.</param>
        /// <returns>
        /// Success/failure code.
        /// </returns>
        public virtual void SetBlackLevel(RgbSafeHandle openCapture, int value)
        {
            ValueGuard.ThrowIfNull(openCapture, nameof(openCapture));
            captureWrapper.SetBlackLevel(openCapture.DangerousGetHandle(), value).ThrowIfError(ComponentName);
        }

        /// <summary>
        /// Set the current hue level for a previously opened input. Hue adjustments are only applied to components and composite captures.
        /// </summary>
        /// <param name="openCapture">A handle to a previously opened input.</param>
        /// <param name="value">The value to apply. Value must be within the range minHue to maxHue.</param>
        /// <returns>
        /// Success/failure code.
        /// </returns>
        public virtual void SetHue(RgbSafeHandle openCapture, int value)
        {
            ValueGuard.ThrowIfNull(openCapture, nameof(openCapture));
            captureWrapper.SetHue(openCapture.DangerousGetHandle(), value).ThrowIfError(ComponentName);
        }

        /// <summary>
        /// Set the current saturation level for a previously opened input.
        /// </summary>
        /// <param name="openCapture">A handle to a previously opened input.</param>
        /// <param name="value">The value to apply. Value must be within the range minSaturation to maxSaturation.</param>
        /// <returns>
        /// Success/failure code.
        /// </returns>
        public virtual void SetSaturation(RgbSafeHandle openCapture, int value)
        {
            ValueGuard.ThrowIfNull(openCapture, nameof(openCapture));
            captureWrapper.SetSaturation(openCapture.DangerousGetHandle(), value).ThrowIfError(ComponentName);
        }

        /// <summary>
        /// Saves a captured frame into an image file.
        /// </summary>
        /// <param name="openCapture">A handle to a previously opened input.</param>
        /// <param name="bitmapInfo">Address of a <see cref="System.Drawing.Bitmap"/> structure to receive information about the dimensions and format of the bitmap.</param>
        /// <param name="bitmapBits">Address of a array of bytes containing the actual bitmap pixels.</param>
        /// <param name="filename">Name of the frame file to save the captured frame into.</param>
        /// <returns>
        /// Success/failure code.
        /// </returns>
        /// <remarks>
        /// <para>
        /// DMA capture must be enabled with <see cref="SetDmaDirect"/>.
        /// </para>
        /// <para>
        /// Pixel-format should be set to RGB using function <see cref="SetPixelFormat"/>.
        /// Otherwise color space conversion will be performed, which may be time-consuming in favor of
        /// performance. Only raw captured data will be saved, any overlay drawn via
        /// <see cref="FrameCaptureCallback"/> will be ignored.
        /// </para>
        /// </remarks>
        public virtual void SaveImage(RgbSafeHandle openCapture, IntPtr bitmapInfo, IntPtr bitmapBits, string filename)
        {
            ValueGuard.ThrowIfNull(openCapture, nameof(openCapture));
            ValueGuard.ThrowIfNull(bitmapInfo, nameof(bitmapInfo));
            ValueGuard.ThrowIfNull(bitmapBits, nameof(bitmapBits));
            ValueGuard.ThrowIfNullOrEmpty(filename, nameof(filename));
            captureWrapper.SaveBitmapW(openCapture.DangerousGetHandle(), bitmapInfo, bitmapBits, filename).ThrowIfError(ComponentName);
        }

        /// <summary>
        /// Starts an input capture with the previously defined settings.
        /// </summary>
        /// <param name="openCapture">A handle to a previously opened input.</param>
        /// <returns>
        /// Success/failure code.
        /// </returns>
        /// <remarks>
        /// Before calling this function make sure that the output size is set by using the <see cref="SetOutputSize"/> function.
        /// </remarks>
        public virtual void StartCapture(RgbSafeHandle openCapture)
        {
            ValueGuard.ThrowIfNull(openCapture, nameof(openCapture));
            captureWrapper.StartCapture(openCapture.DangerousGetHandle()).ThrowIfError(ComponentName);
        }

        /// <summary>
        /// Stops an input capture.
        /// </summary>
        /// <param name="openCapture">A handle to a previously opened input.</param>
        /// <returns>
        /// Success/failure code.
        /// </returns>
        public virtual void StopCapture(RgbSafeHandle openCapture)
        {
            ValueGuard.ThrowIfNull(openCapture, nameof(openCapture));
            captureWrapper.StopCapture(openCapture.DangerousGetHandle()).ThrowIfError(ComponentName);
        }

        /// <summary>
        /// Set the number of frames to drop for a previously opened input.
        /// </summary>
        /// <param name="openCapture">A handle to a previously opened input.</param>
        /// <param name="value">The value to apply. Value must be within the range minFrameDropping to maxFrameDropping.</param>
        /// <returns>
        /// Success/failure code.
        /// </returns>
        public virtual void SetFrameDropping(RgbSafeHandle openCapture, uint value)
        {
            ValueGuard.ThrowIfNull(openCapture, nameof(openCapture));
            captureWrapper.SetFrameDropping(openCapture.DangerousGetHandle(), value).ThrowIfError(ComponentName);
        }

        /// <summary>
        /// Sets the desired output format for DMA captured frames.
        /// </summary>
        /// <remarks>
        /// Is only applied to DMA captured frames. It is not applied to frames which are captured via bit blitting.
        /// </remarks>
        public virtual void SetPixelFormat(RgbSafeHandle openCapture, RgbPixelFormat value)
        {
            ValueGuard.ThrowIfNull(openCapture, nameof(openCapture));
            captureWrapper.SetPixelFormat(openCapture.DangerousGetHandle(), value).ThrowIfError(ComponentName);
        }

        /// <summary>
        /// Sets the rotation (clockwise) of the captured input.
        /// </summary>
        public virtual void SetRotation(RgbSafeHandle openCapture, RotationAngle value)
        {
            ValueGuard.ThrowIfNull(openCapture, nameof(openCapture));
            captureWrapper.SetRotation(openCapture.DangerousGetHandle(), value).ThrowIfError(ComponentName);
        }

        /// <summary>
        /// Closes an active input.
        /// </summary>
        /// <param name="openCapture">A handle to a previously opened input.</param>
        /// <returns>
        /// Success/failure code.
        /// </returns>
        public virtual void CloseInput(RgbSafeHandle openCapture)
        {
            ValueGuard.ThrowIfNull(openCapture, nameof(openCapture));
            captureWrapper.CloseInput(openCapture.DangerousGetHandle()).ThrowIfError(ComponentName);
        }

        /// <summary>
        /// Chains an output buffer to an opened input.
        /// </summary>
        /// <param name="openCapture">A handle to a previously opened input.</param>
        /// <param name="bitmapInfo">Pointer to bitmap info structure that is part of a (captured) bitmap.</param>
        /// <param name="bitmapBits">Pointer to pixel buffer that is part of a (captured) bitmap and which will be resized as per the defined output size.</param>
        /// <returns>
        /// Success/failure code.
        /// </returns>
        public virtual void ChainOutputBuffer(RgbSafeHandle openCapture, IntPtr bitmapInfo, IntPtr bitmapBits)
        {
            ValueGuard.ThrowIfNull(openCapture, nameof(openCapture));
            ValueGuard.ThrowIfNull(bitmapInfo, nameof(bitmapInfo));
            ValueGuard.ThrowIfNull(bitmapBits, nameof(bitmapBits));
            captureWrapper.ChainOutputBuffer(openCapture.DangerousGetHandle(), bitmapInfo, bitmapBits).ThrowIfError(ComponentName);
        }

        /// <summary>
        /// Closes a range of previously opened inputs.
        /// </summary>
        /// <param name="array">Address of an array of <see cref="SafeHandle"/> pointers to be closed.</param>
        /// <param name="numberOfInputs">Number of inputs to close.</param>
        /// <returns>
        /// Success/failure code.
        /// </returns>
        /// <remarks>
        /// Any opened but failed <see cref="SafeHandle"/> will be closed via <see cref="CloseInput"/>.
        /// Any unopened <see cref="SafeHandle"/> will be skipped and no error will be given.
        /// </remarks>
        public virtual void CloseInputs(IntPtr array, uint numberOfInputs)
        {
            if (numberOfInputs == 0)
            {
                return;
            }

            ValueGuard.ThrowIfNull(array, nameof(array));
            captureWrapper.CloseInputs(array, numberOfInputs).ThrowIfError(ComponentName);
        }

        /// <summary>
        /// Forces an input detection based on the information contained in the <see cref="RgbNativeModeInfo"/> structure.
        /// </summary>
        /// <param name="openCapture">A handle to a previously opened input.</param>
        /// <returns>
        /// Success/failure code.
        /// </returns>
        public virtual void DetectInput(RgbSafeHandle openCapture)
        {
            ValueGuard.ThrowIfNull(openCapture, nameof(openCapture));
            captureWrapper.DetectInput(openCapture.DangerousGetHandle()).ThrowIfError(ComponentName);
        }

        /// <summary>
        /// Performs an input capture for an input once its <see cref="RgbInputStatus"/> is ready. This function will be called implicitly by the <see cref="StartCapture"/> function.
        /// </summary>
        /// <param name="openCapture">A handle to a previously opened input.</param>
        /// <returns>
        /// Success/failure code.
        /// </returns>
        public virtual void DrawFrame(RgbSafeHandle openCapture)
        {
            ValueGuard.ThrowIfNull(openCapture, nameof(openCapture));
            captureWrapper.DrawFrame(openCapture.DangerousGetHandle()).ThrowIfError(ComponentName);
        }

        /// <summary>
        /// Enables or disables the cropping for a previously opened input.
        /// </summary>
        /// <param name="openCapture">A handle to a previously opened input.</param>
        /// <param name="enable">Enables (<c>true</c>) or disables (<c>false</c>) cropping.</param>
        /// <returns>
        /// Success/failure code.
        /// </returns>
        public virtual void EnableCropping(RgbSafeHandle openCapture, bool enable)
        {
            ValueGuard.ThrowIfNull(openCapture, nameof(openCapture));
            captureWrapper.EnableCropping(openCapture.DangerousGetHandle(), enable ? 1 : 0).ThrowIfError(ComponentName);
        }

        /// <summary>
        /// Returns the current value for the black level of a previously opened input.
        /// </summary>
        /// <param name="openCapture">A handle to a previously opened input.</param>
        /// <returns>
        /// Current value for the black level.
        /// </returns>
        public virtual int GetBlackLevel(RgbSafeHandle openCapture)
        {
            ValueGuard.ThrowIfNull(openCapture, nameof(openCapture));
            captureWrapper.GetBlackLevel(openCapture.DangerousGetHandle(), out var value).ThrowIfError(ComponentName);
            return value;
        }

        /// <summary>
        /// Returns the default value for the black level of a previously opened input.
        /// </summary>
        /// <param name="openCapture">A handle to a previously opened input.</param>
        /// <returns>
        /// Default value for the black level.
        /// </returns>
        public virtual int GetBlackLevelDefault(RgbSafeHandle openCapture)
        {
            ValueGuard.ThrowIfNull(openCapture, nameof(openCapture));
            captureWrapper.GetBlackLevelDefault(openCapture.DangerousGetHandle(), out var value).ThrowIfError(ComponentName);
            return value;
        }

        /// <summary>
        /// Returns the maximum value for the black level of a previously opened input.
        /// </summary>
        /// <param name="openCapture">A handle to a previously opened input.</param>
        /// <returns>
        /// Maximum value for the black level.
        /// </returns>
        public virtual int GetBlackLevelMaximum(RgbSafeHandle openCapture)
        {
            ValueGuard.ThrowIfNull(openCapture, nameof(openCapture));
            captureWrapper.GetBlackLevelMaximum(openCapture.DangerousGetHandle(), out var value).ThrowIfError(ComponentName);
            return value;
        }

        /// <summary>
        /// Returns the minimum value for the black level of a previously opened input
        /// </summary>
        /// <param name="openCapture">A handle to a previously opened input.</param>
        /// <returns>
        /// Minimum value for the black level.
        /// </returns>
        public virtual int GetBlackLevelMinimum(RgbSafeHandle openCapture)
        {
            ValueGuard.ThrowIfNull(openCapture, nameof(openCapture));
            captureWrapper.GetBlackLevelMinimum(openCapture.DangerousGetHandle(), out var value).ThrowIfError(ComponentName);
            return value;
        }

        /// <summary>
        /// Returns the current value for the brightness of a previously opened input.
        /// </summary>
        /// <param name="openCapture">A handle to a previously opened input.</param>
        /// <returns>
        /// Current value for the brightness.
        /// </returns>
        public virtual int GetBrightness(RgbSafeHandle openCapture)
        {
            ValueGuard.ThrowIfNull(openCapture, nameof(openCapture));
            captureWrapper.GetBrightness(openCapture.DangerousGetHandle(), out var value).ThrowIfError(ComponentName);
            return value;
        }

        /// <summary>
        /// Returns the default value for the brightness of a previously opened input.
        /// </summary>
        /// <param name="openCapture">A handle to a previously opened input.</param>
        /// <returns>
        /// Default value for the brightness.
        /// </returns>
        public virtual int GetBrightnessDefault(RgbSafeHandle openCapture)
        {
            ValueGuard.ThrowIfNull(openCapture, nameof(openCapture));
            captureWrapper.GetBrightnessDefault(openCapture.DangerousGetHandle(), out var value).ThrowIfError(ComponentName);
            return value;
        }

        /// <summary>
        /// Returns the maximum value for the brightness of a previously opened input.
        /// </summary>
        /// <param name="openCapture">A handle to a previously opened input.</param>
        /// <returns>
        /// Maximum value for the brightness.
        /// </returns>
        public virtual int GetBrightnessMaximum(RgbSafeHandle openCapture)
        {
            ValueGuard.ThrowIfNull(openCapture, nameof(openCapture));
            captureWrapper.GetBrightnessMaximum(openCapture.DangerousGetHandle(), out var value).ThrowIfError(ComponentName);
            return value;
        }

        /// <summary>
        /// Returns the minimum value for the brightness of a previously opened input.
        /// </summary>
        /// <param name="openCapture">A handle to a previously opened input.</param>
        /// <returns>
        /// Minimum value for the brightness.
        /// </returns>
        public virtual int GetBrightnessMinimum(RgbSafeHandle openCapture)
        {
            ValueGuard.ThrowIfNull(openCapture, nameof(openCapture));
            captureWrapper.GetBrightnessMinimum(openCapture.DangerousGetHandle(), out var value).ThrowIfError(ComponentName);
            return value;
        }

        /// <summary>
        /// Gets the capture card information.
        /// </summary>
        /// <returns><see cref="CaptureCard"/> instance representing the capture card information.</returns>
        public virtual CaptureCard GetCaptureCard()
        {
            captureWrapper.GetCaptureCard(out var result).ThrowIfError(ComponentName);
            return result;
        }

        /// <summary>
        /// Returns the current captureHeight of a previously opened input.
        /// </summary>
        /// <param name="openCapture">A handle to a previously opened input.</param>
        /// <returns>
        /// Current captureHeight.
        /// </returns>
        public virtual int GetCaptureHeight(RgbSafeHandle openCapture)
        {
            ValueGuard.ThrowIfNull(openCapture, nameof(openCapture));
            captureWrapper.GetCaptureHeight(openCapture.DangerousGetHandle(), out var value).ThrowIfError(ComponentName);
            return (int)value;
        }

        /// <summary>
        /// Returns the default captureHeight of a previously opened input.
        /// </summary>
        /// <param name="openCapture">A handle to a previously opened input.</param>
        /// <returns>
        /// Default captureHeight.
        /// </returns>
        public virtual int GetCaptureHeightDefault(RgbSafeHandle openCapture)
        {
            ValueGuard.ThrowIfNull(openCapture, nameof(openCapture));
            captureWrapper.GetCaptureHeightDefault(openCapture.DangerousGetHandle(), out var value).ThrowIfError(ComponentName);
            return (int)value;
        }

        /// <summary>
        /// Returns the maximum captureHeight of a previously opened input.
        /// </summary>
        /// <param name="openCapture">A handle to a previously opened input.</param>
        /// <returns>
        /// Maximum captureHeight.
        /// </returns>
        public virtual int GetCaptureHeightMaximum(RgbSafeHandle openCapture)
        {
            ValueGuard.ThrowIfNull(openCapture, nameof(openCapture));
            captureWrapper.GetCaptureHeightMaximum(openCapture.DangerousGetHandle(), out var value).ThrowIfError(ComponentName);
            return (int)value;
        }

        /// <summary>
        /// Returns the minimum captureHeight of a previously opened input.
        /// </summary>
        /// <param name="openCapture">A handle to a previously opened input.</param>
        /// <returns>
        /// Minimum captureHeight.
        /// </returns>
        public virtual int GetCaptureHeightMinimum(RgbSafeHandle openCapture)
        {
            ValueGuard.ThrowIfNull(openCapture, nameof(openCapture));
            captureWrapper.GetCaptureHeightMinimum(openCapture.DangerousGetHandle(), out var value).ThrowIfError(ComponentName);
            return (int)value;
        }

        /// <summary>
        /// Retrieves the capture state of the <see cref="RgbInputInfo"/>.
        /// </summary>
        /// <param name="openCapture">A handle to a previously opened input.</param>
        /// <returns>Current state of the capture engine as defined in the <see cref="CaptureState"/> enumerator.</returns>
        public virtual CaptureState GetCaptureState(RgbSafeHandle openCapture)
        {
            ValueGuard.ThrowIfNull(openCapture, nameof(openCapture));
            captureWrapper.GetCaptureState(openCapture.DangerousGetHandle(), out var value).ThrowIfError(ComponentName);
            return value;
        }

        /// <summary>
        /// Returns the current captureWidth of a previously opened input.
        /// </summary>
        /// <param name="openCapture">A handle to a previously opened input.</param>
        /// <returns>
        /// Current captureWidth.
        /// </returns>
        public virtual int GetCaptureWidth(RgbSafeHandle openCapture)
        {
            ValueGuard.ThrowIfNull(openCapture, nameof(openCapture));
            captureWrapper.GetCaptureWidth(openCapture.DangerousGetHandle(), out var value).ThrowIfError(ComponentName);
            return (int)value;
        }

        /// <summary>
        /// Returns the default captureWidth of a previously opened input.
        /// </summary>
        /// <param name="openCapture">A handle to a previously opened input.</param>
        /// <returns>
        /// Default captureWidth.
        /// </returns>
        public virtual int GetCaptureWidthDefault(RgbSafeHandle openCapture)
        {
            ValueGuard.ThrowIfNull(openCapture, nameof(openCapture));
            captureWrapper.GetCaptureWidthDefault(openCapture.DangerousGetHandle(), out var value).ThrowIfError(ComponentName);
            return (int)value;
        }

        /// <summary>
        /// Returns the maximum captureWidth of a previously opened input.
        /// </summary>
        /// <param name="openCapture">A handle to a previously opened input.</param>
        /// <returns>
        /// Maximum captureWidth.
        /// </returns>
        public virtual int GetCaptureWidthMaximum(RgbSafeHandle openCapture)
        {
            ValueGuard.ThrowIfNull(openCapture, nameof(openCapture));
            captureWrapper.GetCaptureWidthMaximum(openCapture.DangerousGetHandle(), out var value).ThrowIfError(ComponentName);
            return (int)value;
        }

        /// <summary>
        /// Returns the minimum captureWidth of a previously opened input.
        /// </summary>
        /// <param name="openCapture">A handle to a previously opened input.</param>
        /// <returns>
        /// Minimum captureWidth.
        /// </returns>
        public virtual int GetCaptureWidthMinimum(RgbSafeHandle openCapture)
        {
            ValueGuard.ThrowIfNull(openCapture, nameof(openCapture));
            captureWrapper.GetCaptureWidthMinimum(openCapture.DangerousGetHandle(), out var value).ThrowIfError(ComponentName);
            return (int)value;
        }

        /// <summary>
        /// Returns a color balance structure which can be used for tuning the input.
        /// </summary>
        /// <param name="openCapture">A handle to a previously opened input.</param>
        /// <returns>
        /// <see cref="Rgb.ColourBalance"/>.
        /// </returns>
        public virtual ColourBalance GetColourBalance(RgbSafeHandle openCapture)
        {
            ValueGuard.ThrowIfNull(openCapture, nameof(openCapture));
            captureWrapper.GetColourBalance(openCapture.DangerousGetHandle(), out var brightnessRed, out var brightnessGreen, out var brightnessBlue, out var contrastRed, out var contrastGreen, out var contrastBlue).ThrowIfError(ComponentName);
            return new ColourBalance
            {
                Brightness = Color.FromArgb(brightnessRed, brightnessGreen, brightnessBlue),
                Contrast = new ContrastScalingFactor
                {
                    Red = contrastRed,
                    Green = contrastGreen,
                    Blue = contrastBlue,
                }
            };
        }

        /// <summary>
        /// Returns a color balance structure which can be used for tuning the input.
        /// </summary>
        /// <param name="openCapture">A handle to a previously opened input.</param>
        /// <returns>
        /// <see cref="Rgb.ColourBalance"/>.
        /// </returns>
        public virtual ColourBalance GetColourBalanceDefault(RgbSafeHandle openCapture)
        {
            ValueGuard.ThrowIfNull(openCapture, nameof(openCapture));
            captureWrapper.GetColourBalanceDefault(openCapture.DangerousGetHandle(), out var brightnessRed, out var brightnessGreen, out var brightnessBlue, out var contrastRed, out var contrastGreen, out var contrastBlue).ThrowIfError(ComponentName);
            return new ColourBalance
            {
                Brightness = Color.FromArgb(brightnessRed, brightnessGreen, brightnessBlue),
                Contrast = new ContrastScalingFactor
                {
                    Red = contrastRed,
                    Green = contrastGreen,
                    Blue = contrastBlue,
                }
            };
        }

        /// <summary>
        /// Returns a color balance structure which can be used for tuning the input.
        /// </summary>
        /// <param name="openCapture">A handle to a previously opened input.</param>
        /// <returns>
        /// <see cref="Rgb.ColourBalance"/>.
        /// </returns>
        public virtual ColourBalance GetColourBalanceMaximum(RgbSafeHandle openCapture)
        {
            ValueGuard.ThrowIfNull(openCapture, nameof(openCapture));
            captureWrapper.GetColourBalanceMaximum(openCapture.DangerousGetHandle(), out var maximumBrightnessRed, out var maximumBrightnessGreen, out var maximumBrightnessBlue, out var maximumContrastRed, out var maximumContrastGreen, out var maximumContrastBlue).ThrowIfError(ComponentName);
            return new ColourBalance
            {
                Brightness = Color.FromArgb(maximumBrightnessRed, maximumBrightnessGreen, maximumBrightnessBlue),
                Contrast = new ContrastScalingFactor
                {
                    Red = maximumContrastRed,
                    Green = maximumContrastGreen,
                    Blue = maximumContrastBlue,
                }
            };
        }

        /// <summary>
        /// Returns a color balance structure which can be used for tuning the input.
        /// </summary>
        /// <param name="openCapture">A handle to a previously opened input.</param>
        /// <returns>
        /// <see cref="Rgb.ColourBalance"/>.
        /// </returns>
        public virtual ColourBalance GetColourBalanceMinimum(RgbSafeHandle openCapture)
        {
            ValueGuard.ThrowIfNull(openCapture, nameof(openCapture));
            captureWrapper.GetColourBalanceMinimum(openCapture.DangerousGetHandle(), out var minimumBrightnessRed, out var minimumBrightnessGreen, out var minimumBrightnessBlue, out var minimumContrastRed, out var minimumContrastGreen, out var minimumContrastBlue).ThrowIfError(ComponentName);
            return new ColourBalance
            {
                Brightness = Color.FromArgb(minimumBrightnessRed, minimumBrightnessGreen, minimumBrightnessBlue),
                Contrast = new ContrastScalingFactor
                {
                    Red = minimumContrastRed,
                    Green = minimumContrastGreen,
                    Blue = minimumContrastBlue,
                }
            };
        }

        /// <summary>
        /// Returns the current value for the contrast of a previously opened input.
        /// </summary>
        /// <param name="openCapture">A handle to a previously opened input.</param>
        /// <returns>
        /// Current value for the contrast.
        /// </returns>
        public virtual int GetContrast(RgbSafeHandle openCapture)
        {
            ValueGuard.ThrowIfNull(openCapture, nameof(openCapture));
            captureWrapper.GetContrast(openCapture.DangerousGetHandle(), out var value).ThrowIfError(ComponentName);
            return value;
        }

        /// <summary>
        /// Returns the default value for the contrast of a previously opened input.
        /// </summary>
        /// <param name="openCapture">A handle to a previously opened input.</param>
        /// <returns>
        /// Default value for the contrast.
        /// </returns>
        public virtual int GetContrastDefault(RgbSafeHandle openCapture)
        {
            ValueGuard.ThrowIfNull(openCapture, nameof(openCapture));
            captureWrapper.GetContrastDefault(openCapture.DangerousGetHandle(), out var value).ThrowIfError(ComponentName);
            return value;
        }

        /// <summary>
        /// Returns the maximum value for the contrast of a previously opened input.
        /// </summary>
        /// <param name="openCapture">A handle to a previously opened input.</param>
        /// <returns>
        /// Maximum value for the contrast.
        /// </returns>
        public virtual int GetContrastMaximum(RgbSafeHandle openCapture)
        {
            ValueGuard.ThrowIfNull(openCapture, nameof(openCapture));
            captureWrapper.GetContrastMaximum(openCapture.DangerousGetHandle(), out var value).ThrowIfError(ComponentName);
            return value;
        }

        /// <summary>
        /// Returns the minimum value for the contrast of a previously opened input.
        /// </summary>
        /// <param name="openCapture">A handle to a previously opened input.</param>
        /// <returns>
        /// Minimum value for the contrast.
        /// </returns>
        public virtual int GetContrastMinimum(RgbSafeHandle openCapture)
        {
            ValueGuard.ThrowIfNull(openCapture, nameof(openCapture));
            captureWrapper.GetContrastMinimum(openCapture.DangerousGetHandle(), out var value).ThrowIfError(ComponentName);
            return value;
        }

        /// <summary>
        /// Returns the current capture size and fixed aspect ratio borderSize for a revious opened input. Allows auto cropping.
        /// </summary>
        /// <param name="openCapture">A handle to a previously opened input.</param>
        /// <returns>
        /// Current capture size and fixed aspect ratio borderSize.
        /// </returns>
        public virtual Rectangle GetCropping(RgbSafeHandle openCapture)
        {
            ValueGuard.ThrowIfNull(openCapture, nameof(openCapture));
            captureWrapper.GetCropping(openCapture.DangerousGetHandle(), out var y, out var x, out var width, out var height).ThrowIfError(ComponentName);
            return new Rectangle(x, y, width, height);
        }

        /// <summary>
        /// Returns the default capture size and fixed aspect ratio borderSize for a revious opened input. Allows auto cropping.
        /// </summary>
        /// <param name="openCapture">A handle to a previously opened input.</param>
        /// <returns>
        /// Default capture size and fixed aspect ratio borderSize.
        /// </returns>
        public virtual Rectangle GetCroppingDefault(RgbSafeHandle openCapture)
        {
            ValueGuard.ThrowIfNull(openCapture, nameof(openCapture));
            captureWrapper.GetCroppingDefault(openCapture.DangerousGetHandle(), out var y, out var x, out var width, out var height).ThrowIfError(ComponentName);
            return new Rectangle(x, y, width, height);
        }

        /// <summary>
        /// Returns the maximum capture size and fixed aspect ratio borderSize for a revious opened input. Allows auto cropping.
        /// </summary>
        /// <param name="openCapture">A handle to a previously opened input.</param>
        /// <returns>
        /// Maximum capture size and fixed aspect ratio borderSize.
        /// </returns>
        public virtual Rectangle GetCroppingMaximum(RgbSafeHandle openCapture)
        {
            ValueGuard.ThrowIfNull(openCapture, nameof(openCapture));
            captureWrapper.GetCroppingMaximum(openCapture.DangerousGetHandle(), out var y, out var x, out var width, out var height).ThrowIfError(ComponentName);
            return new Rectangle(x, y, width, height);
        }

        /// <summary>
        /// Returns the minimum capture size and fixed aspect ratio borderSize for a revious opened input. Allows auto cropping.
        /// </summary>
        /// <param name="openCapture">A handle to a previously opened input.</param>
        /// <returns>
        /// Minimum capture size and fixed aspect ratio borderSize.
        /// </returns>
        public virtual Rectangle GetCroppingMinimum(RgbSafeHandle openCapture)
        {
            ValueGuard.ThrowIfNull(openCapture, nameof(openCapture));
            captureWrapper.GetCroppingMinimum(openCapture.DangerousGetHandle(), out var y, out var x, out var width, out var height).ThrowIfError(ComponentName);
            return new Rectangle(x, y, width, height);
        }

        /// <summary>
        /// Returns the overscan captureSize together with the current capture size and fixed aspect ratio borderSize for a revious opened input. Allows auto cropping.
        /// </summary>
        /// <param name="openCapture">A handle to a previously opened input.</param>
        /// <returns>
        /// Overscan captureSize together with the current capture size and fixed aspect ratio borderSize.
        /// </returns>
        public Rectangle GetCroppingOverscan(RgbSafeHandle openCapture)
        {
            ValueGuard.ThrowIfNull(openCapture, nameof(openCapture));
            captureWrapper.GetCroppingOverscan(openCapture.DangerousGetHandle(), out var y, out var x, out var width, out var height).ThrowIfError(ComponentName);
            return new Rectangle(x, y, width, height);
        }

        /// <summary>
        /// Returns the Deinterlace routine for the attached input.
        /// </summary>
        /// <param name="openCapture">A handle to a previously opened input.</param>
        /// <returns>
        /// Current Deinterlace routine.
        /// </returns>
        public virtual Interlacing GetDeinterlace(RgbSafeHandle openCapture)
        {
            ValueGuard.ThrowIfNull(openCapture, nameof(openCapture));
            captureWrapper.GetDeinterlace(openCapture.DangerousGetHandle(), out var value).ThrowIfError(ComponentName);
            return value;
        }

        /// <summary>
        /// Get the current status of direct DMA access for a previously opened input.
        /// </summary>
        /// <param name="openCapture">A handle to a previously opened input.</param>
        /// <returns>
        /// Current state of direct DMA access.
        /// </returns>
        public virtual bool GetDmaDirect(RgbSafeHandle openCapture)
        {
            ValueGuard.ThrowIfNull(openCapture, nameof(openCapture));
            captureWrapper.GetDMADirect(openCapture.DangerousGetHandle(), out var value).ThrowIfError(ComponentName);
            return value != 0;
        }

        /// <summary>
        /// Returns the current downscaling setting.
        /// </summary>
        /// <param name="openCapture">A handle to a previously opened input.</param>
        /// <returns>
        /// Current downscaling setting.
        /// </returns>
        public virtual bool GetDownScaling(RgbSafeHandle openCapture)
        {
            ValueGuard.ThrowIfNull(openCapture, nameof(openCapture));
            captureWrapper.GetDownScaling(openCapture.DangerousGetHandle(), out var value).ThrowIfError(ComponentName);
            return value != 0;
        }

        /// <summary>
        /// Returns the current value for the frame drop of a previously opened input.
        /// </summary>
        /// <param name="openCapture">A handle to a previously opened input.</param>
        /// <returns>
        /// Current value for the frame drop.
        /// </returns>
        public virtual int GetFrameDropping(RgbSafeHandle openCapture)
        {
            ValueGuard.ThrowIfNull(openCapture, nameof(openCapture));
            captureWrapper.GetFrameDropping(openCapture.DangerousGetHandle(), out var value).ThrowIfError(ComponentName);
            return (int)value;
        }

        /// <summary>
        /// Returns the default value for the frame drop of a previously opened input.
        /// </summary>
        /// <param name="openCapture">A handle to a previously opened input.</param>
        /// <returns>
        /// Default value for the frame drop.
        /// </returns>
        public virtual int GetFrameDroppingDefault(RgbSafeHandle openCapture)
        {
            ValueGuard.ThrowIfNull(openCapture, nameof(openCapture));
            captureWrapper.GetFrameDroppingDefault(openCapture.DangerousGetHandle(), out var value).ThrowIfError(ComponentName);
            return (int)value;
        }

        /// <summary>
        /// Returns the maximum value for the frame drop of a previously opened input.
        /// </summary>
        /// <param name="openCapture">A handle to a previously opened input.</param>
        /// <returns>
        /// Maximum value for the frame drop.
        /// </returns>
        public virtual int GetFrameDroppingMaximum(RgbSafeHandle openCapture)
        {
            ValueGuard.ThrowIfNull(openCapture, nameof(openCapture));
            captureWrapper.GetFrameDroppingMaximum(openCapture.DangerousGetHandle(), out var value).ThrowIfError(ComponentName);
            return (int)value;
        }

        /// <summary>
        /// Returns the minimum value for the frame drop of a previously opened input.
        /// </summary>
        /// <param name="openCapture">A handle to a previously opened input.</param>
        /// <returns>
        /// Minimum value for the frame drop.
        /// </returns>
        public virtual int GetFrameDroppingMinimum(RgbSafeHandle openCapture)
        {
            ValueGuard.ThrowIfNull(openCapture, nameof(openCapture));
            captureWrapper.GetFrameDroppingMinimum(openCapture.DangerousGetHandle(), out var value).ThrowIfError(ComponentName);
            return (int)value;
        }

        /// <summary>
        /// Retrieves the current frame capture rate of a previously opened input.
        /// </summary>
        /// <param name="openCapture">A handle to a previously opened input.</param>
        /// <returns>
        /// Frame capture rate of captures.
        /// </returns>
        public virtual uint GetFrameRate(RgbSafeHandle openCapture)
        {
            ValueGuard.ThrowIfNull(openCapture, nameof(openCapture));
            captureWrapper.GetFrameRate(openCapture.DangerousGetHandle(), out var value).ThrowIfError(ComponentName);
            return value;
        }

        /// <summary>
        /// Returns the current horizontal position for a previously opened input.
        /// </summary>
        /// <param name="openCapture">A handle to a previously opened input.</param>
        /// <returns>
        /// Current horizontal position.
        /// </returns>
        public virtual int GetHorizontalPosition(RgbSafeHandle openCapture)
        {
            ValueGuard.ThrowIfNull(openCapture, nameof(openCapture));
            captureWrapper.GetHorPosition(openCapture.DangerousGetHandle(), out var value).ThrowIfError(ComponentName);
            return value;
        }

        /// <summary>
        /// Returns the default horizontal position for a previously opened input.
        /// </summary>
        /// <param name="openCapture">A handle to a previously opened input.</param>
        /// <returns>
        /// Default horizontal position.
        /// </returns>
        public virtual int GetHorPositionDefault(RgbSafeHandle openCapture)
        {
            ValueGuard.ThrowIfNull(openCapture, nameof(openCapture));
            captureWrapper.GetHorPositionDefault(openCapture.DangerousGetHandle(), out var value).ThrowIfError(ComponentName);
            return value;
        }

        /// <summary>
        /// Returns the maximum horizontal position for a previously opened input.
        /// </summary>
        /// <param name="openCapture">A handle to a previously opened input.</param>
        /// <returns>
        /// Maximum horizontal position.
        /// </returns>
        public virtual int GetHorPositionMaximum(RgbSafeHandle openCapture)
        {
            ValueGuard.ThrowIfNull(openCapture, nameof(openCapture));
            captureWrapper.GetHorPositionMaximum(openCapture.DangerousGetHandle(), out var value).ThrowIfError(ComponentName);
            return value;
        }

        /// <summary>
        /// Returns the minimum horizontal position for a previously opened input.
        /// </summary>
        /// <param name="openCapture">A handle to a previously opened input.</param>
        /// <returns>
        /// Minimum horizontal position.
        /// </returns>
        public virtual int GetHorPositionMinimum(RgbSafeHandle openCapture)
        {
            ValueGuard.ThrowIfNull(openCapture, nameof(openCapture));
            captureWrapper.GetHorPositionMinimum(openCapture.DangerousGetHandle(), out var value).ThrowIfError(ComponentName);
            return value;
        }

        /// <summary>
        /// Gets the current horizontal scaling.
        /// </summary>
        /// <param name="openCapture">A handle to a previously opened input.</param>
        /// <returns>Current horizontal scaling.</returns>
        public virtual int GetHorScale(RgbSafeHandle openCapture)
        {
            ValueGuard.ThrowIfNull(openCapture, nameof(openCapture));
            captureWrapper.GetHorScale(openCapture.DangerousGetHandle(), out var value).ThrowIfError(ComponentName);
            return (int)value;
        }

        /// <summary>
        /// Gets the default horizontal scaling.
        /// </summary>
        /// <param name="openCapture">A handle to a previously opened input.</param>
        /// <returns>Default horizontal scaling.</returns>
        public virtual int GetHorScaleDefault(RgbSafeHandle openCapture)
        {
            ValueGuard.ThrowIfNull(openCapture, nameof(openCapture));
            captureWrapper.GetHorScaleDefault(openCapture.DangerousGetHandle(), out var value).ThrowIfError(ComponentName);
            return (int)value;
        }

        /// <summary>
        /// Gets the maximum horizontal scaling.
        /// </summary>
        /// <param name="openCapture">A handle to a previously opened input.</param>
        /// <returns>Maximum horizontal scaling.</returns>
        public virtual int GetHorScaleMaximum(RgbSafeHandle openCapture)
        {
            ValueGuard.ThrowIfNull(openCapture, nameof(openCapture));
            captureWrapper.GetHorScaleMaximum(openCapture.DangerousGetHandle(), out var value).ThrowIfError(ComponentName);
            return (int)value;
        }

        /// <summary>
        /// Gets the minimum horizontal scaling.
        /// </summary>
        /// <param name="openCapture">A handle to a previously opened input.</param>
        /// <returns>Minimum horizontal scaling.</returns>
        public virtual int GetHorScaleMinimum(RgbSafeHandle openCapture)
        {
            ValueGuard.ThrowIfNull(openCapture, nameof(openCapture));
            captureWrapper.GetHorScaleMinimum(openCapture.DangerousGetHandle(), out var value).ThrowIfError(ComponentName);
            return (int)value;
        }

        /// <summary>
        /// Returns the current value for the hue of a previously opened input.
        /// </summary>
        /// <param name="openCapture">A handle to a previously opened input.</param>
        /// <returns>
        /// Current value for the hue.
        /// </returns>
        public virtual int GetHue(RgbSafeHandle openCapture)
        {
            ValueGuard.ThrowIfNull(openCapture, nameof(openCapture));
            captureWrapper.GetHue(openCapture.DangerousGetHandle(), out var value).ThrowIfError(ComponentName);
            return value;
        }

        /// <summary>
        /// Returns the default value for the hue of a previously opened input.
        /// </summary>
        /// <param name="openCapture">A handle to a previously opened input.</param>
        /// <returns>
        /// Default value for the hue.
        /// </returns>
        public virtual int GetHueDefault(RgbSafeHandle openCapture)
        {
            ValueGuard.ThrowIfNull(openCapture, nameof(openCapture));
            captureWrapper.GetHueDefault(openCapture.DangerousGetHandle(), out var value).ThrowIfError(ComponentName);
            return value;
        }

        /// <summary>
        /// Returns the maximum value for the hue of a previously opened input.
        /// </summary>
        /// <param name="openCapture">A handle to a previously opened input.</param>
        /// <returns>
        /// Maximum value for the hue.
        /// </returns>
        public virtual int GetHueMaximum(RgbSafeHandle openCapture)
        {
            ValueGuard.ThrowIfNull(openCapture, nameof(openCapture));
            captureWrapper.GetHueMaximum(openCapture.DangerousGetHandle(), out var value).ThrowIfError(ComponentName);
            return value;
        }

        /// <summary>
        /// Returns the minimum value for the hue of a previously opened input.
        /// </summary>
        /// <param name="openCapture">A handle to a previously opened input.</param>
        /// <returns>
        /// Minimum value for the hue.
        /// </returns>
        public virtual int GetHueMinimum(RgbSafeHandle openCapture)
        {
            ValueGuard.ThrowIfNull(openCapture, nameof(openCapture));
            captureWrapper.GetHueMinimum(openCapture.DangerousGetHandle(), out var value).ThrowIfError(ComponentName);
            return value;
        }

        /// <summary>
        /// Returns the current input number of the last successfully selected input.
        /// </summary>
        /// <param name="openCapture">A handle to a previously opened input.</param>
        /// <returns>
        /// Current input number.
        /// </returns>
        public virtual int GetInput(RgbSafeHandle openCapture)
        {
            ValueGuard.ThrowIfNull(openCapture, nameof(openCapture));
            captureWrapper.GetInput(openCapture.DangerousGetHandle(), out var value).ThrowIfError(ComponentName);
            return (int)value;
        }

        /// <summary>
        /// Returns whether error messages should be displayed or not, and if so, the delay in milliseconds.
        /// </summary>
        /// <param name="openCapture">A handle to a previously opened input.</param>
        /// <returns>
        /// Message delay which holds whether error messages should be displayed or not, and if so, the delay in milliseconds.
        /// </returns>
        public virtual MessageDelay GetMessageDelay(RgbSafeHandle openCapture)
        {
            ValueGuard.ThrowIfNull(openCapture, nameof(openCapture));
            captureWrapper.GetMessageDelay(openCapture.DangerousGetHandle(), out var show, out var delay).ThrowIfError(ComponentName);
            return new MessageDelay
            {
                ShowMessages = show != 0,
                Delay = (int)delay
            };
        }

        /// <summary>
        /// Returns the current output size of a previously opened input.
        /// </summary>
        /// <param name="openCapture">A handle to a previously opened input.</param>
        /// <returns>
        /// Current output size.
        /// </returns>
        public virtual Size GetOutputSize(RgbSafeHandle openCapture)
        {
            ValueGuard.ThrowIfNull(openCapture, nameof(openCapture));
            captureWrapper.GetOutputSize(openCapture.DangerousGetHandle(), out var width, out var height).ThrowIfError(ComponentName);
            return new Size
            {
                Height = (int)height,
                Width = (int)width
            };
        }

        /// <summary>
        /// Get the current phase for a previously opened input.
        /// </summary>
        /// <param name="openCapture">A handle to a previously opened input.</param>
        /// <returns>
        /// Current phase
        /// </returns>
        public virtual int GetPhase(RgbSafeHandle openCapture)
        {
            ValueGuard.ThrowIfNull(openCapture, nameof(openCapture));
            captureWrapper.GetPhase(openCapture.DangerousGetHandle(), out var value).ThrowIfError(ComponentName);
            return value;
        }

        /// <summary>
        /// Returns the default value of the phase of a previously opened input.
        /// </summary>
        /// <param name="openCapture">A handle to a previously opened input.</param>
        /// <returns>
        /// Default value for the phase.
        /// </returns>
        public virtual int GetPhaseDefault(RgbSafeHandle openCapture)
        {
            ValueGuard.ThrowIfNull(openCapture, nameof(openCapture));
            captureWrapper.GetPhaseDefault(openCapture.DangerousGetHandle(), out var value).ThrowIfError(ComponentName);
            return value;
        }

        /// <summary>
        /// Returns the maximum value of the phase of a previously opened input.
        /// </summary>
        /// <param name="openCapture">A handle to a previously opened input.</param>
        /// <returns>
        /// Maximum value for the phase.
        /// </returns>
        public virtual int GetPhaseMaximum(RgbSafeHandle openCapture)
        {
            ValueGuard.ThrowIfNull(openCapture, nameof(openCapture));
            captureWrapper.GetPhaseMaximum(openCapture.DangerousGetHandle(), out var value).ThrowIfError(ComponentName);
            return value;
        }

        /// <summary>
        /// Returns the minimum value of the phase of a previously opened input.
        /// </summary>
        /// <param name="openCapture">A handle to a previously opened input.</param>
        /// <returns>
        /// Minimum value for the phase.
        /// </returns>
        public virtual int GetPhaseMinimum(RgbSafeHandle openCapture)
        {
            ValueGuard.ThrowIfNull(openCapture, nameof(openCapture));
            captureWrapper.GetPhaseMinimum(openCapture.DangerousGetHandle(), out var value).ThrowIfError(ComponentName);
            return value;
        }

        /// <summary>
        /// Returns the current pixel format of a previously opened input.
        /// </summary>
        /// <param name="openCapture">A handle to a previously opened input.</param>
        /// <returns>
        /// Current pixel format.
        /// </returns>
        public virtual RgbPixelFormat GetPixelformat(RgbSafeHandle openCapture)
        {
            ValueGuard.ThrowIfNull(openCapture, nameof(openCapture));
            captureWrapper.GetPixelFormat(openCapture.DangerousGetHandle(), out var value).ThrowIfError(ComponentName);
            return value;
        }

        /// <summary>
        /// Returns the current clock wise rotation of a previously opened input.
        /// </summary>
        /// <param name="openCapture">A handle to a previously opened input.</param>
        /// <returns>
        /// Current clock wise rotation.
        /// </returns>
        public virtual RotationAngle GetRotation(RgbSafeHandle openCapture)
        {
            ValueGuard.ThrowIfNull(openCapture, nameof(openCapture));
            captureWrapper.GetRotation(openCapture.DangerousGetHandle(), out var value).ThrowIfError(ComponentName);
            return value;
        }

        /// <summary>
        /// Returns the current value for the saturation of a previously opened input.
        /// </summary>
        /// <param name="openCapture">A handle to a previously opened input.</param>
        /// <returns>
        /// Current value for the saturation.
        /// </returns>
        public virtual int GetSaturation(RgbSafeHandle openCapture)
        {
            ValueGuard.ThrowIfNull(openCapture, nameof(openCapture));
            captureWrapper.GetSaturation(openCapture.DangerousGetHandle(), out var value).ThrowIfError(ComponentName);
            return value;
        }

        /// <summary>
        /// Returns the default value for the saturation of a previously opened input.
        /// </summary>
        /// <param name="openCapture">A handle to a previously opened input.</param>
        /// <returns>
        /// Default value for the saturation.
        /// </returns>
        public virtual int GetSaturationDefault(RgbSafeHandle openCapture)
        {
            ValueGuard.ThrowIfNull(openCapture, nameof(openCapture));
            captureWrapper.GetSaturationDefault(openCapture.DangerousGetHandle(), out var value).ThrowIfError(ComponentName);
            return value;
        }

        /// <summary>
        /// Returns the maximum value for the saturation of a previously opened input.
        /// </summary>
        /// <param name="openCapture">A handle to a previously opened input.</param>
        /// <returns>
        /// Maximum value for the saturation.
        /// </returns>
        public virtual int GetSaturationMaximum(RgbSafeHandle openCapture)
        {
            ValueGuard.ThrowIfNull(openCapture, nameof(openCapture));
            captureWrapper.GetSaturationMaximum(openCapture.DangerousGetHandle(), out var value).ThrowIfError(ComponentName);
            return value;
        }

        /// <summary>
        /// Returns the minimum value for the saturation of a previously opened input.
        /// </summary>
        /// <param name="openCapture">A handle to a previously opened input.</param>
        /// <returns>
        /// Minimum value for the saturation.
        /// </returns>
        public virtual int GetSaturationMinimum(RgbSafeHandle openCapture)
        {
            ValueGuard.ThrowIfNull(openCapture, nameof(openCapture));
            captureWrapper.GetSaturationMinimum(openCapture.DangerousGetHandle(), out var value).ThrowIfError(ComponentName);
            return value;
        }

        /// <summary>
        /// Gets the vertical position for the specified input.
        /// </summary>
        /// <param name="openCapture">A handle to a previously opened input.</param>
        /// <returns>The vertical position for the specified input.</returns>
        public virtual int GetVerticalPosition(RgbSafeHandle openCapture)
        {
            ValueGuard.ThrowIfNull(openCapture, nameof(openCapture));
            captureWrapper.GetVerPosition(openCapture.DangerousGetHandle(), out var value).ThrowIfError(ComponentName);
            return value;
        }

        /// <summary>
        /// Gets the default vertical position for the specified input.
        /// </summary>
        /// <param name="openCapture">A handle to a previously opened input.</param>
        /// <returns>The default vertical position for the specified input.</returns>
        public virtual int GetVerticalPositionDefault(RgbSafeHandle openCapture)
        {
            ValueGuard.ThrowIfNull(openCapture, nameof(openCapture));
            captureWrapper.GetVerPositionDefault(openCapture.DangerousGetHandle(), out var value).ThrowIfError(ComponentName);
            return value;
        }

        /// <summary>
        /// Gets the maximum vertical position for the specified input.
        /// </summary>
        /// <param name="openCapture">A handle to a previously opened input.</param>
        /// <returns>The vertical position for the specified input.</returns>
        public virtual int GetVerticalPositionMaximum(RgbSafeHandle openCapture)
        {
            ValueGuard.ThrowIfNull(openCapture, nameof(openCapture));
            captureWrapper.GetVerPositionMaximum(openCapture.DangerousGetHandle(), out var value).ThrowIfError(ComponentName);
            return value;
        }

        /// <summary>
        /// Gets the minimum vertical position for the specified input.
        /// </summary>
        /// <param name="openCapture">A handle to a previously opened input.</param>
        /// <returns>The vertical position for the specified input.</returns>
        public virtual int GetVerticalPositionMinimum(RgbSafeHandle openCapture)
        {
            ValueGuard.ThrowIfNull(openCapture, nameof(openCapture));
            captureWrapper.GetVerPositionMinimum(openCapture.DangerousGetHandle(), out var value).ThrowIfError(ComponentName);
            return value;
        }

        /// <summary>
        /// Gets the current video standard.
        /// </summary>
        /// <param name="openCapture">A handle to a previously opened input.</param>
        /// <returns>Current video standard as <see cref="VideoStandard"/>.</returns>
        public virtual VideoStandard GetVideoStandard(RgbSafeHandle openCapture)
        {
            ValueGuard.ThrowIfNull(openCapture, nameof(openCapture));
            captureWrapper.GetVideoStandard(openCapture.DangerousGetHandle(), out var value).ThrowIfError(ComponentName);
            return value;
        }

        /// <summary>
        /// Returns the current window of a previously opened input.
        /// </summary>
        /// <param name="openCapture">A handle to a previously opened input.</param>
        /// <returns>
        /// Windows handle of the current win.
        /// </returns>
        public virtual IntPtr GetWindow(RgbSafeHandle openCapture)
        {
            ValueGuard.ThrowIfNull(openCapture, nameof(openCapture));
            captureWrapper.GetWindow(openCapture.DangerousGetHandle(), out var value).ThrowIfError(ComponentName);
            return value;
        }

        /// <summary>
        /// Returns the current info about horizontal and vertical sync.
        /// </summary>
        /// <param name="openCapture">A handle to a previously opened input.</param>
        /// <param name="horizontalClock">Frequency of the horizontal sync in kHz.</param>
        /// <param name="verticalClock">Frequency of the vertical sync in Hz.</param>
        /// <returns>
        /// Sync values in kHz and Hz.
        /// </returns>
        public virtual void InvalidSignal(RgbSafeHandle openCapture, uint horizontalClock, uint verticalClock)
        {
            ValueGuard.ThrowIfNull(openCapture, nameof(openCapture));
            captureWrapper.InvalidSignal(openCapture.DangerousGetHandle(), horizontalClock, verticalClock).ThrowIfError(ComponentName);
        }

        /// <summary>
        /// Gets a value indicating whether cropping is enabled or disabled for a previously opened input.
        /// </summary>
        /// <param name="openCapture">A handle to a previously opened input.</param>
        /// <returns>
        /// True if cropping is enabled, otherwise False.
        /// </returns>
        public virtual bool IsCroppingEnabled(RgbSafeHandle openCapture)
        {
            ValueGuard.ThrowIfNull(openCapture, nameof(openCapture));
            captureWrapper.IsCroppingEnabled(openCapture.DangerousGetHandle(), out var value).ThrowIfError(ComponentName);
            return value == 1;
        }

        /// <summary>
        /// Gets a value indicating whether captured frame rotation is supported for a previously opened input.
        /// </summary>
        /// <param name="openCapture">A handle to a previously opened input.</param>
        /// <returns>
        /// True if rotation is supported, otherwise False.
        /// </returns>
        public virtual bool IsRotationSupported(RgbSafeHandle openCapture)
        {
            ValueGuard.ThrowIfNull(openCapture, nameof(openCapture));
            captureWrapper.IsRotationSupported(openCapture.DangerousGetHandle(), out var value).ThrowIfError(ComponentName);
            return value == 1;
        }

        /// <summary>
        /// Forces a no signal event for a previously opened input.
        /// </summary>
        /// <param name="openCapture">A handle to a previously opened input.</param>
        /// <returns>
        /// Success/failure code.
        /// </returns>
        public virtual void NoSignal(RgbSafeHandle openCapture)
        {
            ValueGuard.ThrowIfNull(openCapture, nameof(openCapture));
            captureWrapper.NoSignal(openCapture.DangerousGetHandle()).ThrowIfError(ComponentName);
        }

        /// <summary>
        /// Pauses an input capture.
        /// </summary>
        /// <returns>
        /// Success/failure code.
        /// </returns>
        public virtual void PauseCapture(RgbSafeHandle openCapture)
        {
            ValueGuard.ThrowIfNull(openCapture, nameof(openCapture));
            captureWrapper.PauseCapture(openCapture.DangerousGetHandle()).ThrowIfError(ComponentName);
        }

        /// <summary>
        /// Resets the capture settings of a previously opened input.
        /// </summary>
        /// <param name="openCapture">A handle to a previously opened input.</param>
        /// <returns>
        /// Success/failure code.
        /// </returns>
        public virtual void ResetCapture(RgbSafeHandle openCapture)
        {
            ValueGuard.ThrowIfNull(openCapture, nameof(openCapture));
            captureWrapper.ResetCapture(openCapture.DangerousGetHandle()).ThrowIfError(ComponentName);
        }

        /// <summary>
        /// Resumes an input capture, which was previously paused with <see cref="PauseCapture"/>.
        /// </summary>
        /// <returns>
        /// Success/failure code.
        /// </returns>
        public virtual void ResumeCapture(RgbSafeHandle openCapture)
        {
            ValueGuard.ThrowIfNull(openCapture, nameof(openCapture));
            captureWrapper.ResumeCapture(openCapture.DangerousGetHandle()).ThrowIfError(ComponentName);
        }

        /// <summary>
        /// Saves a bitmap structure to an image file.
        /// </summary>
        /// <param name="openCapture">A handle to a previously opened input.</param>
        /// <param name="bitmapInfo">Address of a <see cref="System.Drawing.Bitmap"/> structure to receive information about the dimensions and format of the bitmap.</param>
        /// <param name="bitmapBits">Address of a array of bytes containing the actual bitmap pixels.</param>
        /// <param name="filename">Name of the file to save the bitmap into.</param>
        /// <returns>
        /// Success/failure code.
        /// </returns>
        public virtual void SaveBitmap(RgbSafeHandle openCapture, IntPtr bitmapInfo, IntPtr bitmapBits, string filename)
        {
            ValueGuard.ThrowIfNull(openCapture, nameof(openCapture));
            ValueGuard.ThrowIfNull(bitmapInfo, nameof(bitmapInfo));
            ValueGuard.ThrowIfNull(bitmapBits, nameof(bitmapBits));
            ValueGuard.ThrowIfNullOrEmpty(filename, nameof(filename));
            captureWrapper.SaveBitmapW(openCapture.DangerousGetHandle(), bitmapInfo, bitmapBits, filename).ThrowIfError(ComponentName);
        }

        /// <summary>
        /// Saves the latest available captured frame into an image file.
        /// </summary>
        /// <param name="openCapture">A handle to a previously opened input.</param>
        /// <param name="fileName">Name of the frame file to save the captured frame into.</param>
        /// <returns>
        /// Success/failure code.
        /// </returns>
        /// <remarks>
        /// <para>
        /// DMA capture must be enabled via <see cref="SetDmaDirect"/>.
        /// </para>
        /// <para>
        /// Pixel-format should be set to RGB using function <see cref="SetPixelFormat"/>.
        /// Otherwise color space conversion will be performed, which may be time-consuming in favor of
        /// performance. Only raw captured data will be saved, any overlay drawn via
        /// <see cref="FrameCaptureCallback"/> will be ignored.
        /// </para>
        /// </remarks>
        public virtual void SaveCurrentFrame(RgbSafeHandle openCapture, string fileName)
        {
            ValueGuard.ThrowIfNull(openCapture, nameof(openCapture));
            ValueGuard.ThrowIfNullOrEmpty(fileName, nameof(fileName));
            captureWrapper.SaveCurrentFrameW(openCapture.DangerousGetHandle(), fileName).ThrowIfError(ComponentName);
        }

        /// <summary>
        /// Sets the current captureHeight of the input.
        /// </summary>
        /// <param name="openCapture">A handle to a previously opened input.</param>
        /// <param name="value">The value to apply to the input capture height.</param>
        /// <returns>
        /// Success/failure code.
        /// </returns>
        public virtual void SetCaptureHeight(RgbSafeHandle openCapture, uint value)
        {
            ValueGuard.ThrowIfNull(openCapture, nameof(openCapture));
            captureWrapper.SetCaptureHeight(openCapture.DangerousGetHandle(), value).ThrowIfError(ComponentName);
        }

        /// <summary>
        /// Sets the current captureWidth of the input.
        /// </summary>
        /// <param name="openCapture">A handle to a previously opened input.</param>
        /// <param name="value">The value to apply to the input capture width.</param>
        /// <returns>
        /// Success/failure code.
        /// </returns>
        public virtual void SetCaptureWidth(RgbSafeHandle openCapture, uint value)
        {
            ValueGuard.ThrowIfNull(openCapture, nameof(openCapture));
            captureWrapper.SetCaptureWidth(openCapture.DangerousGetHandle(), value).ThrowIfError(ComponentName);
        }

        /// <summary>
        /// Set the current color balance for a previously opened input.
        /// </summary>
        /// <param name="openCapture">A handle to a previously opened input.</param>
        /// <param name="colourBalance">The <see cref="ColourBalance"/> to apply to the input.</param>
        /// <returns>
        /// Success/failure code.
        /// </returns>
        public virtual void SetColourBalance(RgbSafeHandle openCapture, ColourBalance colourBalance)
        {
            ValueGuard.ThrowIfNull(openCapture, nameof(openCapture));
            ValueGuard.ThrowIfNull(colourBalance, nameof(colourBalance));
            captureWrapper.SetColourBalance(
                openCapture.DangerousGetHandle(),
                colourBalance.Brightness.R,
                colourBalance.Brightness.G,
                colourBalance.Brightness.B,
                colourBalance.Contrast.Red,
                colourBalance.Contrast.Green,
                colourBalance.Contrast.Blue).ThrowIfError(ComponentName);
        }

        /// <summary>
        /// Sets the capture size and fixed aspect ratio borderSize for a previously opened input.
        /// </summary>
        /// <param name="openCapture">A handle to a previously opened input.</param>
        /// <param name="cropping">Size of the cropped area within the <B>activeMemory</B> of an input.</param>
        /// <returns>
        /// Success/failure code.
        /// </returns>
        public virtual void SetCropping(RgbSafeHandle openCapture, Rectangle cropping)
        {
            ValueGuard.ThrowIfNull(openCapture, nameof(openCapture));
            ValueGuard.ThrowIfNull(cropping, nameof(cropping));
            if (cropping.IsEmpty)
            {
                throw new ArgumentOutOfRangeException(nameof(cropping));
            }

            captureWrapper.SetCropping(openCapture.DangerousGetHandle(), cropping.Top, cropping.Left, cropping.Width, cropping.Height).ThrowIfError(ComponentName);
        }

        /// <summary>
        /// Sets the desired Deinterlace routine when capturing an interlaced source.
        /// </summary>        
        /// <param name="openCapture">A handle to a previously opened input.</param>
        /// <param name="value">The Deinterlace routine to set.</param>
        /// <returns>
        /// Success/failure code.
        /// </returns>        
        public virtual void SetDeinterlace(RgbSafeHandle openCapture, Interlacing value)
        {
            ValueGuard.ThrowIfNull(openCapture, nameof(openCapture));
            captureWrapper.SetDeinterlace(openCapture.DangerousGetHandle(), value).ThrowIfError(ComponentName);
        }

        /// <summary>
        /// Toggles direct DMA access for a previously opened input.
        /// </summary>
        /// <param name="openCapture">A handle to a previously opened input.</param>
        /// <param name="direct">If true, Enable direct DMA access; if False, disable direct DMA access.</param>
        /// <returns>
        /// Success/failure code.
        /// </returns>
        /// <remarks>
        /// Direct DMA access enables new captures to be written directly into the buffer that is currently visible.
        /// This results in less effective performance than if the captures are written to a hidden buffer, then photographing to the output buffer.
        /// Direct DMA access should therefore generally be disabled for best performance, but is useful where the most
        /// recent capture needs to be displayed at the lowest possible latency.
        /// </remarks>
        public virtual void SetDmaDirect(RgbSafeHandle openCapture, bool direct)
        {
            ValueGuard.ThrowIfNull(openCapture, nameof(openCapture));
            int value = (direct) ? 1 : 0;
            captureWrapper.SetDMADirect(openCapture.DangerousGetHandle(), value).ThrowIfError(ComponentName);
        }

        /// <summary>
        /// Enable or disable downscaling.
        /// </summary>
        /// <param name="openCapture">A handle to a previously opened input.</param>
        /// <param name="fastScaling">True for enabled; false for disabled.</param>
        /// <returns>
        /// Success/failure code.
        /// </returns>
        public virtual void SetDownScaling(RgbSafeHandle openCapture, int fastScaling)
        {
            ValueGuard.ThrowIfNull(openCapture, nameof(openCapture));
            captureWrapper.SetDownScaling(openCapture.DangerousGetHandle(), fastScaling).ThrowIfError(ComponentName);
        }

        /// <summary>
        /// Set the current horizontal position for a previously opened input.
        /// </summary>
        /// <param name="openCapture">A handle to a previously opened input.</param>
        /// <param name="value">The value to apply. Value must be within the range minHorPosition to maxHorPosition.</param>
        /// <returns>
        /// Success/failure code.
        /// </returns>
        public virtual void SetHorizontalPosition(RgbSafeHandle openCapture, int value)
        {
            ValueGuard.ThrowIfNull(openCapture, nameof(openCapture));
            captureWrapper.SetHorPosition(openCapture.DangerousGetHandle(), value).ThrowIfError(ComponentName);
        }

        /// <summary>
        /// Sets the currently used horizontal scaling.
        /// </summary>
        /// <param name="openCapture">A handle to a previously opened input.</param>
        /// <param name="value">The value to apply. Value must be within the range minHorScale to maxHorScale.</param>
        /// <returns>
        /// Success/failure code.
        /// </returns>
        public virtual void SetHorizontalScale(RgbSafeHandle openCapture, uint value)
        {
            ValueGuard.ThrowIfNull(openCapture, nameof(openCapture));
            captureWrapper.SetHorScale(openCapture.DangerousGetHandle(), value).ThrowIfError(ComponentName);
        }

        /// <summary>
        /// Selects an input.
        /// </summary>
        /// <param name="openCapture">A handle to a previously opened input.</param>
        /// <param name="input">The input number to select (number of inputs as returned by <see cref="GetNumberOfInputs" />).</param>
        /// <returns>
        /// Success/failure code.
        /// </returns>
        /// <remarks>
        /// You don't need to close the previously selected input. It will be disabled automatically.
        /// However, the previously selected input is still open and must be closed via <see cref="CloseInput"/>.
        /// </remarks>
        public virtual void SetInput(RgbSafeHandle openCapture, uint input)
        {
            ValueGuard.ThrowIfNull(openCapture, nameof(openCapture));
            captureWrapper.SetInput(openCapture.DangerousGetHandle(), input).ThrowIfError(ComponentName);
        }

        /// <summary>
        /// Calculates the correct capture size and fixed aspect ratio borderSize for the given source
        /// video mode and adds a new mode structure with these values to the mode database.
        /// </summary>
        public void AddModeToModeStore(RgbSafeHandle openCapture, bool isPrivate)
        {
            ValueGuard.ThrowIfNull(openCapture, nameof(openCapture));
            captureWrapper.AddModeToModeStore(
                openCapture.DangerousGetHandle(), isPrivate).ThrowIfError(ComponentName);
        }

        /// <summary>
        /// Deletes a custom mode from store.
        /// </summary>
        public void DeleteModeFromModeStore(RgbSafeHandle openCapture, bool isPrivate)
        {
            ValueGuard.ThrowIfNull(openCapture, nameof(openCapture));
            captureWrapper.DeleteModeFromModeStore(
                openCapture.DangerousGetHandle(), isPrivate).ThrowIfError(ComponentName);
        }

        /// <summary>
        /// Enables/disables error message boxes and sets the number of milliseconds to show the message boxes.
        /// </summary>
        /// <param name="openCapture">A handle to a previously opened input.</param>
        /// <param name="showMessages"><b>True</b> is not <b>0</b> if error messages should be shown; otherwise, <b>False</b> is <b>0</b>. </param>
        /// <param name="delay">The delay in milliseconds to show the message boxes. A delay of 0 means keep showing them until closed by the user.</param>
        /// <returns>
        /// Success/failure code.
        /// </returns>
        public virtual void SetMessageDelay(RgbSafeHandle openCapture, int showMessages, uint delay)
        {
            ValueGuard.ThrowIfNull(openCapture, nameof(openCapture));
            captureWrapper.SetMessageDelay(openCapture.DangerousGetHandle(), showMessages, delay).ThrowIfError(ComponentName);
        }

        /// <summary>
        /// Sets the current output size for a previously opened input.
        /// </summary>
        /// <param name="openCapture">A handle to a previously opened input.</param>
        /// <param name="width">Width of the desired output.</param>
        /// <param name="height">Height of the desired output.</param>
        /// <returns>
        /// Success/failure code.
        /// </returns>
        public virtual void SetOutputSize(RgbSafeHandle openCapture, uint width, uint height)
        {
            ValueGuard.ThrowIfNull(openCapture, nameof(openCapture));
            captureWrapper.SetOutputSize(openCapture.DangerousGetHandle(), width, height).ThrowIfError(ComponentName);
        }

        /// <summary>
        /// Set the vertical position for a previously opened input.
        /// </summary>
        /// <param name="openCapture">A handle to a previously opened input.</param>
        /// <param name="value">The value to apply. Value must be within the range minVerPosition to maxVerPosition.</param>
        /// <returns>
        /// Success/failure code.
        /// </returns>
        public virtual void SetVerticalPosition(RgbSafeHandle openCapture, int value)
        {
            ValueGuard.ThrowIfNull(openCapture, nameof(openCapture));
            captureWrapper.SetVerPosition(openCapture.DangerousGetHandle(), value).ThrowIfError(ComponentName);
        }

        /// <summary>
        /// Sets the video standard.
        /// </summary>
        /// <param name="openCapture">A handle to a previously opened input.</param>
        /// <param name="value">The video standard to set.</param>
        /// <returns>
        /// Success/failure code.
        /// </returns>
        public virtual void SetVideoStandard(RgbSafeHandle openCapture, VideoStandard value)
        {
            ValueGuard.ThrowIfNull(openCapture, nameof(openCapture));
            captureWrapper.SetVideoStandard(openCapture.DangerousGetHandle(), value).ThrowIfError(ComponentName);
        }

        /// <summary>
        /// Sets the capture width test item for test purposes. Only used for a precise calculation of the capture size and fixed aspect ratio borderSize during capture size and fixed aspect ratio borderSize test flows.
        /// </summary>
        /// <param name="openCapture">A handle to a previously opened input.</param>
        /// <param name="value">The value to set.</param>
        /// <returns>
        /// Success/failure code.
        /// </returns>
        public virtual void TestCaptureWidth(RgbSafeHandle openCapture, uint value)
        {
            ValueGuard.ThrowIfNull(openCapture, nameof(openCapture));
            captureWrapper.TestCaptureWidth(openCapture.DangerousGetHandle(), value).ThrowIfError(ComponentName);
        }

        /// <summary>
        /// Sets the cropping test item for test purposes. Only used for a precise calculation of the capture size and fixed aspect ratio borderSize during capture size and fixed aspect ratio borderSize test flows.
        /// </summary>
        /// <param name="openCapture">A handle to a previously opened input.</param>
        /// <param name="cropping">Size of the cropped area within the <B>activeMemory</B> of an input.</param>
        /// <returns>
        /// Success/failure code.
        /// </returns>
        public virtual void TestCropping(RgbSafeHandle openCapture, Rectangle cropping)
        {
            ValueGuard.ThrowIfNull(openCapture, nameof(openCapture));
            captureWrapper.TestCropping(openCapture.DangerousGetHandle(), cropping.Top, cropping.Left, cropping.Width, cropping.Height).ThrowIfError(ComponentName);
        }

        /// <summary>
        /// Sets the video standard test item for test purposes. Only used for a precise calculation of the capture size and fixed aspect ratio borderSize during capture size and fixed aspect ratio borderSize test flows.
        /// </summary>
        /// <param name="openCapture">A handle to a previously opened input.</param>
        /// <param name="value">The value to set.</param>
        /// <returns>
        /// Success/failure code.
        /// </returns>
        public virtual void TestVideoStandard(RgbSafeHandle openCapture, VideoStandard value)
        {
            ValueGuard.ThrowIfNull(openCapture, nameof(openCapture));
            captureWrapper.TestVideoStandard(openCapture.DangerousGetHandle(), value).ThrowIfError(ComponentName);
        }

        /// <summary>
        /// Enables or disables the use of output buffers for a previously opened input.
        /// </summary>
        /// <remarks>
        /// Output buffers are supplied via <see cref="ChainOutputBuffer"/>.
        /// </remarks>
        /// <param name="openCapture">A handle to a previously opened input.</param>
        /// <param name="enable">Value denoting whether output buffers should be used.</param>
        /// <returns>
        /// Success/failure code.
        /// </returns>
        public virtual void UseOutputBuffers(RgbSafeHandle openCapture, int enable)
        {
            ValueGuard.ThrowIfNull(openCapture, nameof(openCapture));
            captureWrapper.UseOutputBuffers(openCapture.DangerousGetHandle(), enable).ThrowIfError(ComponentName);
        }

        /// <summary>
        /// Specifies the output color domain for captured images. If YUV should be used, the YUV color conversion matrix based on
        /// ITU-R BT.709 is used.
        /// </summary>
        /// <param name="openCapture">A handle to a previously opened input.</param>
        /// <param name="value">The color domain to set.</param>
        /// <returns>
        /// Success/failure code.
        /// </returns>
        public virtual void SetColourDomain(RgbSafeHandle openCapture, ColourSpace value)
        {
            ValueGuard.ThrowIfNull(openCapture, nameof(openCapture));
            captureWrapper.SetColourDomain(openCapture.DangerousGetHandle(), value).ThrowIfError(ComponentName);
        }

        /// <summary>
        /// Returns the current color domain used for capturing.
        /// </summary>
        /// <param name="openCapture">A handle to a previously opened input.</param>
        /// <returns>
        /// Current color domain.
        /// </returns>
        public virtual ColourSpace GetColourDomain(RgbSafeHandle openCapture)
        {
            var value = ColourSpace.Custom;
            ValueGuard.ThrowIfNull(openCapture, nameof(openCapture));
            captureWrapper.GetColourDomain(openCapture.DangerousGetHandle(), ref value).ThrowIfError(ComponentName);
            return value;
        }

        /// <summary>
        /// Returns the default color domain for capturing.
        /// </summary>
        /// <param name="openCapture">A handle to a previously opened input.</param>
        /// <returns>
        /// Default color domain.
        /// </returns>
        public virtual ColourSpace GetColourDomainDefault(RgbSafeHandle openCapture)
        {
            var value = ColourSpace.Custom;
            ValueGuard.ThrowIfNull(openCapture, nameof(openCapture));
            captureWrapper.GetColourDomainDefault(openCapture.DangerousGetHandle(), ref value).ThrowIfError(ComponentName);
            return value;
        }

        /// <summary>
        /// Returns a matching default based on the current input signal for the color domain used for capturing.
        /// </summary>
        /// <param name="openCapture">A handle to a previously opened input.</param>
        /// <returns>
        /// Default color domain.
        /// </returns>
        public virtual ColourSpace GetColourDomainDetect(RgbSafeHandle openCapture)
        {
            var value = ColourSpace.Custom;
            ValueGuard.ThrowIfNull(openCapture, nameof(openCapture));
            captureWrapper.GetColourDomainDetect(openCapture.DangerousGetHandle(), out value).ThrowIfError(ComponentName);
            return value;
        }

        /// <summary>
        /// Get the current pixel gamut for a previously opened input.
        /// </summary>
        /// <param name="openCapture">A handle to a previously opened input.</param>
        /// <returns>
        /// The current pixel gamut.
        /// </returns>
        public virtual RgbPixelGamut GetPixelGamut(RgbSafeHandle openCapture)
        {
            ValueGuard.ThrowIfNull(openCapture, nameof(openCapture));
            captureWrapper.GetPixelGamut(openCapture.DangerousGetHandle(), out var value).ThrowIfError(ComponentName);
            return value;
        }

        /// <summary>
        /// Configure the current pixel gamut for a previously opened input.
        /// </summary>
        /// <param name="openCapture">A handle to a previously opened input.</param>
        /// <param name="pixelGamut">The pixel gamut to set.</param>
        /// <returns>
        /// Success/failure code.
        /// </returns>
        /// <remarks>
        /// Using this function block will create custom default settings for currently selected kind of pixel gamut (custom)
        /// of the input. If this was perviously stored in file it will be deleted. This custom default will be resetted using the reset
        /// function of <see cref="IRgbCaptureWrapper.ResetCapture"/>.
        /// </remarks>
        public virtual void SetPixelGamut(RgbSafeHandle openCapture, RgbPixelGamut pixelGamut)
        {
            ValueGuard.ThrowIfNull(openCapture, nameof(openCapture));
            captureWrapper.SetPixelGamut(openCapture.DangerousGetHandle(), pixelGamut).ThrowIfError(ComponentName);
        }

        /// <summary>
        /// Get the current pixel range for a previously opened input.
        /// </summary>
        /// <param name="openCapture">A handle to a previously opened input.</param>       
        /// <returns>
        /// The current pixel range.
        /// </returns>
        public virtual RgbPixelRange GetPixelRange(RgbSafeHandle openCapture)
        {
            ValueGuard.ThrowIfNull(openCapture, nameof(openCapture));
            captureWrapper.GetPixelRange(openCapture.DangerousGetHandle(), out var value).ThrowIfError(ComponentName);
            return value;
        }

        /// <summary>
        /// Configure the current pixel range for a previously opened input.
        /// </summary>
        /// <param name="openCapture">A handle to a previously opened input.</param>
        /// <param name="pixelRange">The pixel range to set.</param>
        /// <returns>
        /// Success/failure code.
        /// </returns>
        /// <remarks>
        /// Using this function block will create custom default settings for currently selected kind of pixel range (custom)
        /// of the input. If this was perviously stored in file it will be deleted. This custom default will be resetted using the reset
        /// function of <see cref="IRgbCaptureWrapper.ResetCapture"/>.
        /// </remarks>
        public virtual void SetPixelRange(RgbSafeHandle openCapture, RgbPixelRange pixelRange)
        {
            ValueGuard.ThrowIfNull(openCapture, nameof(openCapture));
            captureWrapper.SetPixelRange(openCapture.DangerousGetHandle(), pixelRange).ThrowIfError(ComponentName);
        }

        /// <summary>
        /// Returns the current equalisation of a (DisplayPort) input.
        /// </summary>
        /// <param name="openCapture">A handle to a previously opened input.</param>       
        /// <returns>
        /// The current equalisation.
        /// </returns>
        public int GetEqualisation(RgbSafeHandle openCapture)
        {
            ValueGuard.ThrowIfNull(openCapture, nameof(openCapture));
            captureWrapper.GetEqualisation(openCapture.DangerousGetHandle(), out var value).ThrowIfError(ComponentName);
            return (int)value;
        }

        /// <summary>
        /// Returns the minimum equalisation of a (DisplayPort) input.
        /// </summary>
        /// <param name="openCapture">A handle to a previously opened input.</param>       
        /// <returns>
        /// The minimum equalisation.
        /// </returns>
        public int GetEqualisationMinimum(RgbSafeHandle openCapture)
        {
            ValueGuard.ThrowIfNull(openCapture, nameof(openCapture));
            captureWrapper.GetEqualisationMinimum(openCapture.DangerousGetHandle(), out var value).ThrowIfError(ComponentName);
            return (int)value;
        }

        /// <summary>
        /// Returns the maximum equalisation of a (DisplayPort) input.
        /// </summary>
        /// <param name="openCapture">A handle to a previously opened input.</param>       
        /// <returns>
        /// The maximum equalisation.
        /// </returns>
        public int GetEqualisationMaximum(RgbSafeHandle openCapture)
        {
            ValueGuard.ThrowIfNull(openCapture, nameof(openCapture));
            captureWrapper.GetEqualisationMaximum(openCapture.DangerousGetHandle(), out var value).ThrowIfError(ComponentName);
            return (int)value;
        }

        /// <summary>
        /// Returns the default equalisation of a (DisplayPort) input.
        /// </summary>
        /// <param name="openCapture">A handle to a previously opened input.</param>       
        /// <returns>
        /// The default equalisation.
        /// </returns>
        public int GetEqualisationDefault(RgbSafeHandle openCapture)
        {
            ValueGuard.ThrowIfNull(openCapture, nameof(openCapture));
            captureWrapper.GetEqualisationDefault(openCapture.DangerousGetHandle(), out var value).ThrowIfError(ComponentName);
            return (int)value;
        }

        /// <summary>
        /// Sets the current equalisation of a (DisplayPort) input.
        /// </summary>
        /// <param name="openCapture">A handle to a previously opened input.</param>       
        /// <param name="value">The value to set.</param>
        public void SetEqualisation(RgbSafeHandle openCapture, int value)
        {
            ValueGuard.ThrowIfNull(openCapture, nameof(openCapture));
            captureWrapper.SetEqualisation(openCapture.DangerousGetHandle(), (uint)value).ThrowIfError(ComponentName);
        }

        /// <summary>
        /// Returns the current link rate of a (DisplayPort) input.
        /// </summary>
        /// <param name="openCapture">A handle to a previously opened input.</param>       
        /// <returns>
        /// The current <see cref="LinkRate"/>.
        /// </returns>
        public LinkRate GetLinkRate(RgbSafeHandle openCapture)
        {
            var value = new LinkRate();
            ValueGuard.ThrowIfNull(openCapture, nameof(openCapture));
            captureWrapper.GetLinkRate(openCapture.DangerousGetHandle(), ref value).ThrowIfError(ComponentName);
            return value;
        }

        /// <summary>
        /// Sets the current link rate of a (DisplayPort) input.
        /// </summary>
        /// <param name="openCapture">A handle to a previously opened input.</param>       
        /// <param name="value">The value to set.</param>
        public void SetLinkRate(RgbSafeHandle openCapture, LinkRate value)
        {
            ValueGuard.ThrowIfNull(openCapture, nameof(openCapture));
            captureWrapper.SetLinkRate(openCapture.DangerousGetHandle(), value).ThrowIfError(ComponentName);
        }

        /// <summary>
        /// Registers a callback function for a previously opened input.
        /// </summary>
        /// <param name="openCapture">A handle to a previously opened input.</param>       
        /// <param name="userData">The API does not use this value, but just passes it to the callback.</param>
        /// <param name="callback">A callback function of type <see cref="CaptureDelegates.RgbFrameCaptureCallBackEx"/> which is ready for invoking by the API.</param>
        /// <returns>
        /// Success/failure code.
        /// </returns>
        /// <remarks>
        /// This API allows registration of callbacks for when a frame has been captured. The
        /// callback function will be called every time a new frame has been captured. 
        /// </remarks>
        public virtual void FrameCaptureCallback(RgbSafeHandle openCapture, IntPtr userData, CaptureDelegates.RgbFrameCaptureCallBackEx callback)
        {
            ValueGuard.ThrowIfNull(openCapture, nameof(openCapture));
            captureWrapper.SetFrameCapturedFnEx(
                openCapture.DangerousGetHandle(),
                callback,
                userData).ThrowIfError(ComponentName);
        }

        /// <summary>
        /// Registers a callback function for a previously opened input.
        /// </summary>
        /// <param name="openCapture">A handle to a previously opened input.</param>       
        /// <param name="userData">The API does not use this value, but just passes it to the callback.</param>
        /// <param name="callback">A callback function of type <see cref="CaptureDelegates.RgbNoSignalCallBack"/> which is ready for invoking by the API.</param>
        /// <returns>
        /// Success/failure code.
        /// </returns>
        /// <remarks>
        /// This API allows registration of callbacks for when no input signal is detected. The 
        /// callback function will be called once after the state of the input was determined to be <see cref="RgbInputStatus.NoSignal"/> and the
        /// window was painted.
        /// </remarks>
        public virtual void NoSignalCallback(RgbSafeHandle openCapture, IntPtr userData, CaptureDelegates.RgbNoSignalCallBack callback)
        {
            ValueGuard.ThrowIfNull(openCapture, nameof(openCapture));
            captureWrapper.SetNoSignalFn(
                openCapture.DangerousGetHandle(),
                callback,
                userData).ThrowIfError(ComponentName);
        }

        /// <summary>
        /// Registers a callback function for a previously opened input.
        /// </summary>
        /// <param name="openCapture">A handle to a previously opened input.</param>       
        /// <param name="userData">The API does not use this value, but just passes it to the callback.</param>
        /// <param name="callback">A callback function of type <see cref="CaptureDelegates.RgbValueChangedCallBack"/> which is ready for invoking by the API.</param>
        /// <returns>
        /// Success/failure code.
        /// </returns>
        /// <remarks>
        /// This API allows registration of callbacks for when an input control changed. The 
        /// callback function will be called once for each control and only, if the value of the control has really
        /// changed.
        /// </remarks>
        public virtual void ValueChangedCallback(RgbSafeHandle openCapture, IntPtr userData, CaptureDelegates.RgbValueChangedCallBack callback)
        {
            ValueGuard.ThrowIfNull(openCapture, nameof(openCapture));
            captureWrapper.SetValueChangedFn(
                openCapture.DangerousGetHandle(),
                callback,
                userData).ThrowIfError(ComponentName);
        }

        /// <summary>
        /// Registers a callback function for a previously opened input.
        /// </summary>
        /// <param name="openCapture">A handle to a previously opened input.</param>       
        /// <param name="userData">The API does not use this value, but just passes it to the callback.</param>
        /// <param name="callback">A callback function of type <see cref="CaptureDelegates.RgbInvalidSignalCallBack"/> which is ready for invoking by the API.</param>
        /// <returns>
        /// Success/failure code.
        /// </returns>
        /// <remarks>
        /// <para>
        /// This API allows registration of callbacks for when an invalid input signal is detected. 
        /// The callback function will be called once when the signal is outside of the supported range 
        /// as specified for the current hardware.
        /// </para>
        /// <para>
        /// An operation which will lead to an invalid signal is for instance changing the resolution
        /// within a Windows session. When something like this occurs an <see cref="RgbInputStatus.InvalidSignal"/> flag will be set in the image
        /// control status and the registered callback function will be called once.
        /// </para>
        /// </remarks>
        public virtual void InvalidSignalCallback(RgbSafeHandle openCapture, IntPtr userData, CaptureDelegates.RgbInvalidSignalCallBack callback)
        {
            ValueGuard.ThrowIfNull(openCapture, nameof(openCapture));
            captureWrapper.SetInvalidSignalFn(
                openCapture.DangerousGetHandle(),
                callback,
                userData).ThrowIfError(ComponentName);
        }

        /// <summary>
        /// Registers a callback function for a previously opened input.
        /// Using this function will disable the internal drawing for the <see cref="RgbInputStatus.NoSignal"/> text.
        /// </summary>
        /// <param name="openCapture">A handle to a previously opened input.</param>       
        /// <param name="userData">The API does not use this value, but just passes it to the callback.</param>
        /// <param name="callback">A callback function of type <see cref="CaptureDelegates.RgbDrawNoSignalCallBack"/> which is ready for invoking by the API.</param>
        /// <returns>
        /// Success/failure code.
        /// </returns>
        /// <remarks>
        /// This API allows registration of callbacks for when the background is rendered in the case of having no signal. 
        /// The callback function will be called each time the frame buffer has to be painted
        /// and the current input signal is detected to be <see cref="RgbInputStatus.NoSignal"/>.
        /// </remarks>
        public virtual void DrawNoSignalCallback(RgbSafeHandle openCapture, IntPtr userData, CaptureDelegates.RgbDrawNoSignalCallBack callback)
        {
            ValueGuard.ThrowIfNull(openCapture, nameof(openCapture));
            captureWrapper.SetDrawNoSignalFn(
                openCapture.DangerousGetHandle(),
                callback,
                userData).ThrowIfError(ComponentName);
        }

        /// <summary>
        /// Registers a callback function for a previously opened input.
        /// Using this function will disable the internal drawing for the <see cref="RgbInputStatus.InvalidSignal"/> text.
        /// </summary>
        /// <param name="openCapture">A handle to a previously opened input.</param>        
        /// <param name="userData">The API does not use this value, but just passes it to the callback.</param>
        /// <param name="callback">A callback function of type <see cref="CaptureDelegates.RgbDrawInvalidSignalCallBack"/> which is ready for invoking by the API.</param>
        /// <returns>
        /// Success/failure code.
        /// </returns>
        /// <remarks>
        /// This API allows registration of callbacks for when the background is rendered in the case of having an
        /// invalid signal. The callback function will be called each time the frame buffer has to be painted
        /// and the current input signal is detected to be <see cref="RgbInputStatus.InvalidSignal"/>.
        /// </remarks>
        public virtual void DrawInvalidSignalCallback(RgbSafeHandle openCapture, IntPtr userData, CaptureDelegates.RgbDrawInvalidSignalCallBack callback)
        {
            ValueGuard.ThrowIfNull(openCapture, nameof(openCapture));
            captureWrapper.SetDrawInvalidSignalFn(
                openCapture.DangerousGetHandle(),
                callback,
                userData).ThrowIfError(ComponentName);
        }

        /// <summary>
        /// Registers a callback function for a previously opened input.
        /// </summary>
        /// <param name="openCapture">A handle to a previously opened input.</param>        
        /// <param name="userData">The API does not use this value, but just passes it to the callback.</param>
        /// <param name="callback">A callback function of type <see cref="CaptureDelegates.RgbErrorCallback"/> which is ready for invoking by the API.</param>
        /// <returns>
        /// Success/failure code.
        /// </returns>
        /// <remarks>
        /// <para>
        /// This API allows registration of error message callbacks.
        /// The callback function will be called every time when an error occurred.
        /// </para>
        /// <para>
        /// This function accepts NULL as callback.
        /// In this case no callback will be performed after an error.
        /// </para>
        /// </remarks>
        public virtual void ErrorCallback(RgbSafeHandle openCapture, IntPtr userData, CaptureDelegates.RgbErrorCallback callback)
        {
            ValueGuard.ThrowIfNull(openCapture, nameof(openCapture));
            captureWrapper.SetErrorFn(
                openCapture.DangerousGetHandle(),
                callback,
                userData).ThrowIfError(ComponentName);
        }

        /// <summary>
        /// Registers a callback function to be notified when the mode changes.
        /// </summary>
        /// <param name="openCapture">A handle to a previously opened input.</param>       
        /// <param name="userData">The API does not use this value, but just passes it to the callback.</param>
        /// <param name="callback">A callback function which is ready for invoking by the API.</param>
        public virtual void ModeChangeCallback(RgbSafeHandle openCapture, IntPtr userData, CaptureDelegates.RgbModeChangeCallBack callback)
        {
            ValueGuard.ThrowIfNull(openCapture, nameof(openCapture));
            captureWrapper.SetModeChangedFn(
                openCapture.DangerousGetHandle(),
                callback,
                userData).ThrowIfError(ComponentName);
        }

        /// <summary>
        /// Requests a bitmap snapshot of an input; the callback is invoked when the snapshot is available.
        /// </summary>
        /// <param name="input">The id of the input.</param>        
        /// <param name="bitmapInfoheader">Pointer to the bitmap info header that receives the snapshot format.</param>
        /// <param name="bitmapBuffer">Pointer to the buffer that receives the snapshot pixels.</param>
        /// <param name="bitmapSnapshotFn">A callback function which is ready for invoking by the API.</param>
        /// <param name="userData">The API does not use this value, but just passes it to the callback.</param>
        public virtual void BitmapSnapshotCallback(uint input, IntPtr bitmapInfoheader, IntPtr bitmapBuffer, CaptureDelegates.RgbBitmapSnapshotCallBack bitmapSnapshotFn, ulong userData)
        {
            captureWrapper.RgbInputGetBitmapSnapshot(input, bitmapInfoheader, bitmapBuffer, bitmapSnapshotFn, userData).ThrowIfError(ComponentName);
        }

        /// <summary>
        /// Retrieves the number of inputs that are supported by this version of the API.
        /// </summary>
        /// <returns>
        /// Number of supported inputs.
        /// </returns>
        public virtual int GetNumberOfInputs()
        {
            captureWrapper.GetNumberOfInputs(out var value).ThrowIfError(ComponentName);
            return (int)value;
        }

        /// <summary>
        /// Retrieves information on all inputs this software is capable to control.
        /// </summary>
        /// <returns>
        /// Collection of <see cref="RgbInputInfo"/> objects for the specified input number.
        /// </returns>
        public virtual List<RgbInputInfo> GetAllInputInfo()
        {
            var allInfo = new List<RgbInputInfo>();
            var count = GetNumberOfInputs();
            for (uint index = 0; index < count; index++)
            {
                var info = new RgbInputInfo();
                info.Size = (uint)Marshal.SizeOf(typeof(RgbInputInfo));

                captureWrapper.GetInputInfo(index, ref info).ThrowIfError(ComponentName);
                allInfo.Add(info);
            }

            return allInfo;
        }

        /// <summary>
        /// Gets a value indicating whether the connected API controlled device supports
        /// the deinterlace feature.
        /// </summary>
        /// <returns>
        /// True if the deinterlace feature is supported.
        /// </returns>
        public virtual bool IsDeinterlaceSupported()
        {
            captureWrapper.IsDeinterlaceSupported(out var value).ThrowIfError(ComponentName);
            return value == 1;
        }

        /// <summary>
        /// Gets a value indicating whether the connected API controlled device supports
        /// direct DMA transfers.
        /// </summary>
        /// <returns>
        /// True if direct DMA transfers are supported.
        /// </returns>
        public virtual bool IsDirectDmaSupported()
        {
            captureWrapper.IsDirectDMASupported(out var value).ThrowIfError(ComponentName);
            return value == 1;
        }

        /// <summary>
        /// Retrieves whether the connected API controlled device supports full color (YCbCr) or not.
        /// </summary>
        /// <returns>
        /// True if full color is supported.
        /// </returns>
        public virtual bool IsYuvSupported()
        {
            captureWrapper.IsYUVSupported(out var value).ThrowIfError(ComponentName);
            return value == 1;
        }

        /// <summary>
        /// Set the invalid signal text which is displayed when <see cref="RgbInputStatus.InvalidSignal"/> is triggered. If all signal-related display control strings set to blank (zero length), the font will be set to the size of the window (or the remaining space).
        /// </summary>
        /// <param name="text">The new invalid signal text string which should be displayed.</param>
        /// <returns>
        /// Success/failure code.
        /// </returns>
        public virtual void SetInvalidSignalText(string text)
        {
            ValueGuard.ThrowIfNull(text, nameof(text));
            captureWrapper.SetInvalidSignalTextW(text).ThrowIfError(ComponentName);
        }

        /// <summary>
        /// Sets the invalid signal background. The background is displayed when <see cref="RgbInputStatus.InvalidSignal"/> is triggered.
        /// </summary>
        /// <param name="color">The <see cref="Color"/> to set to the background.</param>
        /// <returns>
        /// Success/failure code.
        /// </returns>
        public virtual void SetInvalidSignalBackground(Color color)
        {
            ValueGuard.ThrowIfNull(color, nameof(color));
            captureWrapper.SetInvalidSignalBackground((uint)ColorTranslator.ToWin32(color)).ThrowIfError(ComponentName);
        }

        /// <summary>
        /// Set the no signal text which is displayed when <see cref="RgbInputStatus.NoSignal"/> is triggered. If all signal-related display control strings set to blank (zero length), the font will be set to the size of the window (or the remaining space).
        /// </summary>
        /// <param name="text">The new no signal text string which should be displayed.</param>
        /// <returns>
        /// Success/failure code.
        /// </returns>
        public virtual void SetNoSignalText(string text)
        {
            ValueGuard.ThrowIfNull(text, nameof(text));
            captureWrapper.SetNoSignalTextW(text).ThrowIfError(ComponentName);
        }

        /// <summary>
        /// Sets the no signal background. The background is displayed when <see cref="RgbInputStatus.NoSignal"/> is triggered.
        /// </summary>
        /// <param name="color">The <see cref="Color"/> to set to the background.</param>
        /// <returns>
        /// Success/failure code.
        /// </returns>
        public virtual void SetNoSignalBackground(Color color)
        {
            ValueGuard.ThrowIfNull(color, nameof(color));
            captureWrapper.SetNoSignalBackground((uint)ColorTranslator.ToWin32(color)).ThrowIfError(ComponentName);
        }

        /// <summary>
        /// Toggeles the input snapshot feature.
        /// </summary>
        /// <param name="enable"><c>true</c> to toggle the feature on, <c>false</c> to toggle it off.</param>
        public void EnableInputSnapshot(bool enable)
        {
            captureWrapper.EnableInputSnapshot(enable ? 1 : 0).ThrowIfError(ComponentName);
        }

        /// <summary>
        /// Determines whether snapshots are enabled or  not.
        /// </summary>
        /// <returns><c>true</c> if enabled, otherwise <c>false</c>.</returns>
        public virtual bool IsInputSnapshotEnabled()
        {
            captureWrapper.IsInputSnapshotEnabled(out var value).ThrowIfError(ComponentName);
            return value == 1;
        }

        /// <summary>
        /// Determines whether HDCP is supported or  not.
        /// </summary>
        /// <returns><c>true</c> if Hdcp is supported, otherwise <c>false</c>.</returns>
        public virtual bool IsHdcpSupported()
        {
            captureWrapper.IsHdcpSupported(out var value).ThrowIfError(ComponentName);
            return value == 1;
        }
    }
}
