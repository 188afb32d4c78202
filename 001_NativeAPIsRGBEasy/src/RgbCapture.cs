/*
 * Wraps one input of the native RGB capture API. Queries and commands pass the input's
 * RgbSafeHandle to RgbApi, settings such as cropping, rotation, pixel format and gamut go through
 * the shared InternalProperties object, and native notifications arrive through the callback
 * methods near the end, which raise the matching managed events. Most members log
 * ArgumentNullException and RgbComponentException through SdkLogging under their own name and then
 * rethrow. SetPixelFormat and SetDeinterlace remember the last choice for interlaced and
 * progressive signals so that ModeChangeCallBack can reapply them whenever the signal changes.
 * Dispose closes the input and audio handles.
 */
namespace NativeAPIs.RGBEasy
{
	using System;
	using System.ComponentModel;
	using System.Drawing;
	using System.Runtime.CompilerServices;
	using Core.Utility;
	using Core.Utility.Extensions;

	using NativeAPIs.RGBEasy.Interfaces;
	using NativeAPIs.Shared;
	using NativeAPIs.Shared.Rgb;
	using NativeAPIs.Shared.Rgb.Enums;
	using NativeAPIs.Shared.Rgb.Interfaces;

	using RgbManaged;
	using RgbManaged.Audio.Legacy;
	using RgbManaged.Capture;
	using RgbManaged.Capture.Events;
	using RgbManaged.Capture.Native;

	using ErrorEventArgs = RgbManaged.Capture.Events.ErrorEventArgs;

	/// <summary>
	/// Managed class to connect to the RGBEasy API and capture signals.
	/// </summary>
	public class RgbCapture : 
		IRgbCapture,
		IWindowContentStream,
		INotifyPropertyChanged,
		IDisposable
	{
		/// <summary>
		/// Keeps a reference to the current object to keep the garbage collection from getting rid of this instance.
		/// Setting the local RaiseFrameCaptureCallback wrongly will cause an memory access violation.
		/// https://stackoverflow.com/questions/159721/garbage-collection-of-delegates-and-marshal-getfunctionpointerfordelegate/183010#183010
		/// </summary>
		internal CaptureDelegates.RgbFrameCaptureCallBackEx FrameCaptureCallbackInstance { get; set; }

		/// <summary>
		/// This property and the four below each hold a delegate of one native callback type (mode
		/// change, value change, invalid signal, no signal, error). Storing a delegate in a
		/// property keeps it reachable for as long as this object is.
		/// </summary>
		internal CaptureDelegates.RgbModeChangeCallBack ModeChangeCallbackInstance { get; set; }

		internal CaptureDelegates.RgbValueChangedCallBack ValueChangedCallbackInstance { get; set; }

		internal CaptureDelegates.RgbInvalidSignalCallBack InvalidSignalCallbackInstance { get; set; }

		internal CaptureDelegates.RgbNoSignalCallBack NoSignalCallbackInstance { get; set; }

		internal CaptureDelegates.RgbErrorCallback ErrorCallbackInstance { get; set; }

		/// <summary>
		/// Supplies the input number, the cached signal, the device type and the audio and
		/// equalisation support flags read here. UpdateSignalType overwrites its Signal.
		/// </summary>
		internal RgbInput AssociatedInput { get; set; }

		/// <summary>
		/// Every native query and command goes through this object. Most members check it with
		/// ValueGuard before use.
		/// </summary>
		internal RgbManaged RgbApi { get; set; }

		internal RgbFactory Factory { get; set; }

		/// <summary>
		/// Backing field for RaiseFrameCaptureCallback. It changes only after the native
		/// registration call has returned without throwing.
		/// </summary>
		private bool raiseFrameCaptureCallback;

		/// <summary>
		/// Backing field for WindowHandle. It changes only after SetWindow succeeds, so it never
		/// holds a window the native side rejected.
		/// </summary>
		private IntPtr windowHandle;

		/// <summary>
		/// Native input handle passed to every RgbApi call. The callbacks drop their notification
		/// when it reports IsInvalid, and Dispose closes it.
		/// </summary>
		internal RgbSafeHandle InputHandle { get; set; }

		/// <summary>
		/// Opened by PlayAudio and released by StopAudio or Dispose. UpdateAudioName checks it for
		/// null, closed and invalid before using it.
		/// </summary>
		internal LegacyAudioSafeHandle AudioHandle { get; set; }

		/// <summary>
		/// Used by PlayAudio and UpdateAudioName to open and rename the audio stream. Neither
		/// method checks it for null.
		/// </summary>
		internal RgbLegacyAudioManaged LegacyAudioApi { get; set; }

		private RgbCaptureProperties internalProperties;

		/// <summary>
		/// The setter moves the PropertyChanged subscription from the old properties object to the
		/// new one. Only the current object's changes then reach this instance's PropertyChanged.
		/// </summary>
		internal RgbCaptureProperties InternalProperties
		{
			get { return this.internalProperties; }
			set
			{
				// Unsubscribe the event
				if (this.internalProperties != null)
				{
					// Detaching from the replaced object stops its later changes from being
					// forwarded. It also keeps the old object from holding a reference to this
					// instance through the handler.
					this.internalProperties.PropertyChanged -= this.OnRgbCapturePropertiesChanged;
				}

				this.internalProperties = value;

				// Subscribe the event
				this.internalProperties.PropertyChanged += this.OnRgbCapturePropertiesChanged;
			}
		}

		/// <summary>
		/// Gets or sets the non interlaced pixel format.
		/// </summary>
		/// <value>The non interlaced pixel format.</value>
		public RgbPixelFormat NonInterlacedPixelFormat { get; set; }

		/// <summary>
		/// Gets or sets the interlaced pixel format.
		/// </summary>
		/// <value>The interlaced pixel format.</value>
		public RgbPixelFormat InterlacedPixelFormat { get; set; }

		/// <summary>
		/// Event handler when the frame capture callback is raised.
		/// </summary>
		public event EventHandler<FrameCaptureEventArgs> OnFrameCapture;

		/// <summary>
		/// Event handler when a mode change has occurred.
		/// </summary>
		public event EventHandler<ModeChangeEventArgs> OnModeChange;

		/// <summary>
		/// Event when the properties change for contrast / hue etc..
		/// </summary>
		public event EventHandler<RgbPropertyChangedEventArgs> OnPropertyChanged;

		/// <summary>
		/// Event handler when we receive a invalid signal.
		/// </summary>
		public event EventHandler<InvalidSignalEventArgs> OnInvalidSignal;

		/// <summary>
		/// Event handler when we receive a no signal event.
		/// </summary>
		public event EventHandler<NoSignalEventArgs> OnNoSignal;

		/// <summary>
		/// Event handler when an error occurs.
		/// </summary>
		public event EventHandler<ErrorEventArgs> OnError;

		/// <summary>
		/// Reads InternalProperties directly, with none of the logging the other property accessors
		/// add.
		/// </summary>
		public bool IsVideoOverscanCroppingAvailable
		{
			get { return this.InternalProperties.IsVideoOverscanCroppingAvailable; }
		}

		/// <summary>
		/// Gets or sets a value indicating whether raise frame capture callback.
		/// </summary>
		/// <value>The raise frame capture callback.</value>
		public bool RaiseFrameCaptureCallback
		{
			get
			{
				return this.raiseFrameCaptureCallback;
			}

			// Passing the stored delegate registers frame callbacks with the native side, and
			// passing null removes them. The backing field is written only when that call returns
			// normally, so the getter always shows the last successful registration.
			set
			{
				try
				{
					// Set the new value.
					ValueGuard.ThrowIfNull(this.RgbApi, nameof(this.RgbApi));
					
					// true hands over FrameCaptureCallbackInstance, so the delegate must already
					// be assigned. false hands over null.
					this.RgbApi.FrameCaptureCallback(this.InputHandle, IntPtr.Zero, value == true ? this.FrameCaptureCallbackInstance : null);
				}
				catch (RgbComponentException ex)
				{
					// Only RgbComponentException is logged here. A guard failure or any other
					// exception passes through unlogged.
					SdkLogging.Log(ex.ErrorCode, nameof(this.RaiseFrameCaptureCallback));
					throw;
				}

				this.raiseFrameCaptureCallback = value;
			}
		}

		/// <summary>
		/// Gets or sets the window handle.
		/// </summary>
		/// <value>The window handle.</value>
		public IntPtr WindowHandle
		{
			get
			{
				return this.windowHandle;
			}
			
			set
			{
				try
				{
					// Guard
					ValueGuard.ThrowIfNull(this.InputHandle, nameof(this.InputHandle));
					ValueGuard.ThrowIfNull(this.RgbApi, nameof(this.RgbApi));

					// The native window is set first, so a failing call leaves windowHandle at its
					// previous value.
					this.RgbApi.SetWindow(this.InputHandle, value);

					this.windowHandle = value;
				}
				catch (RgbComponentException ex)
				{
					SdkLogging.Log(ex.ErrorCode, nameof(this.WindowHandle));
					throw;
				}
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether cropping is enabled.
		/// </summary>
		/// <value>The property is <c>True</c> if cropping is enabled; otherwise the property is <c>False</c>.</value>
		public bool IsCroppingEnabled
		{
			get
			{
				// Both accessors only forward to InternalProperties. SetCropping also writes this
				// property, turning cropping on before it stores a rectangle.
				try
				{
					return this.InternalProperties.IsCroppingEnabled;
				}
				catch (ArgumentNullException ex)
				{
					// ArgumentNullException has no ErrorCode member, so its HResult is logged in
					// its place.
					SdkLogging.Log(ex.HResult, nameof(this.IsCroppingEnabled));
					throw;
				}
				catch (RgbComponentException ex)
				{
					SdkLogging.Log(ex.ErrorCode, nameof(this.IsCroppingEnabled));
					throw;
				}
			}
			
			set
			{
				try
				{
					this.InternalProperties.IsCroppingEnabled = value;
				}
				catch (ArgumentNullException ex)
				{
					SdkLogging.Log(ex.HResult, nameof(this.IsCroppingEnabled));
					throw;
				}
				catch (RgbComponentException ex)
				{
					SdkLogging.Log(ex.ErrorCode, nameof(this.IsCroppingEnabled));
					throw;
				}
			}
		}

		/// <summary>
		/// This getter and the seven below all return the same InternalProperties object viewed
		/// through different interfaces. A change made through one view is therefore visible
		/// through all the others.
		/// </summary>
		public IRgbCommonCaptureProperties CommonCaptureProperties
		{
			get { return this.InternalProperties; }
		}

		public IRgbDviCaptureProperties DviCaptureProperties
		{
			get { return this.InternalProperties; }
		}
		
		public IRgbDisplayPortCaptureProperties DisplayPortCaptureProperties
		{
			get { return this.InternalProperties; }
		}
		
		public IRgbDualLinkDviCaptureProperties DualLinkDviCaptureProperties
		{
			get { return this.InternalProperties; }
		}

		public IRgbSdiCaptureProperties SdiCaptureProperties
		{
			get { return this.InternalProperties; }
		}

		public IRgbVideoCaptureProperties VideoCaptureProperties
		{
			get { return this.InternalProperties; }
		}

		public IRgbInputGangingProperties InputGangingProperties
		{
			get { return this.InternalProperties; }
		}

		public IRgbHdcpInputProperties HdcpInputProperties
		{
			get { return this.InternalProperties; }
		}

		/// <summary>
		/// Gets the device alias name. Typical used when the Update method is called and the
		/// User want to keep the device name. Shortcut to call Update and reset the Alias name
		/// but keep the same Capture device for this RgbCapture instance.
		/// </summary>
		/// <value>The alias.</value>
		public string Alias
		{
			get
			{
				// The input number is shown one higher: InputNumber 2 gives "Input 3". GetAlias
				// falls back to this text when no audio alias is supplied.
				return $"Input {this.AssociatedInput.InputNumber + 1}";
			}
		}

		public SignalType SignalType
		{
			get
			{
				// Returns the cached signal type, which is refreshed only by UpdateSignalType.
				// ModeChangeCallBack calls that on each mode change.
				return this.AssociatedInput.Signal.Type;
			}
		}

		public RgbDeviceType DeviceType
		{
			get
			{
				return this.AssociatedInput.DeviceType;
			}
		}

		/// <summary>
		/// Copied into every RgbPropertyChangedEventArgs raised here, so subscribers can tell which
		/// source a change came from.
		/// </summary>
		public string SourceHandle { get; internal set; }

		/// <summary>
		/// Set to true only by PlayAudio when the input supports audio, and back to false by
		/// StopAudio. UpdateAudioName does nothing while it is false.
		/// </summary>
		public bool IsAudioEnabled { get; private set; }

		private bool isAspectRatioLocked;

		public bool IsAspectRatioLocked
		{
			get
			{
				return this.isAspectRatioLocked;
			}

			set
			{
				// PropertyChanged is raised on every assignment, even when the value stays the
				// same.
				this.isAspectRatioLocked = value;
				this.OnPropChanged(nameof(this.IsAspectRatioLocked));
			}
		}
		public Action<IWindowContentStream> SourceSizeAvailable { get; set; }

		public bool SourceSizeAvailableEventHasTriggered
		{
			get
			{
				return false;
			}
		}

		public bool IsSourceHandleValid
		{
			get
			{
				// The checks run in order and stop at the first failure, so a null handle is never
				// dereferenced. A handle counts as valid only when it is present, not closed and
				// not invalid.
				return !ValueGuard.IsNull(this.InputHandle)
					   && !this.InputHandle.IsClosed
					   && !this.InputHandle.IsInvalid;
			}
		}

		public string WindowTitle { get; set; }

		public string TemplateCellName { get; set; }

		public string WallName { get; set; }

		public bool IsCroppingSupported
		{
			get
			{
				// False only for NoSignal and NoSyncSignal; every other signal type allows
				// cropping. SetCropping returns silently when this is false.
				return this.SignalType != SignalType.NoSignal && this.SignalType != SignalType.NoSyncSignal;
			}
		}

		/// <summary>
		/// Gets the signal resolution.
		/// </summary>
		/// <returns>The cropped resolution.</returns>
		public Size GetCroppedResolution()
		{
			// Guard
			ValueGuard.ThrowIfNull(this.InputHandle, nameof(this.InputHandle));
			// The guards sit outside the try block, so a missing handle or API throws here without
			// being logged.
			ValueGuard.ThrowIfNull(this.RgbApi, nameof(this.RgbApi));

			try
			{
				// The native side decides whether cropping is active. With cropping on, only the
				// crop size counts: a crop of (10, 20, 1280, 720) yields 1280 by 720. Otherwise
				// the full capture size from GetResolution is returned.
				if (this.RgbApi.IsCroppingEnabled(this.InputHandle))
				{
					Rectangle rect = this.RgbApi.GetCropping(this.InputHandle);
					return new Size(rect.Width, rect.Height);
				}

				return this.GetResolution();
			}
			catch (ArgumentNullException ex)
			{
				SdkLogging.Log(ex.HResult, nameof(this.GetCroppedResolution));
				throw;
			}
			catch (RgbComponentException ex)
			{
				SdkLogging.Log(ex.ErrorCode, nameof(this.GetCroppedResolution));
				throw;
			}
		}

		/// <summary>
		/// Gets the frame rate.
		/// </summary>
		/// <returns>The frame rate.</returns>
		public int GetFrameRate()
		{
			// Guard
			ValueGuard.ThrowIfNull(this.InputHandle, nameof(this.InputHandle));
			ValueGuard.ThrowIfNull(this.RgbApi, nameof(this.RgbApi));

			try
			{
				// The native frame rate is cast to int. If the native value has a fraction, the
				// cast drops it.
				return (int)this.RgbApi.GetFrameRate(this.InputHandle);
			}
			catch (ArgumentNullException ex)
			{
				SdkLogging.Log(ex.HResult, nameof(this.GetFrameRate));
				throw;
			}
			catch (RgbComponentException ex)
			{
				SdkLogging.Log(ex.ErrorCode, nameof(this.GetFrameRate));
				throw;
			}
		}

		/// <summary>
		/// Gets the refresh rate.
		/// </summary>
		/// <returns>The refresh rate.</returns>
		public int GetRefreshRate()
		{
			// Guard
			ValueGuard.ThrowIfNull(this.InputHandle, nameof(this.InputHandle));
			ValueGuard.ThrowIfNull(this.RgbApi, nameof(this.RgbApi));

			// If the library is unloaded, we cannot get the refresh rate
			if (!this.RgbApi.IsLibraryLoaded)
			{
				// int.MinValue marks an unloaded library. This keeps it distinct from 0, which the
				// method returns for a missing signal or a missing rate.
				return int.MinValue;
			}

			try
			{
				// Mode info and capture state are both read before either is checked, so either
				// call can throw first.
				var info = this.RgbApi.GetModeInfo(this.InputHandle);
				var captureState = this.RgbApi.GetCaptureState(this.InputHandle);

				// A rate is reported only while the capture state is neither InvalidSignal nor
				// NoSignal.
				if (captureState != CaptureState.InvalidSignal && captureState != CaptureState.NoSignal)
				{
					if (info.RefreshRate.HasValue)
					{
						// The native rate is divided by 1000 using integer division: 59940 becomes
						// 59 and 60000 becomes 60. A stored 0 stays 0.
						return info.RefreshRate.Value != 0 ? info.RefreshRate.Value / 1000 : info.RefreshRate.Value;
					}
				}

				// Reached when the signal is invalid or missing, or when the mode info carries no
				// refresh rate.
				return 0;
			}
			catch (ArgumentNullException ex)
			{
				SdkLogging.Log(ex.HResult, nameof(this.GetRefreshRate));
				throw;
			}
			catch (RgbComponentException ex)
			{
				SdkLogging.Log(ex.ErrorCode, nameof(this.GetRefreshRate));
				throw;
			}
		}

		/// <summary>
		/// Gets the resolution.
		/// </summary>
		/// <returns>The current resolution.</returns>
		public Size GetResolution()
		{
			// Guard
			ValueGuard.ThrowIfNull(this.InputHandle, nameof(this.InputHandle));
			ValueGuard.ThrowIfNull(this.RgbApi, nameof(this.RgbApi));

			try
			{
				// Height is read before width. Both are native calls that can throw
				// RgbComponentException.
				int height = this.RgbApi.GetCaptureHeight(this.InputHandle);
				return new Size(this.RgbApi.GetCaptureWidth(this.InputHandle), height);
			}
			catch (ArgumentNullException ex)
			{
				SdkLogging.Log(ex.HResult, nameof(this.GetResolution));
				throw;
			}
			catch (RgbComponentException ex)
			{
				SdkLogging.Log(ex.ErrorCode, nameof(this.GetResolution));
				throw;
			}
		}

		/// <summary>
		/// Gets the deinterlace value.
		/// </summary>
		/// <returns>The de-interlace value.</returns>
		public Interlacing GetDeinterlace()
		{
			try
			{
				// Guard
				ValueGuard.ThrowIfNull(this.InputHandle, nameof(this.InputHandle));

				// ThrowIfNull returns the checked object, which lets the call chain straight onto
				// it.
				return ValueGuard.ThrowIfNull(this.RgbApi, nameof(this.RgbApi)).GetDeinterlace(this.InputHandle);
			}
			catch (ArgumentNullException ex)
			{
				SdkLogging.Log(ex.HResult, nameof(this.GetDeinterlace));
				throw;
			}
			catch (RgbComponentException ex)
			{
				SdkLogging.Log(ex.ErrorCode, nameof(this.GetDeinterlace));
				throw;
			}
		}

		/// <summary>
		/// Sets the deinterlace value.
		/// </summary>
		/// <param name="interlacing">The de-interlace algorithm required.</param>
		public void SetDeinterlace(Interlacing interlacing)
		{
			try
			{
				// Guard
				ValueGuard.ThrowIfNull(this.InputHandle, nameof(this.InputHandle));

				// The native deinterlace setting is applied first. IsInterlaced then asks for the
				// current mode to decide whether to remember the choice.
				ValueGuard.ThrowIfNull(this.RgbApi, nameof(this.RgbApi)).SetDeinterlace(this.InputHandle, interlacing);

				// Update that we are interlaced
				if (this.IsInterlaced())
				{
					// The choice is remembered only while the signal is interlaced.
					// ModeChangeCallBack reapplies it when an interlaced mode arrives and uses
					// Weave for progressive modes.
					this.currentlySelectedInterlacing = interlacing;
				}

			}
			catch (ArgumentNullException ex)
			{
				SdkLogging.Log(ex.HResult, nameof(this.SetDeinterlace));
				throw;
			}
			catch (RgbComponentException ex)
			{
				SdkLogging.Log(ex.ErrorCode, nameof(this.SetDeinterlace));
				throw;
			}
		}

		/// <summary>
		/// Query if the current input signal is an interlaced signal.
		/// </summary>
		/// <returns>true if interlaced, false if not.</returns>
		public bool IsInterlaced()
		{
			try
			{
				// Guard
				ValueGuard.ThrowIfNull(this.InputHandle, nameof(this.InputHandle));

				// Interlaced is compared with true, so a missing value counts as not interlaced.
				return ValueGuard.ThrowIfNull(this.RgbApi, nameof(this.RgbApi)).GetModeInfo(this.InputHandle).Interlaced == true;
			}
			catch (ArgumentNullException ex)
			{
				SdkLogging.Log(ex.HResult, nameof(this.IsInterlaced));
				throw;
			}
			catch (RgbComponentException ex)
			{
				SdkLogging.Log(ex.ErrorCode, nameof(this.IsInterlaced));
				throw;
			}
		}

		/// <summary>
		/// Gets image rotation.
		/// </summary>
		/// <returns>The image rotation.</returns>
		public RotationAngle GetRotation()
		{
			try
			{
				return this.InternalProperties.Rotation;
			}
			catch (ArgumentNullException ex)
			{
				SdkLogging.Log(ex.HResult, nameof(this.GetRotation));
				throw;
			}
			catch (RgbComponentException ex)
			{
				SdkLogging.Log(ex.ErrorCode, nameof(this.GetRotation));
				throw;
			}
		}

		/// <summary>
		/// Sets the rotation angle on the input.
		/// </summary>
		/// <param name="angle">The angle to set the rotation to.</param>
		public void SetRotation(RotationAngle angle)
		{
			try
			{
				// The event below is raised only after the property object accepts the value. If
				// the assignment throws, no event is raised.
				this.InternalProperties.Rotation = angle;

				// The enum travels as its int value, and SourceHandle tags which source sent it.
				var eventArgs = new RgbPropertyChangedEventArgs
				                {
									RgbPropertyType = Enums.RgbPropertyType.Rotation, 
									PropertyValue = (int)angle,
									SourceHandle = this.SourceHandle
								};
				this.OnPropertyChanged?.Invoke(this, eventArgs);
			}
			catch (ArgumentNullException ex)
			{
				SdkLogging.Log(ex.HResult, nameof(this.SetRotation));
				throw;
			}
			catch (RgbComponentException ex)
			{
				SdkLogging.Log(ex.ErrorCode, nameof(this.SetRotation));
				throw;
			}
		}

		public RgbPropertiesMetaData GetPropertiesMetaData()
		{
			// Guard
			ValueGuard.ThrowIfNull(this.InputHandle, nameof(this.InputHandle));
			ValueGuard.ThrowIfNull(this.RgbApi, nameof(this.RgbApi));

			try
			{
				// Brightness, contrast and rotation support are always filled in. Equalisation,
				// hue and saturation ranges are filled only when the conditions below hold;
				// otherwise those members are left as the new object has them.
				var propertiesMetaData = new RgbPropertiesMetaData();
				propertiesMetaData.Brightness = new PropertyMetaDataInt
				{
					Default = this.RgbApi.GetBrightnessDefault(this.InputHandle),
					Maximum = this.RgbApi.GetBrightnessMaximum(this.InputHandle),
					Minimum = this.RgbApi.GetBrightnessMinimum(this.InputHandle)
				};

				propertiesMetaData.Contrast = new PropertyMetaDataInt
				{
					Default = this.RgbApi.GetContrastDefault(this.InputHandle),
					Maximum = this.RgbApi.GetContrastMaximum(this.InputHandle),
					Minimum = this.RgbApi.GetContrastMinimum(this.InputHandle)
				};

				propertiesMetaData.IsRotationSupported = this.RgbApi.IsRotationSupported(this.InputHandle);

				// Support for equalisation comes from the cached input flags, not from a native
				// query.
				if (this.AssociatedInput.IsEqualisationSupported)
				{
					propertiesMetaData.Equalisation = new PropertyMetaDataInt
					{
						Default = this.RgbApi.GetEqualisationDefault(this.InputHandle),
						Maximum = this.RgbApi.GetEqualisationMaximum(this.InputHandle),
						Minimum = this.RgbApi.GetEqualisationMinimum(this.InputHandle)
					};
				}

				// Hue ranges are read only for Analogue, Component, Composite and Svideo signals,
				// judged by the cached signal type.
				if (this.AssociatedInput.Signal.Type == SignalType.Analogue
				    || this.AssociatedInput.Signal.Type is SignalType.Component or SignalType.Composite or SignalType.Svideo)
				{
					propertiesMetaData.Hue = new PropertyMetaDataInt
					{
						Default = this.RgbApi.GetHueDefault(this.InputHandle),
						Maximum = this.RgbApi.GetHueMaximum(this.InputHandle),
						Minimum = this.RgbApi.GetHueMinimum(this.InputHandle)
					};

					var videoStandard = this.AssociatedInput.RgbApi.GetVideoStandard(this.InputHandle);
					// Saturation ranges are added only when the video standard's description
					// starts with "NTSC". Any other standard gets hue metadata but no saturation
					// metadata.
					if (videoStandard.GetDescription().StartsWith("NTSC"))
					{
						propertiesMetaData.Saturation = new PropertyMetaDataInt
						{
							Default = this.RgbApi.GetSaturationDefault(this.InputHandle),
							Maximum = this.RgbApi.GetSaturationMaximum(this.InputHandle),
							Minimum = this.RgbApi.GetSaturationMinimum(this.InputHandle)
						};
					}
				}

				return propertiesMetaData;
			}
			catch (ArgumentNullException ex)
			{
				SdkLogging.Log(ex.HResult, nameof(this.GetPropertiesMetaData));
				throw;
			}
			catch (RgbComponentException ex)
			{
				SdkLogging.Log(ex.ErrorCode, nameof(this.GetPropertiesMetaData));
				throw;
			}
		}
		
		/// <summary>
		/// Plays audio if valid for the current capture.
		/// </summary>
		/// <param name="alias">An optional alias for audio.</param>
		public void PlayAudio(String alias)
		{
			// Audio opens only when the input supports audio and has at least one of HDMI, SDI or
			// analogue audio. Otherwise nothing happens and IsAudioEnabled keeps its previous
			// value.
			if (this.AssociatedInput.IsAudioSupported == true
				&& (this.AssociatedInput.IsHdmiAudioSupported || this.AssociatedInput.IsSdiAudioSupported || this.AssociatedInput.IsAnalogueAudioSupported))
			{
				// Open the audio stream to the RGB device
				this.AudioHandle = this.LegacyAudioApi.OpenAudio(this.AssociatedInput.InputNumber, this.GetAlias(alias));

				this.IsAudioEnabled = true;
			}
		}

		/// <summary>
		/// Updates the name of the audio.
		/// </summary>
		/// <param name="alias">An optional alias for audio.</param>
		public void UpdateAudioName(String alias)
		{
			// Renaming needs audio turned on and an open, valid handle. In any other case the call
			// does nothing.
			if (this.IsAudioEnabled
				&& !ValueGuard.IsNull(this.AudioHandle)
				&& !this.AudioHandle.IsClosed
				&& !this.AudioHandle.IsInvalid)
			{
				this.LegacyAudioApi.UpdateName(this.AudioHandle, this.GetAlias(alias));
			}
		}

		/// <summary>
		/// Gets pixel gamut.
		/// </summary>
		/// <returns>The pixel range.</returns>
		public RgbPixelGamut GetPixelGamut()
		{
			try
			{
				// Like the other getters, this forwards to InternalProperties and logs before
				// rethrowing.
				return this.InternalProperties.PixelGamut;
			}
			catch (ArgumentNullException ex)
			{
				SdkLogging.Log(ex.HResult, nameof(this.GetPixelGamut));
				throw;
			}
			catch (RgbComponentException ex)
			{
				SdkLogging.Log(ex.ErrorCode, nameof(this.GetPixelGamut));
				throw;
			}
		}

		/// <summary>
		/// Sets pixel gamut.
		/// </summary>
		/// <param name="pixelGamut">The pixel gamut to set the capture to.</param>
		public void SetPixelGamut(RgbPixelGamut pixelGamut)
		{
			try
			{
				// Same order as SetRotation: store the value, then raise OnPropertyChanged with
				// the enum as an int.
				this.InternalProperties.PixelGamut = pixelGamut;

				var eventArgs = new RgbPropertyChangedEventArgs
				                {
									RgbPropertyType = Enums.RgbPropertyType.PixelGamut, 
									PropertyValue = (int)pixelGamut,
									SourceHandle = this.SourceHandle
								};
				this.OnPropertyChanged?.Invoke(this, eventArgs);
			}
			catch (ArgumentNullException ex)
			{
				SdkLogging.Log(ex.HResult, nameof(this.SetPixelGamut));
				throw;
			}
			catch (RgbComponentException ex)
			{
				SdkLogging.Log(ex.ErrorCode, nameof(this.SetPixelGamut));
				throw;
			}
		}

		/// <summary>
		/// Gets pixel range.
		/// </summary>
		/// <returns>The pixel range.</returns>
		public RgbPixelRange GetPixelRange()
		{
			try
			{
				return this.InternalProperties.PixelRange;
			}
			catch (ArgumentNullException ex)
			{
				SdkLogging.Log(ex.HResult, nameof(this.GetPixelRange));
				throw;
			}
			catch (RgbComponentException ex)
			{
				SdkLogging.Log(ex.ErrorCode, nameof(this.GetPixelRange));
				throw;
			}
		}

		/// <summary>
		/// Sets the pixel range.
		/// </summary>
		/// <param name="pixelRange">The pixel range to set.</param>
		public void SetPixelRange(RgbPixelRange pixelRange)
		{
			try
			{
				// Same order as SetRotation: store the value, then raise OnPropertyChanged with
				// the enum as an int.
				this.InternalProperties.PixelRange = pixelRange;

				var eventArgs = new RgbPropertyChangedEventArgs
				                {
									RgbPropertyType = Enums.RgbPropertyType.PixelRange, 
									PropertyValue = (int)pixelRange,
									SourceHandle = this.SourceHandle
								};
				this.OnPropertyChanged?.Invoke(this, eventArgs);
			}
			catch (ArgumentNullException ex)
			{
				SdkLogging.Log(ex.HResult, nameof(this.SetPixelRange));
				throw;
			}
			catch (RgbComponentException ex)
			{
				SdkLogging.Log(ex.ErrorCode, nameof(this.SetPixelRange));
				throw;
			}
		}

		/// <summary>
		/// Gets the minimum cropping.
		/// </summary>
		/// <returns>The minimum cropping.</returns>
		public Rectangle GetMinimumCropping()
		{
			try
			{
				// Forwards to InternalProperties. This method and the cropping getters below add
				// only logging on failure.
				return this.InternalProperties.MinimumCropping;
			}
			catch (ArgumentNullException ex)
			{
				SdkLogging.Log(ex.HResult, nameof(this.GetMinimumCropping));
				throw;
			}
			catch (RgbComponentException ex)
			{
				SdkLogging.Log(ex.ErrorCode, nameof(this.GetMinimumCropping));
				throw;
			}
		}

		/// <summary>
		/// Gets the video overscan cropping. Valid if available, or Empty.
		/// </summary>
		/// <returns>The video overscan cropping.</returns>
		public Rectangle GetVideoOverscanCropping()
		{
			try
			{
				// When overscan cropping is unavailable, Rectangle.Empty (all zeros) is returned
				// and OverscanCropping is never read.
				if (!this.InternalProperties.IsVideoOverscanCroppingAvailable)
				{
					return Rectangle.Empty;
				}

				return this.InternalProperties.OverscanCropping;
			}
			catch (ArgumentNullException ex)
			{
				SdkLogging.Log(ex.HResult, nameof(this.GetVideoOverscanCropping));
				throw;
			}
			catch (RgbComponentException ex)
			{
				SdkLogging.Log(ex.ErrorCode, nameof(this.GetVideoOverscanCropping));
				throw;
			}
		}

		/// <summary>
		/// Gets the default cropping.
		/// </summary>
		/// <returns>The default cropping.</returns>
		public Rectangle GetDefaultCropping()
		{
			try
			{
				return this.InternalProperties.DefaultCropping;
			}
			catch (ArgumentNullException ex)
			{
				SdkLogging.Log(ex.HResult, nameof(this.GetDefaultCropping));
				throw;
			}
			catch (RgbComponentException ex)
			{
				SdkLogging.Log(ex.ErrorCode, nameof(this.GetDefaultCropping));
				throw;
			}
		}

		/// <summary>
		/// Gets the cropping.
		/// </summary>
		/// <returns>The cropping value.</returns>
		public Rectangle GetCropping()
		{
			try
			{
				return this.InternalProperties.Cropping;
			}
			catch (ArgumentNullException ex)
			{
				SdkLogging.Log(ex.HResult, nameof(this.GetCropping));
				throw;
			}
			catch (RgbComponentException ex)
			{
				SdkLogging.Log(ex.ErrorCode, nameof(this.GetCropping));
				throw;
			}
		}

		/// <summary>
		/// Sets the cropping.
		/// </summary>
		/// <param name="rectangle">The rectangle where to crop the signal to.</param>
		public void SetCropping(Rectangle rectangle)
		{
			try
			{
				// With no signal or no sync, the call returns without storing anything or raising
				// an event.
				if (!this.IsCroppingSupported)
				{
					return;
				}

				// Cropping is switched on before the rectangle is stored, so any SetCropping call
				// also enables cropping. If enabling throws, the rectangle is not stored.
				this.IsCroppingEnabled = true;

				this.InternalProperties.Cropping = rectangle;

				// PropertyValue carries the Rectangle itself here, unlike the int values used for
				// the other property types. Receivers must read it according to RgbPropertyType.
				var eventArgs = new RgbPropertyChangedEventArgs
				                {
									RgbPropertyType = Enums.RgbPropertyType.Cropping, 
									PropertyValue = rectangle,
									SourceHandle = this.SourceHandle
								};
				this.OnPropertyChanged?.Invoke(this, eventArgs);
			}
			catch (ArgumentNullException ex)
			{
				SdkLogging.Log(ex.HResult, nameof(this.SetCropping));
				throw;
			}
			catch (RgbComponentException ex)
			{
				SdkLogging.Log(ex.ErrorCode, nameof(this.SetCropping));
				throw;
			}
		}

		/// <summary>
		/// Gets the pixel format.
		/// </summary>
		/// <returns>The pixel format.</returns>
		public RgbPixelFormat GetPixelFormat()
		{
			try
			{
				return this.InternalProperties.PixelFormat;
			}
			catch (ArgumentNullException ex)
			{
				SdkLogging.Log(ex.HResult, nameof(this.GetPixelFormat));
				throw;
			}
			catch (RgbComponentException ex)
			{
				SdkLogging.Log(ex.ErrorCode, nameof(this.GetPixelFormat));
				throw;
			}
		}

		/// <summary>
		/// Sets the pixel format.
		/// </summary>
		/// <param name="pixelFormat">The pixel format to set.</param>
		public void SetPixelFormat(RgbPixelFormat pixelFormat)
		{
			try
			{
				// The format is stored before the interlacing check. If IsInterlaced throws, the
				// new format is already set, but it is neither remembered nor announced.
				this.InternalProperties.PixelFormat = pixelFormat;

				var eventArgs = new RgbPropertyChangedEventArgs
				                {
									RgbPropertyType = Enums.RgbPropertyType.PixelFormat, 
									PropertyValue = (int)pixelFormat,
									SourceHandle = this.SourceHandle
								};

				// Remember the pixel format when mode changes
				if (this.IsInterlaced() == true)
				{
					this.InterlacedPixelFormat = pixelFormat;
				}
				else
				{
					this.NonInterlacedPixelFormat = pixelFormat;
				}

				this.OnPropertyChanged?.Invoke(this, eventArgs);
			}
			catch (ArgumentNullException ex)
			{
				SdkLogging.Log(ex.HResult, nameof(this.SetPixelFormat));
				throw;
			}
			catch (RgbComponentException ex)
			{
				SdkLogging.Log(ex.ErrorCode, nameof(this.SetPixelFormat));
				throw;
			}
		}

		private string GetAlias(string alias)
		{
			// A null, empty or whitespace alias falls back to the Alias property, such as "Input
			// 1".
			var audioIdentifier = string.IsNullOrWhiteSpace(alias) ? this.Alias : alias;
			// With alias null, InputNumber 0, WindowTitle "Main", TemplateCellName "A1" and
			// WallName "Wall", the result is "Input 1 [Main A1, Wall]". Null parts join as empty
			// text, giving "Input 1 [ , ]".
			audioIdentifier = audioIdentifier + " [" + this.WindowTitle + " " + this.TemplateCellName + ", " + this.WallName + "]";
			return audioIdentifier;
		}

		/// <summary>
		/// Stops the audio.
		/// </summary>
		public void StopAudio()
		{
			// Cleared first so that UpdateAudioName stops using the handle even if releasing it
			// fails.
			this.IsAudioEnabled = false;

			// The line below closed it
			this.AudioHandle?.Dispose();
			// The handle is disposed and then marked as no longer used. After that it fails the
			// IsClosed check in UpdateAudioName.
			this.AudioHandle?.SetHandleAsInvalid();
		}

		public void Dispose()
		{
			// The disposing argument is not read by Dispose(bool), so both calls release the same
			// two handles.
			this.Dispose(true);
		}

		/// <summary>
		/// Updates the signal type.
		/// </summary>
		public void UpdateSignalType()
		{
			// Re-queries the signal type by input number and replaces the cached signal.
			// SignalType, IsCroppingSupported and GetPropertiesMetaData all read the new value.
			this.AssociatedInput.Signal = ValueGuard.ThrowIfNull(this.RgbApi, nameof(this.RgbApi)).GetInputSignalType(this.AssociatedInput.InputNumber);
		}

		/// <summary>
		/// Called when the native side delivers a frame. The frame is drawn first, and subscribers
		/// then receive the native frame pointer wrapped in FrameCaptureEventArgs.
		/// </summary>
		internal void FrameCaptureCallback(IntPtr winHandle, IntPtr rgbHandle, IntPtr rgbFrameData, IntPtr userData)
		{
			ValueGuard.ThrowIfNull(this.InputHandle, nameof(this.InputHandle));
			ValueGuard.ThrowIfNull(rgbFrameData, nameof(rgbFrameData));

			// Ignore
			if (this.InputHandle.IsInvalid)
			{
				// Once the input handle reports invalid, frames are neither drawn nor announced.
				return;
			}

			try
			{
				ValueGuard.ThrowIfNull(this.RgbApi, nameof(this.RgbApi)).DrawFrame(this.InputHandle);
			}
			catch (ArgumentNullException ex)
			{
				SdkLogging.Log(ex.HResult, nameof(this.FrameCaptureCallback));
				throw;
			}
			catch (RgbComponentException ex)
			{
				SdkLogging.Log(ex.ErrorCode, nameof(this.FrameCaptureCallback));
				throw;
			}

			this.OnFrameCapture?.Invoke(this, new FrameCaptureEventArgs(rgbFrameData));
		}

		/// <summary>
		/// Called on each native mode change. The native struct is converted to ModeInfo, the
		/// signal type is refreshed, the remembered pixel format and deinterlace setting are
		/// reapplied, and OnModeChange is raised.
		/// </summary>
		internal void ModeChangeCallBack(IntPtr winHandle, IntPtr rgbHandle, ref RgbNativeModeChangedInfo nativeModeChangedInfo, IntPtr userData)
		{
			var modeChangedInfo = new ModeInfo(nativeModeChangedInfo);

			if (this.InputHandle.IsInvalid)
			{
				return;
			}

			// Update the signal type
			this.UpdateSignalType();

			if (modeChangedInfo.Interlaced.HasValue && modeChangedInfo.Interlaced.Value == true)
			{
				// Interlaced modes get the remembered interlaced format and deinterlace choice.
				// The default choice is AdaptiveDeinterlacing until SetDeinterlace records another
				// during an interlaced signal.
				ValueGuard.ThrowIfNull(this.RgbApi, nameof(this.RgbApi)).SetPixelFormat(this.InputHandle, this.InterlacedPixelFormat);
				ValueGuard.ThrowIfNull(this.RgbApi, nameof(this.RgbApi)).SetDeinterlace(this.InputHandle, this.currentlySelectedInterlacing);
			}
			else
			{
				// Progressive modes, including a mode whose Interlaced value is missing, get the
				// non-interlaced format and Weave. currentlySelectedInterlacing is left untouched,
				// so it returns with the next interlaced mode.
				ValueGuard.ThrowIfNull(this.RgbApi, nameof(this.RgbApi)).SetPixelFormat(this.InputHandle, this.NonInterlacedPixelFormat);
				ValueGuard.ThrowIfNull(this.RgbApi, nameof(this.RgbApi)).SetDeinterlace(this.InputHandle, Interlacing.Weave);
			}

			// Detect dual link DVI
			if (modeChangedInfo.SignalType == SignalType.Dvi)
			{
				try
				{
					// Asks which input port the handle belongs to, then checks whether that port
					// can take dual-link DVI.
					int iport = ValueGuard.ThrowIfNull(this.RgbApi, nameof(this.RgbApi)).GetInput(this.InputHandle);
					if (ValueGuard.ThrowIfNull(this.RgbApi, nameof(this.RgbApi)).IsDuallinkDviSupported(iport))
					{
						// Only the event's copy of the mode info becomes DlDvi. The cached
						// AssociatedInput.Signal keeps what UpdateSignalType read.
						modeChangedInfo.SignalType = SignalType.DlDvi;
					}
				}
				catch (ArgumentNullException ex)
				{
					SdkLogging.Log(ex.HResult, nameof(this.ModeChangeCallBack));
					throw;
				}
				catch (RgbComponentException ex)
				{
					SdkLogging.Log(ex.ErrorCode, nameof(this.ModeChangeCallBack));
					throw;
				}
			}

			this.OnModeChange?.Invoke(this, new ModeChangeEventArgs(modeChangedInfo));
		}

		/// <summary>
		/// Raises one OnPropertyChanged event for each field flagged as changed, in a fixed order:
		/// brightness, contrast, hue, saturation, colour domain, equalisation, link rate. If only
		/// brightness and hue changed, exactly two events fire, brightness first.
		/// </summary>
		internal void ValueChangedCallBack(IntPtr winHandle, IntPtr rgbHandle, ref RgbValueChangedInfo valueChangedInfo, IntPtr userData)
		{
			// Ignore
			if (this.InputHandle.IsInvalid)
			{
				return;
			}

			if (valueChangedInfo.Brightness.Changed == true)
			{
				var args = new RgbPropertyChangedEventArgs
				           {
							   RgbPropertyType = Enums.RgbPropertyType.Brightness, 
							   PropertyValue = valueChangedInfo.Brightness.Value,
							   SourceHandle = this.SourceHandle
						   };
				this.OnPropertyChanged?.Invoke(this, args);
			}

			if (valueChangedInfo.Contrast.Changed == true)
			{
				var args = new RgbPropertyChangedEventArgs
				           {
							   RgbPropertyType = Enums.RgbPropertyType.Contrast, 
							   PropertyValue = valueChangedInfo.Contrast.Value,
							   SourceHandle = this.SourceHandle
						   };
				this.OnPropertyChanged?.Invoke(this, args);
			}

			if (valueChangedInfo.Hue.Changed == true)
			{
				var args = new RgbPropertyChangedEventArgs
				           {
							   RgbPropertyType = Enums.RgbPropertyType.Hue, 
							   PropertyValue = (int)valueChangedInfo.Hue.Value,
							   SourceHandle = this.SourceHandle
						   };
				this.OnPropertyChanged?.Invoke(this, args);
			}

			if (valueChangedInfo.Saturation.Changed == true)
			{
				var args = new RgbPropertyChangedEventArgs
				           {
							   RgbPropertyType = Enums.RgbPropertyType.Saturation, 
							   PropertyValue = (int)valueChangedInfo.Saturation.Value,
							   SourceHandle = this.SourceHandle
						   };
				this.OnPropertyChanged?.Invoke(this, args);
			}

			if (valueChangedInfo.ColourDomain.Changed == true)
			{
				var args = new RgbPropertyChangedEventArgs
				           {
							   RgbPropertyType = Enums.RgbPropertyType.ColourDomain, 
							   PropertyValue = (int)valueChangedInfo.ColourDomain.Value,
							   SourceHandle = this.SourceHandle
						   };
				this.OnPropertyChanged?.Invoke(this, args);
			}

			if (valueChangedInfo.Equalisation.Changed == true)
			{
				var args = new RgbPropertyChangedEventArgs
				           {
							   RgbPropertyType = Enums.RgbPropertyType.Equalisation, 
							   PropertyValue = (int)valueChangedInfo.Equalisation.Value,
							   SourceHandle = this.SourceHandle
						   };
				this.OnPropertyChanged?.Invoke(this, args);
			}

			if (valueChangedInfo.LinkRate.Changed == true)
			{
				var args = new RgbPropertyChangedEventArgs
				           {
							   RgbPropertyType = Enums.RgbPropertyType.LinkRate, 
							   PropertyValue = (int)valueChangedInfo.LinkRate.Value,
							   SourceHandle = this.SourceHandle
						   };
				this.OnPropertyChanged?.Invoke(this, args);
			}
		}

		/// <summary>
		/// Passes both clock values to the native InvalidSignal handling, then raises
		/// OnInvalidSignal with the same values. If the native call throws, the exception is logged
		/// and rethrown, and no event is raised.
		/// </summary>
		internal void InvalidSignalCallBack(IntPtr winHandle, IntPtr rgbHandle, uint horClock, uint verClock, IntPtr userData)
		{
			try
			{
				// Ignore
				if (this.InputHandle.IsInvalid)
				{
					return;
				}

				ValueGuard.ThrowIfNull(this.RgbApi, nameof(this.RgbApi)).InvalidSignal(this.InputHandle, horClock, verClock);
			}
			catch (ArgumentNullException ex)
			{
				SdkLogging.Log(ex.HResult, nameof(this.InvalidSignalCallBack));
				throw;
			}
			catch (RgbComponentException ex)
			{
				SdkLogging.Log(ex.ErrorCode, nameof(this.InvalidSignalCallBack));
				throw;
			}

			this.OnInvalidSignal?.Invoke(this, new InvalidSignalEventArgs(horClock, verClock));
		}

		/// <summary>
		/// Unlike the invalid-signal path, failures here are logged and swallowed by returning.
		/// Nothing is thrown back to the native caller, but OnNoSignal is not raised either.
		/// </summary>
		internal void NoSignalCallBack(IntPtr winHandle, IntPtr rgbHandle, IntPtr userData)
		{
			try
			{
				// Ignore
				if (this.InputHandle.IsInvalid)
				{
					return;
				}

				ValueGuard.ThrowIfNull(this.RgbApi, nameof(this.RgbApi)).NoSignal(this.InputHandle);
			}
			catch (ArgumentNullException ex)
			{
				SdkLogging.Log(ex.HResult, nameof(this.NoSignalCallBack));
				return;
			}
			catch (RgbComponentException ex)
			{
				SdkLogging.Log(ex.ErrorCode, nameof(this.NoSignalCallBack));
				return;
			}

			this.OnNoSignal?.Invoke(this, new NoSignalEventArgs());
		}

		/// <summary>
		/// Forwards the native error code unchanged. There is no handle check, and reserved and
		/// userData are not read.
		/// </summary>
		internal void ErrorCallback(IntPtr winHandle, IntPtr rgbHandle, uint error, IntPtr userData, ref IntPtr reserved)
		{
			this.OnError?.Invoke(this, new ErrorEventArgs(error));
		}

		protected virtual void Dispose(bool disposing)
		{
			// Each handle is released only when present and not invalid. Release means dispose,
			// then mark as no longer used.
			if (this.InputHandle != null && !this.InputHandle.IsInvalid)
			{
				this.InputHandle.Dispose();
				this.InputHandle.SetHandleAsInvalid();
			}

			if (this.AudioHandle != null && !this.AudioHandle.IsInvalid)
			{
				this.AudioHandle.Dispose();
				this.AudioHandle.SetHandleAsInvalid();
			}
		}

		protected virtual void OnPropChanged([CallerMemberName] string propertyName = null)
		{
			// With no argument, the calling member's name becomes the property name, as in
			// IsAspectRatioLocked.
			this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
		}

		private void OnRgbCapturePropertiesChanged(object sender, PropertyChangedEventArgs e)
		{
			// Re-raises the properties object's change with the same event arguments, but with
			// this instance as the sender.
			this.PropertyChanged?.Invoke(this, e);
		}

		/// <summary>
		/// The deinterlace method ModeChangeCallBack applies to interlaced modes. Only
		/// SetDeinterlace changes it, and only while the signal is interlaced.
		/// </summary>
		private Interlacing currentlySelectedInterlacing = Interlacing.AdaptiveDeinterlacing;

		/// <summary>
		/// Raised by IsAspectRatioLocked and by changes forwarded from InternalProperties.
		/// </summary>
		public event PropertyChangedEventHandler PropertyChanged;
	}
}
