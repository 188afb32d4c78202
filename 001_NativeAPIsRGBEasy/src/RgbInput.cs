/*
 * Represents one capture input as a bindable object. It caches the signal, connector and audio
 * capabilities, device type, status and ganging state that the managed RGB API reports, and raises
 * PropertyChanged as they are written. UpdateSignalInfo refreshes all of that from the API by
 * InputNumber; RgbSystem calls it when building its list and again from its polling timer.
 * RgbFactory fills in RgbApi, RgbCaptureFactory and BitmapSnapshotFactory when it yields the
 * input, and OpenCapture, GetBitmapSnapshot and UpdateSignalInfo rely on those. Changes of signal
 * are also pushed to IsActiveChanged together with the input number.
 */
using Core.Utility;
using NativeAPIs.RGBEasy.Interfaces;
using NativeAPIs.RgbManaged;
using NativeAPIs.Shared;
using NativeAPIs.Shared.Rgb;
using System;
using System.Drawing;
using NativeAPIs.Shared.Rgb.Enums;
using System.Runtime.CompilerServices;
using System.ComponentModel;

namespace NativeAPIs.RGBEasy
{
    public class RgbInput: IRgbInput, INotifyPropertyChanged
    {
        private InputSignal signal;
        private bool isVgaCapable;
        private bool isDviCapable;
        private bool isDualLinkDviCapable;
        private bool isComponentCapable;
        private bool isCompositeCapable;
        private bool isSVideoCapable;
        private bool isSdiCapable;
        private bool isDisplayPortCapable;
        private bool isEqualisationSupported;
        private bool isLinkRateSupported;
        private string name;
        private RgbInputStatus status;
        private bool isAudioSupported;
        private bool isHdmiAudioSupported;
        private bool isAnalogueAudioSupported;
        private bool isSdiAudioSupported;
        private bool isHdmiSupport;
        private bool isHdmiProtected;
        private RgbDeviceType deviceType;
        private RgbGangType gangType;
        private bool isInterlaced;

        /// <summary>
        /// Starts with ganging unsupported and disabled. RgbSystem switches IsGangingSupported on
        /// only for inputs whose API reports ganging support, and UpdateSignalInfo re-reads
        /// GangType only for those.
        /// </summary>
        public RgbInput()
        {
            this.IsGangingSupported = false;
            this.GangType = RgbGangType.Disabled;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public string Name
        {
            get
            {
                return name;
            }
            set
            {
                // There is no equality check here, so every assignment raises PropertyChanged even
                // when the name is unchanged.
                name = OnPropertyChanged(value);
            }
        }

        /// <summary>
        /// True for every signal type other than NoSignal and InvalidSignal. Signal is dereferenced
        /// without a null check, so it must have been set, as UpdateSignalInfo does, before
        /// IsActive is read.
        /// </summary>
        public bool IsActive
        {
            get
            {
                return
                    this.Signal.Type != SignalType.NoSignal &&
                    this.Signal.Type != SignalType.InvalidSignal;
            }
        }

        /// <summary>
        /// Called with the new IsActive value and InputNumber each time Signal changes. This
        /// includes changes between two active signal types, so the bool may equal the previous
        /// one.
        /// </summary>
        public Action<bool, int> IsActiveChanged { get; set; }

        public InputSignal Signal
        {
            get
            {
                return this.signal;
            }
            // The early return uses ==, while UpdateSignalInfo compares with Equals before
            // assigning; from that path a value must differ by both to raise notifications.
            internal set
            {
                if (this.signal == value)
                {
                    return;
                }

                this.signal = value;

                OnPropertyChanged(value);
                // The name is passed explicitly because CallerMemberName would otherwise supply
                // Signal; the string argument only fills the value parameter.
                OnPropertyChanged(nameof(IsActive), nameof(IsActive));

                this.IsActiveChanged?.Invoke(this.IsActive, this.InputNumber);
            }
        }

        public bool IsGanged
        {
            get
            {
                return this.GangType != RgbGangType.Disabled;
            }
        }

        public bool IsGangingSupported { get; set; }

        /// <summary>
        /// Raises PropertyChanged only when the value really changes, and also notifies IsGanged,
        /// which is true for any gang type other than Disabled. RgbSystem compares GangType before
        /// and after UpdateSignalInfo to detect a ganging change.
        /// </summary>
        public RgbGangType GangType
        {
            get
            {
                return this.gangType;
            }
            set
            {
                if (this.gangType == value)
                {
                    return;
                }

                this.gangType = value;

                OnPropertyChanged(value);
                OnPropertyChanged(nameof(IsGanged), nameof(IsGanged));
            }
        }

        public bool IsVgaCapable
        {
            get
            {
                return this.isVgaCapable;
            }
            internal set
            {
                // This and the other capability setters have no equality check, so each
                // UpdateSignalInfo call raises PropertyChanged for every one of them on each poll.
                this.isVgaCapable = OnPropertyChanged(value);
            }
        }

        public bool IsDviCapable
        {
            get
            {
                return this.isDviCapable;
            }
            internal set
            {
                this.isDviCapable = OnPropertyChanged(value);
            }
        }

        public bool IsDualLinkDviCapable
        {
            get
            {
                return this.isDualLinkDviCapable;
            }
            internal set
            {
                this.isDualLinkDviCapable = OnPropertyChanged(value);
            }
        }

        public bool IsComponentCapable
        {
            get
            {
                return this.isComponentCapable;
            }
            internal set
            {
                this.isComponentCapable = OnPropertyChanged(value);
            }
        }

        public bool IsCompositeCapable
        {
            get
            {
                return this.isCompositeCapable;
            }
            internal set
            {
                this.isCompositeCapable = OnPropertyChanged(value);
            }
        }

        public bool IsSVideoCapable
        {
            get
            {
                return this.isSVideoCapable;
            }
            internal set
            {
                this.isSVideoCapable = OnPropertyChanged(value);
            }
        }

        public bool IsSdiCapable
        {
            get
            {
                return this.isSdiCapable;
            }
            internal set
            {
                this.isSdiCapable = OnPropertyChanged(value);
            }
        }

        public bool IsDisplayPortCapable
        {
            get
            {
                return this.isDisplayPortCapable;
            }
            internal set
            {
                this.isDisplayPortCapable = OnPropertyChanged(value);
            }
        }

        public bool IsEqualisationSupported
        {
            get
            {
                return this.isEqualisationSupported;
            }
            internal set
            {
                this.isEqualisationSupported = OnPropertyChanged(value);
            }
        }

        public bool IsLinkRateSupported
        {
            get
            {
                return this.isLinkRateSupported;
            }
            internal set
            {
                this.isLinkRateSupported = OnPropertyChanged(value);
            }
        }

        public bool IsAudioSupported
        {
            get
            {
                return this.isAudioSupported;
            }
            internal set
            {
                this.isAudioSupported = OnPropertyChanged(value);
            }
        }

        public bool IsHdmiAudioSupported
        {
            get
            {
                return this.isHdmiAudioSupported;
            }
            internal set
            {
                this.isHdmiAudioSupported = OnPropertyChanged(value);
            }
        }

        public bool IsAnalogueAudioSupported
        {
            get
            {
                return this.isAnalogueAudioSupported;
            }
            internal set
            {
                this.isAnalogueAudioSupported = OnPropertyChanged(value);
            }
        }

        public bool IsSdiAudioSupported
        {
            get
            {
                return this.isSdiAudioSupported;
            }
            internal set
            {
                this.isSdiAudioSupported = OnPropertyChanged(value);
            }
        }

        /// <summary>
        /// Unlike the capability flags, this setter compares first and notifies only on a real
        /// change, as do IsHdmiProtected and DeviceType. This setter and IsHdmiProtected's are
        /// public.
        /// </summary>
        public bool IsHdmiSupported
        {
            get
            {
                return isHdmiSupport;
            }
            set
            {
                if (value != this.isHdmiSupport)
                {
                    this.isHdmiSupport = OnPropertyChanged(value);
                }
            }
        }

        public bool IsHdmiProtected
        {
            get
            {
                return this.isHdmiProtected;
            }
            set
            {
                if (value != this.isHdmiProtected)
                {
                    this.isHdmiProtected = OnPropertyChanged(value);
                }
            }
        }

        public RgbDeviceType DeviceType
        {
            get
            {
                return this.deviceType;
            }
            internal set
            {
                if (value != this.deviceType)
                {
                    this.deviceType = OnPropertyChanged(value);
                }
            }
        }

        public RgbInputStatus Status
        {
            get
            {
                return this.status;
            }
            internal set
            {
                // RgbSystem keeps an input in its list only when this status equals 0.
                this.status = OnPropertyChanged(value);
            }
        }

        /// <summary>
        /// These three are set by RgbFactory.AvailableInputs and are used by OpenCapture,
        /// GetBitmapSnapshot and UpdateSignalInfo.
        /// </summary>
        internal RgbFactory RgbCaptureFactory { get; set; }
        internal RgbManaged.RgbManaged RgbApi { get; set; }
        /// <summary>
        /// Zero-based index used for every per-input API query and as the key RgbInputSignalQuery
        /// searches by.
        /// </summary>
        public int InputNumber { get; set; }
        internal RgbBitmapSnapshotFactory BitmapSnapshotFactory { get; set; }

        public bool IsInterlaced
        {
            get
            {
                return this.isInterlaced;
            }
            // Assigns before notifying, so handlers see the new value here, unlike the setters
            // that store the result of OnPropertyChanged.
            internal set
            {
                isInterlaced = value;
                OnPropertyChanged(value);
            }
        }

        /// <summary>
        /// Delegates to RgbFactory.Create(this), which opens a new native handle on every call.
        /// RgbComponentException is logged with its ErrorCode and ArgumentNullException with its
        /// HResult; both are then rethrown with their original stack.
        /// </summary>
        public IRgbCapture OpenCapture()
        {
            try
            {
                return 
                    ValueGuard.ThrowIfNull(this.RgbCaptureFactory, 
                       nameof(RgbCaptureFactory)).Create(this);
            }
            catch (RgbComponentException exception)
            {
                SdkLogging.Log(exception.ErrorCode, nameof(OpenCapture));
                throw;
            }
            catch (ArgumentNullException exception)
            {
                SdkLogging.Log(exception.HResult, nameof(OpenCapture));
                throw;
            }
        }

        public Bitmap GetBitmapSnapshot()
        {
            // Returns null instead of a bitmap when no signal has been read yet, or the signal is
            // NoSignal or InvalidSignal, so callers must handle a null result.
            if (this.signal == null || this.signal.Type == SignalType.NoSignal || this.signal.Type == SignalType.InvalidSignal)
                {
                    return null;
                }
                try
                {
                    // An RgbComponentException from the snapshot factory is logged with its error
                    // code under GetBitmapSnapshot and rethrown; other exceptions pass through
                    // unlogged.
                    return this.BitmapSnapshotFactory.CreateBitmapSnapshot(this);
                }
                catch (RgbComponentException exception)
                {
                    SdkLogging.Log(exception.ErrorCode, nameof(GetBitmapSnapshot));
                    throw;
                }
        }

        /// <summary>
        /// Pulls the current state of this input from the API and writes it through the property
        /// setters, so subscribers hear about each refresh. Signal is replaced only when it is null
        /// or differs by Equals, which keeps IsActiveChanged from firing on every poll. An
        /// exception from any API call stops the refresh part-way, leaving the earlier properties
        /// updated and the later ones unchanged.
        /// </summary>
        public void UpdateSignalInfo()
        {
            ValueGuard.ThrowIfNull(this.RgbApi, nameof(this.RgbApi));
            {
                var currentSignal = this.RgbApi.GetInputSignalType(this.InputNumber);

                if (this.Signal == null ||
                    !this.Signal.Equals(currentSignal))
                {
                    this.Signal = currentSignal;
                }

                this.IsVgaCapable = this.RgbApi.IsVgaSupported(this.InputNumber);
                this.IsDviCapable = this.RgbApi.IsDviSupported(this.InputNumber);
                this.IsDualLinkDviCapable = this.RgbApi.IsDuallinkDviSupported(this.InputNumber);
                this.IsComponentCapable = this.RgbApi.IsComponentSupported(this.InputNumber);
                this.IsCompositeCapable = this.RgbApi.IsCompositeSupported(this.InputNumber);
                this.IsSVideoCapable = this.RgbApi.IsSVideoSupported(this.InputNumber);
                this.IsSdiCapable = this.RgbApi.IsSdiSupported(this.InputNumber);
                this.IsDisplayPortCapable = this.RgbApi.IsDisplayPortSupported(this.InputNumber);
                this.IsEqualisationSupported = this.RgbApi.IsEqualisationSupported(this.InputNumber);
                this.IsLinkRateSupported = this.RgbApi.IsLinkRateSupported(this.InputNumber);
                this.IsAudioSupported = this.RgbApi.IsAudioSupported(this.InputNumber);
                this.IsHdmiAudioSupported = this.RgbApi.IsHdmiAudioSupported(this.InputNumber);
                this.IsAnalogueAudioSupported = this.RgbApi.IsAnalogueAudioSupported(this.InputNumber);
                this.IsSdiAudioSupported = this.RgbApi.IsSdiAudioSupported(this.InputNumber);
                this.IsHdmiSupported = this.RgbApi.IsHdmiSupported(this.InputNumber);
                this.IsHdmiProtected = this.RgbApi.IsInputHdcpProtected(this.InputNumber);
                this.DeviceType = this.RgbApi.GetDeviceType(this.InputNumber);
                this.IsInterlaced = this.RgbApi.IsInterlaced(this.InputNumber);

                // GangType is re-read only for inputs marked as ganging-capable; for the others it
                // keeps its current value.
                if (this.IsGangingSupported)
                {
                    this.GangType = this.RgbApi.GetGangingType(this.InputNumber);
                }
            }
        }

        /// <summary>
        /// Raises PropertyChanged with the calling property's name and hands the value back, so a
        /// setter can assign it in one expression. Because the event fires before that assignment,
        /// a handler that reads the property during the event still sees the old value. Subclasses
        /// can override this to change how notification happens.
        /// </summary>
        protected virtual T OnPropertyChanged<T>(T value, [CallerMemberName]string propertyName = null)
        {
            this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
            return value;
        }
    }
}
