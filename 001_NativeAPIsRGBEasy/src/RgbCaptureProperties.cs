/*
 * Exposes the capture settings of one input as properties, each forwarding to an RgbApi getter or
 * setter using InputHandle or, for ganging and HDCP, AssociatedInput.InputNumber. Whenever the
 * library is not loaded, every getter returns a fixed fallback value and every setter returns
 * without doing anything. A successful setter calls OnPropertyChanged, which, for an active input,
 * asks RgbApi to store the current mode before raising PropertyChanged. RgbApi, InputHandle and
 * AssociatedInput are assigned from outside through internal setters, and the properties rely on
 * them being set before use.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Core.Utility;
using NativeAPIs.RgbManaged;
using NativeAPIs.Shared.Rgb;
using NativeAPIs.Shared.Rgb.Enums;
using NativeAPIs.Shared.Rgb.Interfaces;
// ReSharper disable ExplicitCallerInfoArgument

namespace NativeAPIs.RGBEasy
{
	/// <summary>
	/// One set of properties serves every listed interface; apart from the overscan, ganging and
	/// HDCP checks, nothing here checks whether a setting applies to the input's hardware.
	/// </summary>
	public class RgbCaptureProperties : IRgbDisplayPortCaptureProperties, IRgbCommonCaptureProperties, IRgbDualLinkDviCaptureProperties, IRgbDviCaptureProperties, 
        IRgbSdiCaptureProperties, IRgbVideoCaptureProperties, IRgbCommonAnalogCaptureProperties, IRgbInputGangingProperties, IRgbHdcpInputProperties,
        INotifyPropertyChanged
    {
        /// <summary>
        /// Message carried by the exception thrown when an unloaded library is assigned to RgbApi.
        /// </summary>
        private static readonly string LibraryNotLoaded = "Library Not Loaded";
        private RgbManaged.RgbManaged rgbApi;

	    public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// int.MinValue is the not-loaded fallback, shared with Contrast, Equalisation, Hue and
        /// Saturation.
        /// </summary>
        public int Brightness
        {
            get
            {
                if (!IsLoaded) return int.MinValue;
                // The handle is checked before RgbApi; ValueGuard.ThrowIfNull returns the value it
                // checks, so the native getter is called on that checked instance.
                ValueGuard.ThrowIfNull(InputHandle, nameof(InputHandle));
                return ValueGuard.ThrowIfNull(RgbApi, nameof(RgbApi)).GetBrightness(InputHandle);
            }
            set
            {
	            if (!IsLoaded) return;
                ValueGuard.ThrowIfNull(InputHandle, nameof(InputHandle));
                ValueGuard.ThrowIfNull(RgbApi, nameof(RgbApi)).SetBrightness(InputHandle, value);
				// Raised only after SetBrightness returns, so a throwing native set leaves no
				// notification and no mode-store update; the other setters follow the same order.
				OnPropertyChanged();
            }
        }

        public int Contrast
        {
            get
            {
                if (!IsLoaded) return int.MinValue;
                ValueGuard.ThrowIfNull(InputHandle, nameof(InputHandle));
                return ValueGuard.ThrowIfNull(RgbApi, nameof(RgbApi)).GetContrast(InputHandle);
            }
            set
            {
	            if (!IsLoaded) return;
                ValueGuard.ThrowIfNull(InputHandle, nameof(InputHandle));
                ValueGuard.ThrowIfNull(RgbApi, nameof(RgbApi)).SetContrast(InputHandle, value);
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Read-only, so it raises no change notification of its own.
        /// </summary>
        public ColourSpace DefaultColourSpace
        {
            get
            {
                if (!IsLoaded) return ColourSpace.Undefined;
                ValueGuard.ThrowIfNull(InputHandle, nameof(InputHandle));
                return ValueGuard.ThrowIfNull(RgbApi, nameof(RgbApi)).GetColourDomainDefault(InputHandle);
            }
        }

	    /// <summary>
	    /// Reported as changed whenever ColourSpace is set, since setting the domain can alter what
	    /// is detected.
	    /// </summary>
	    public ColourSpace DetectedColourSpace
	    {
		    get
		    {
			    if (!IsLoaded) return ColourSpace.Undefined;
                ValueGuard.ThrowIfNull(InputHandle, nameof(InputHandle));
                return ValueGuard.ThrowIfNull(RgbApi, nameof(RgbApi)).GetColourDomainDetect(InputHandle);
		    }
	    }

        public ColourSpace ColourSpace
        {
            get
            {
                if (!IsLoaded) return ColourSpace.Undefined;
                ValueGuard.ThrowIfNull(InputHandle, nameof(InputHandle));
                return ValueGuard.ThrowIfNull(RgbApi, nameof(RgbApi)).GetColourDomain(InputHandle);
            }
            set
            {
	            if (!IsLoaded) return;
                ValueGuard.ThrowIfNull(InputHandle, nameof(InputHandle));
                ValueGuard.ThrowIfNull(RgbApi, nameof(RgbApi)).SetColourDomain(InputHandle, value);
                // Two OnPropertyChanged calls mean that for an active input AddModeToModeStore
                // runs twice per set.
                OnPropertyChanged();
                OnPropertyChanged(nameof(DetectedColourSpace));
            }
        }

        public int Equalisation
        {
            get
            {
                if (!IsLoaded) return int.MinValue;
                ValueGuard.ThrowIfNull(InputHandle, nameof(InputHandle));
                return ValueGuard.ThrowIfNull(RgbApi, nameof(RgbApi)).GetEqualisation(InputHandle);
            }
            set
            {
	            if (!IsLoaded) return;
                ValueGuard.ThrowIfNull(InputHandle, nameof(InputHandle));
                ValueGuard.ThrowIfNull(RgbApi, nameof(RgbApi)).SetEqualisation(InputHandle, value);
                OnPropertyChanged();
            }
        }

        public LinkRate LinkRate
        {
            get
            {
                // Unlike the colour properties, the fallback here is a real rate, RgbLinkrateHbr,
                // not an undefined value.
                if (!IsLoaded) return LinkRate.RgbLinkrateHbr;
                ValueGuard.ThrowIfNull(InputHandle, nameof(InputHandle));
                return ValueGuard.ThrowIfNull(RgbApi, nameof(RgbApi)).GetLinkRate(InputHandle);
            }
            set
            {
	            if (!IsLoaded) return;
                ValueGuard.ThrowIfNull(InputHandle, nameof(InputHandle));
                ValueGuard.ThrowIfNull(RgbApi, nameof(RgbApi)).SetLinkRate(InputHandle, value);
                OnPropertyChanged();
            }
        }

        public int HorizontalPosition
        {
            get
            {
                // Both position properties fall back to 0 rather than int.MinValue.
                if (!IsLoaded) return 0;
                ValueGuard.ThrowIfNull(InputHandle, nameof(InputHandle));
                return ValueGuard.ThrowIfNull(RgbApi, nameof(RgbApi)).GetHorizontalPosition(InputHandle);
            }
            set
            {
	            if (!IsLoaded) return;
                ValueGuard.ThrowIfNull(InputHandle, nameof(InputHandle));
                ValueGuard.ThrowIfNull(RgbApi, nameof(RgbApi)).SetHorizontalPosition(InputHandle, value);
                OnPropertyChanged();
            }
        }

        public int Hue
        {
            get
            {
                if (!IsLoaded) return int.MinValue;
                ValueGuard.ThrowIfNull(InputHandle, nameof(InputHandle));
                return ValueGuard.ThrowIfNull(RgbApi, nameof(RgbApi)).GetHue(InputHandle);
            }
            set
            {
	            if (!IsLoaded) return;
                ValueGuard.ThrowIfNull(InputHandle, nameof(InputHandle));
                ValueGuard.ThrowIfNull(RgbApi, nameof(RgbApi)).SetHue(InputHandle, value);
                OnPropertyChanged();
            }
        }

        public int Saturation
        {
            get
            {
                if (!IsLoaded) return int.MinValue;
                ValueGuard.ThrowIfNull(InputHandle, nameof(InputHandle));
                return ValueGuard.ThrowIfNull(RgbApi, nameof(RgbApi)).GetSaturation(InputHandle);
            }
            set
            {
	            if (!IsLoaded) return;
                ValueGuard.ThrowIfNull(InputHandle, nameof(InputHandle));
                ValueGuard.ThrowIfNull(RgbApi, nameof(RgbApi)).SetSaturation(InputHandle, value);
                OnPropertyChanged();
            }
        }

        public int VerticalPosition
        {
            get
            {
                if (!IsLoaded) return 0;
                ValueGuard.ThrowIfNull(InputHandle, nameof(InputHandle));
                return ValueGuard.ThrowIfNull(RgbApi, nameof(RgbApi)).GetVerticalPosition(InputHandle);
            }
            set
            {
	            if (!IsLoaded) return;
                ValueGuard.ThrowIfNull(InputHandle, nameof(InputHandle));
                ValueGuard.ThrowIfNull(RgbApi, nameof(RgbApi)).SetVerticalPosition(InputHandle, value);
				OnPropertyChanged();
            }
        }

        public VideoStandard VideoStandard
        {
            get
            {
                // Auto is the not-loaded fallback.
                if (!IsLoaded) return VideoStandard.Auto;
                ValueGuard.ThrowIfNull(InputHandle, nameof(InputHandle));
                return ValueGuard.ThrowIfNull(RgbApi, nameof(RgbApi)).GetVideoStandard(InputHandle);
            }
            set
            {
	            if (!IsLoaded) return;
                ValueGuard.ThrowIfNull(InputHandle, nameof(InputHandle));
                ValueGuard.ThrowIfNull(RgbApi, nameof(RgbApi)).SetVideoStandard(InputHandle, value);
				OnPropertyChanged();
            }
        }

        /// <summary>
        /// Availability is decided by the mode info's IsVideoStandardAvailable flag and then by
        /// probing the native overscan getter.
        /// </summary>
        public bool IsVideoOverscanCroppingAvailable
        {
            get
            {
                if (!IsLoaded) return false;
                // No ValueGuard checks are made here before RgbApi and InputHandle are used.
                if (!RgbApi.GetModeInfo(InputHandle).IsVideoStandardAvailable) return false;
                try
                {
                    // The returned rectangle is discarded; only whether the call throws matters.
                    RgbApi.GetCroppingOverscan(InputHandle);
                }
                catch (RgbComponentException ex) when (ex
                                                           .ErrorCode.Equals(
                                                               (int)RgbErrorCode.RGBERROR_INVALID_HANDLE))
                {
                    return false;
                }

                return true;
            }
        }

        public bool IsCroppingEnabled
        {
            get
            {
                if (!IsLoaded) return false;
                ValueGuard.ThrowIfNull(InputHandle, nameof(InputHandle));
                return ValueGuard.ThrowIfNull(RgbApi, nameof(RgbApi)).IsCroppingEnabled(InputHandle);
            }
            set
            {
	            if (!IsLoaded) return;
                ValueGuard.ThrowIfNull(InputHandle, nameof(InputHandle));
                ValueGuard.ThrowIfNull(RgbApi, nameof(RgbApi)).EnableCropping(InputHandle, value);
				OnPropertyChanged();
            }
        }

        /// <summary>
        /// RgbPixelFormat is the library's own enum, with Unknown as the fallback, not
        /// System.Drawing's PixelFormat.
        /// </summary>
        public RgbPixelFormat PixelFormat
        {
            get
            {
                if (!IsLoaded) return RgbPixelFormat.Unknown;
                ValueGuard.ThrowIfNull(InputHandle, nameof(InputHandle));
                return ValueGuard.ThrowIfNull(RgbApi, nameof(RgbApi)).GetPixelformat(InputHandle);
            }
            set
            {
                if (!IsLoaded) return;
                ValueGuard.ThrowIfNull(InputHandle, nameof(InputHandle));
                ValueGuard.ThrowIfNull(RgbApi, nameof(RgbApi)).SetPixelFormat(InputHandle, value);
                OnPropertyChanged();
            }
        }

        public System.Drawing.Rectangle DefaultCropping
        {
            get
            {
                // Every cropping rectangle falls back to Rectangle.Empty.
                if (!IsLoaded) return System.Drawing.Rectangle.Empty;
                ValueGuard.ThrowIfNull(InputHandle, nameof(InputHandle));
                return ValueGuard.ThrowIfNull(RgbApi, nameof(RgbApi)).GetCroppingDefault(InputHandle);
            }
        }

	    public System.Drawing.Rectangle OverscanCropping
	    {
		    get
		    {
			    if (!IsLoaded) return System.Drawing.Rectangle.Empty;
			    // When overscan is available, this check has already called GetCroppingOverscan
			    // once, so the native getter runs twice per read.
			    if (!IsVideoOverscanCroppingAvailable) return System.Drawing.Rectangle.Empty;
                ValueGuard.ThrowIfNull(InputHandle, nameof(InputHandle));
                return ValueGuard.ThrowIfNull(RgbApi, nameof(RgbApi)).GetCroppingOverscan(InputHandle);
		    }
	    }

        public System.Drawing.Rectangle MinimumCropping
        {
            get
            {
                if (!IsLoaded) return System.Drawing.Rectangle.Empty;
                ValueGuard.ThrowIfNull(InputHandle, nameof(InputHandle));
                return ValueGuard.ThrowIfNull(RgbApi, nameof(RgbApi)).GetCroppingMinimum(InputHandle);
            }
        }

        public System.Drawing.Rectangle Cropping
        {
            get
            {
                if (!IsLoaded) return System.Drawing.Rectangle.Empty;
                ValueGuard.ThrowIfNull(InputHandle, nameof(InputHandle));
                return ValueGuard.ThrowIfNull(RgbApi, nameof(RgbApi)).GetCropping(InputHandle);
            }
            set
            {
                if (!IsLoaded) return;
                ValueGuard.ThrowIfNull(InputHandle, nameof(InputHandle));
                ValueGuard.ThrowIfNull(RgbApi, nameof(RgbApi)).SetCropping(InputHandle, value);
                OnPropertyChanged();
            }
        }

        public RotationAngle Rotation
        {
            get
            {
                if (!IsLoaded) return RotationAngle.RotationAngle0;
                ValueGuard.ThrowIfNull(InputHandle, nameof(InputHandle));
                return ValueGuard.ThrowIfNull(RgbApi, nameof(RgbApi)).GetRotation(InputHandle);
            }
            set
            {
                if (!IsLoaded) return;
                ValueGuard.ThrowIfNull(InputHandle, nameof(InputHandle));
                ValueGuard.ThrowIfNull(RgbApi, nameof(RgbApi)).SetRotation(InputHandle, value);
                OnPropertyChanged();
            }
        }

	    /// <summary>
	    /// Ganging is queried by input number, not by InputHandle.
	    /// </summary>
	    public bool IsGangingSupported
	    {
		    get
		    {
			    if (!IsLoaded) return false;
			    return ValueGuard.ThrowIfNull(RgbApi, nameof(RgbApi)).IsGangingSupported(AssociatedInput.InputNumber);
            }
	    }

	    public RgbGangType GangType
	    {
		    get
		    {
			    // Disabled is returned both when not loaded and when the input has no ganging
			    // support.
			    if (!IsLoaded || !IsGangingSupported) return RgbGangType.Disabled;
			    return ValueGuard.ThrowIfNull(RgbApi, nameof(RgbApi)).GetGangingType(AssociatedInput.InputNumber);
		    }
		    set
		    {
			    if (!IsLoaded || !IsGangingSupported) return;
			    // A gang type the input does not support is ignored: nothing is set and no change
			    // is raised.
			    if (!ValueGuard.ThrowIfNull(RgbApi, nameof(RgbApi)).IsGangingTypeSupported(AssociatedInput.InputNumber, value)) return;
				ValueGuard.ThrowIfNull(RgbApi, nameof(RgbApi)).SetGangingType(AssociatedInput.InputNumber, value);
                OnPropertyChanged();
            }
	    }

	    /// <summary>
	    /// Needs both library-wide and per-input HDCP support; either failing gives false.
	    /// </summary>
	    public bool IsHdcpSupported
	    {
		    get
		    {
			    if (!IsLoaded) return false;
                if (!RgbApi.IsHdcpSupported()) return false;
                return RgbApi.IsHdcpSupportedForInput(AssociatedInput.InputNumber);
            }
	    }

	    public bool IsHdcpProtected
	    {
		    get
		    {
			    // Reads false whenever HDCP is unsupported, whatever the input's real state.
			    if (!IsLoaded || !IsHdcpSupported) return false;
                return RgbApi.IsInputHdcpProtected(AssociatedInput.InputNumber);
            }
	    }

        /// <summary>
        /// Setting the state also raises IsHdcpProtected, whose value depends on it.
        /// </summary>
        public bool HdcpProtectionState
	    {
		    get
		    {
			    if (!IsLoaded || !IsHdcpSupported) return false;
			    if (!RgbApi.IsHdcpSupportedForInput(AssociatedInput.InputNumber)) return false;
			    return RgbApi.GetHdcpStateForInput(AssociatedInput.InputNumber);
		    }
		    set
		    {
			    if (!IsLoaded || !IsHdcpSupported) return;
			    if (!RgbApi.IsHdcpSupportedForInput(AssociatedInput.InputNumber)) return;
				RgbApi.SetHdcpStateForInput(AssociatedInput.InputNumber, value);
                OnPropertyChanged();
				OnPropertyChanged(nameof(IsHdcpProtected));
            }
	    }

        /// <summary>
        /// Gamut and PixelRange skip the ValueGuard checks and fall back to Auto.
        /// </summary>
        public RgbPixelGamut PixelGamut
        {
            get
            {
                if (!IsLoaded) return RgbPixelGamut.Auto;
                return RgbApi.GetPixelGamut(InputHandle);
            }
            set
            {
                if (!IsLoaded) return;
                RgbApi.SetPixelGamut(InputHandle, value);
				OnPropertyChanged();
            }
        }

        public RgbPixelRange PixelRange
        {
            get
            {
                if (!IsLoaded) return RgbPixelRange.Auto;
                return RgbApi.GetPixelRange(InputHandle);
            }
            set
            {
                if (!IsLoaded) return;
                RgbApi.SetPixelRange(InputHandle, value);
				OnPropertyChanged();
            }
        }

        /// <summary>
        /// Assigning an instance whose IsLibraryLoaded is false throws RgbComponentException with
        /// ErrorLibraryNotLoaded and leaves the previous instance in place.
        /// </summary>
        internal RgbManaged.RgbManaged RgbApi
        {
            get => rgbApi;
            set
            {
                if (!value.IsLibraryLoaded)
                {
                    throw new RgbComponentException((int)RgbErrorCode.ErrorLibraryNotLoaded, GetType().FullName, LibraryNotLoaded);
                }
                rgbApi = value;
            }
        }

		/// <summary>
		/// Handle passed to all per-input native calls and checked by OnPropertyChanged.
		/// </summary>
		internal RgbSafeHandle InputHandle { get; set; }
		/// <summary>
		/// Supplies the input number for ganging and HDCP calls and the IsActive flag read in
		/// OnPropertyChanged.
		/// </summary>
		internal RgbInput AssociatedInput { get; set; }
		/// <summary>
		/// False both before RgbApi is assigned and whenever the assigned instance reports the
		/// library as not loaded at call time.
		/// </summary>
		protected bool IsLoaded => RgbApi != null && RgbApi.IsLibraryLoaded;

		/// <summary>
		/// CallerMemberName fills in the calling property's name, so setters pass no argument
		/// unless they also report another property.
		/// </summary>
		protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
		{
			ValueGuard.ThrowIfNull(InputHandle, nameof(InputHandle));
			// Only an active input has its current mode written to the mode store.
			if (AssociatedInput.IsActive)
			{
				try
				{
					ValueGuard.ThrowIfNull(RgbApi, nameof(RgbApi)).AddModeToModeStore(InputHandle, true);
				}
				catch (RgbComponentException)
				{
				}
			}
			PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
		}
    }
}
