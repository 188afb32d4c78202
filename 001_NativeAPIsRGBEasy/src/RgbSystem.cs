/*
 * Owns the managed RGB capture and legacy audio APIs and keeps the list of usable inputs current.
 * Initialise loads both libraries, walks the inputs from RgbFactory, skips the child inputs of a
 * gang when asked to, keeps those whose status is 0, and only then starts a one-shot timer. Each
 * timer tick copies the list under inputsLock, refreshes every input through UpdateSignalInfo and
 * re-arms the timer when it finishes. RecalculateInputList pauses that timer while it rebuilds the
 * list under the same lock. A change of gang type seen by a tick is reported through
 * GangingModeChanged.
 */
using NativeAPIs.RGBEasy.Interfaces;
using NativeAPIs.RgbManaged;
using NativeAPIs.RgbManaged.Audio.Legacy;
using NativeAPIs.Shared;
using NativeAPIs.Shared.Rgb.Enums;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading;
using Core.Utility;
using Diagnostics.Logging;
using NativeAPIs.RgbManaged.Audio.Legacy.Interfaces;
using NativeAPIs.RgbManaged.Audio.Native;
using NativeAPIs.RgbManaged.Audio.Native.Interfaces;
using NativeAPIs.RgbManaged.Capture.Native;
using NativeAPIs.RgbManaged.Capture.Native.Interfaces;
using NativeAPIs.Shared.Rgb.Interfaces;
using Timer = System.Threading.Timer;

namespace NativeAPIs.RGBEasy
{
    public class RgbSystem : IRgbSystem, IDisposable
    {
        /// <summary>
        /// Delay in milliseconds before each tick. The timer is always created and re-armed with a
        /// period of Timeout.Infinite, so it fires once per arming.
        /// </summary>
        private const int SignalInfoTimerDuration = 1000;
        /// <summary>
        /// Error codes that a tick treats as skippable for a single input: that input is passed
        /// over for the tick instead of ending the whole refresh.
        /// </summary>
        private const int MessageErrorCode = 65536;
        private const int CardNotReadyErrorCode = 65669;
        /// <summary>
        /// Cached copies of the values last accepted by the API; the getters return these and never
        /// query the API.
        /// </summary>
        private string noSignalText;
        private string invalidSignalText;
        private Color noSignalBackground;
        private Color invalidSignalBackground;
        private Timer signalTimer;
        private bool isFixedOrderInputsEnabled;
        private bool initialised;
        /// <summary>
        /// Stored by Initialise so that RecalculateInputList applies the same gang-skipping choice.
        /// </summary>
        private bool ignoreGangingChildSources;
        /// <summary>
        /// Guards Inputs between RecalculateInputList, which clears and refills it, and the timer
        /// callback, which copies it.
        /// </summary>
        private readonly object inputsLock = new object();

        /// <summary>
        /// Creates the API wrappers with fresh library handles but does not load them; Initialise
        /// must run before any inputs are listed. The capture factory and the snapshot factory
        /// share the same RgbApi instance.
        /// </summary>
        public RgbSystem()
        {
            this.RgbApi = new RgbManaged.RgbManaged(new RgbCaptureWrapper(), new RgbAudioWrapper());
            this.RgbApi.LibraryHandle = new SdkSafeHandle();

            this.LegacyAudioApi = new RgbLegacyAudioManaged(new LegacyAudioWrapper());
            this.LegacyAudioApi.LibraryHandle = new SdkSafeHandle();

            this.Inputs = new List<IRgbInput>();
            this.RgbCaptureFactory = new RgbFactory(this.RgbApi, LegacyAudioApi, new RgbBitmapSnapshotFactory(this.RgbApi));
        }

        /// <summary>
        /// Holds only inputs that passed the status check; it is filled by Initialise and rebuilt
        /// by RecalculateInputList.
        /// </summary>
        public List<IRgbInput> Inputs { get; }

        public string NoSignalText
        {
            get
            {
                return this.noSignalText;
            }
            // The API is updated first and the cached value only after that succeeds, so if the
            // call throws, the getter keeps returning the previous value. The other three display
            // settings below follow the same pattern, and their catch blocks rethrow unchanged.
            set
            {
                try
                {
                    ValueGuard.ThrowIfNull(RgbApi, nameof(RgbApi)).SetNoSignalText(value);
                    this.noSignalText = value;
                }
                catch (RgbComponentException)
                {
                    throw;
                }
                catch (ArgumentNullException)
                {
                    throw;
                }
            }
        }

        public string InvalidSignalText
        {
            get
            {
                return this.invalidSignalText;
            }
            set
            {
                try
                {
                    ValueGuard.ThrowIfNull(RgbApi, nameof(RgbApi)).SetInvalidSignalText(value);
                    this.invalidSignalText = value;
                }
                catch (RgbComponentException)
                {
                    throw;
                }
                catch (ArgumentNullException)
                {
                    throw;
                }
            }
        }

        public Color NoSignalBackgroundColor
        {
            get
            {
                return this.noSignalBackground;
            }
            set
            {
                try
                {
                    ValueGuard.ThrowIfNull(RgbApi, nameof(RgbApi)).SetNoSignalBackground(value);
                    this.noSignalBackground = value;
                }
                catch (RgbComponentException)
                {
                    throw;
                }
                catch (ArgumentNullException)
                {
                    throw;
                }
            }
        }

        public Color InvalidSignalBackgroundColor
        {
            get
            {
                return this.invalidSignalBackground;
            }
            set
            {
                try
                {
                    ValueGuard.ThrowIfNull(RgbApi, nameof(RgbApi)).SetInvalidSignalBackground(value);
                    this.invalidSignalBackground = value;
                }
                catch (RgbComponentException)
                {
                    throw;
                }
                catch (ArgumentNullException)
                {
                    throw;
                }
            }
        }

        public bool IsFixedOrderInputsEnabled
        {
            get
            {
                return this.isFixedOrderInputsEnabled;
            }
            // Sets the API's input snapshot option. Initialise seeds the cached value from
            // IsInputSnapshotEnabled rather than through this setter, so assigning it is only
            // needed to change the API's setting.
            set
            {
                try
                {
                    ValueGuard.ThrowIfNull(RgbApi, nameof(RgbApi)).EnableInputSnapshot(value);
                    this.isFixedOrderInputsEnabled = value;
                }
                catch (RgbComponentException)
                {
                    throw;
                }
                catch (ArgumentNullException)
                {
                    throw;
                }
            }
        }

        internal RgbManaged.RgbManaged RgbApi { get; }
        internal RgbLegacyAudioManaged LegacyAudioApi { get; }
        internal RgbFactory RgbCaptureFactory { get; set; }
        /// <summary>
        /// Write-only to callers; it is invoked from the timer callback when a polled input's
        /// GangType changes.
        /// </summary>
        public Action GangingModeChanged { private get; set; }

        public bool IsYuvSupported()
        {
            try
            {
                return ValueGuard.ThrowIfNull(RgbApi, nameof(RgbApi)).IsYuvSupported();
            }
            catch (RgbComponentException)
            {
                throw;
            }
            catch (ArgumentNullException)
            {
                throw;
            }
        }

        /// <summary>
        /// Throws if the system is already initialised. An RgbComponentException or
        /// ArgumentNullException during loading or enumeration makes it return false, with
        /// initialised still false and no timer started; inputs added before the failure remain in
        /// Inputs. No lock is taken because the timer that reads Inputs is created only after the
        /// list is filled.
        /// </summary>
        public bool Initialise(bool ignoreGangingChildSources)
        {
            if (this.initialised)
            {
                throw new InvalidOperationException("RgbSystem::Initialise - RgbSystem already initialised");
            }

            this.ignoreGangingChildSources = ignoreGangingChildSources;

            try
            {
                ValueGuard.ThrowIfNull(RgbApi, nameof(RgbApi)).Load();

                ValueGuard.ThrowIfNull(LegacyAudioApi, nameof(LegacyAudioApi)).Load();

                this.isFixedOrderInputsEnabled = RgbApi.IsInputSnapshotEnabled();

                // Number of following input numbers still to skip. For example, with
                // ignoreGangingChildSources true, if input 0 reports
                // Gang4VerticallyThenHorizontally the count becomes 2. Inputs 1 and 2 are then
                // passed over without any API query, and input 3 is checked normally.
                var ignoreNextSources = 0;
                foreach (RgbInput input in this.RgbCaptureFactory.AvailableInputs())
                {
                    if (ignoreNextSources > 0)
                    {
                        // We should only have to ignore next sources as we should only ever check the first source of a gang number
                        // This effectively ignores sources that are child ganged sources from a parent gang (i.e. gang4 parent source ganged to gang2)
                        ignoreNextSources--;
                        continue;
                    }

                    if (RgbApi.IsGangingSupported(input.InputNumber))
                    {
                        input.GangType = RgbApi.GetGangingType(input.InputNumber);
                        input.IsGangingSupported = true;
                        // The skip count is set even when this input's status later turns out
                        // non-zero and the input is not added.
                        ignoreNextSources = ignoreGangingChildSources ? CalculateNumberOfSourcesToSkip(input) : 0;
                    }

                    input.Status = RgbApi.GetInputStatus(input.InputNumber);
                    // Only inputs whose status equals 0 have their signal read and join the list.
                    if (input.Status == 0)
                    {
                        input.UpdateSignalInfo();
                        this.Inputs.Add(input);
                    }
                }
            }
            catch (RgbComponentException)
            {
                return false;
            }
            catch (ArgumentNullException)
            {
                return false;
            }

            // One-shot timer: the first tick comes after SignalInfoTimerDuration with no period,
            // and each tick re-arms it.
            this.signalTimer = new Timer(this.UpdateSignalInfoCallback, null, SignalInfoTimerDuration, Timeout.Infinite);
            this.initialised = true;
            return true;
        }

        /// <summary>
        /// Returns false without doing anything before Initialise has succeeded. The timer is
        /// stopped first so that no new tick starts during the rebuild. Inputs are re-enumerated
        /// from the factory, so the list holds new RgbInput objects, and anything still holding an
        /// old one keeps an object the timer no longer refreshes.
        /// </summary>
        public bool RecalculateInputList()
        {
            if (!this.initialised)
            {
                return false;
            }

            this.signalTimer.Change(Timeout.Infinite, Timeout.Infinite);

            // The lock covers the try statement and its catch blocks. A tick that fires while the
            // lock is held waits at its own lock on the copy step.
            lock (this.inputsLock)
            try
            {
                NativeDiagnostics.Log($"RecalculateInputList, current number of inputs - {Inputs.Count}");

                var ignoreNextSources = 0;

                // The list is cleared inside the lock, so the timer callback never copies a
                // half-built list.
                this.Inputs.Clear();

                foreach (RgbInput input in this.RgbCaptureFactory.AvailableInputs())
                {
                    if (ignoreNextSources > 0)
                    {
                        // We should only have to ignore next sources as we should only ever check the first source of a gang number
                        // This effectively ignores sources that are child ganged sources from a parent gang (i.e. gang4 parent source ganged to gang2)
                        ignoreNextSources--;
                        continue;
                    }

                    if (RgbApi.IsGangingSupported(input.InputNumber))
                    {
                        input.GangType = RgbApi.GetGangingType(input.InputNumber);
                        input.IsGangingSupported = true;
                        ignoreNextSources = this.ignoreGangingChildSources ? CalculateNumberOfSourcesToSkip(input) : 0;
                    }

                    input.Status = RgbApi.GetInputStatus(input.InputNumber);
                    if (input.Status == 0)
                    {
                        input.UpdateSignalInfo();
                        this.Inputs.Add(input);
                    }
                }
            }
            catch (RgbComponentException)
            {
                this.signalTimer.Change(SignalInfoTimerDuration, Timeout.Infinite);
                return false;
            }
            catch (ArgumentNullException)
            {
                return false;
            }

            this.signalTimer.Change(SignalInfoTimerDuration, Timeout.Infinite);
            NativeDiagnostics.Log($"RecalculateInputList, found number of inputs - {this.Inputs.Count}");
            return true;
        }

        /// <summary>
        /// Maps a gang type to how many following input numbers belong to that gang: 1 for the
        /// Gang2 types, 2 for the Gang4 types, 3 for the Gang16 types, and 0 for any other value,
        /// including Disabled.
        /// </summary>
        private static int CalculateNumberOfSourcesToSkip(RgbInput input)
        {
            int ignoreNextSources = 0;
            switch (input.GangType)
            {
                case RgbGangType.Gang2Vertically:
                case RgbGangType.Gang2Horizontally:
                    ignoreNextSources = 1;
                    break;

                case RgbGangType.Gang4VerticallyThenHorizontally:
                case RgbGangType.Gang4HorizontallyThenVertically:
                    ignoreNextSources = 2;
                    break;

                case RgbGangType.Gang16VerticallyThenHorizontally:
                case RgbGangType.Gang16HorizontallyThenVertically:
                case RgbGangType.Gang16Horizontally:
                    ignoreNextSources = 3;
                    break;
            }
            return ignoreNextSources;
        }

        public void Dispose()
        {
            this.Dispose(true);
        }

        /// <summary>
        /// Only the signal timer is disposed here.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                this.signalTimer?.Dispose();
            }
        }

        /// <summary>
        /// Runs on a thread-pool thread each time the one-shot timer fires. It works on a copy of
        /// Inputs taken under inputsLock, so RecalculateInputList can rebuild the real list
        /// meanwhile. Every path that ends normally or with an RgbComponentException re-arms the
        /// timer.
        /// </summary>
        private void UpdateSignalInfoCallback(object stateInfo)
        {
            try
            {
                List<IRgbInput> snapshot;
                lock (this.inputsLock)
                {
                    snapshot = this.Inputs.ToList();
                }

                foreach (RgbInput input in snapshot.Select((input) => input))
                {
                    try
                    {
                        // GangType is captured before the refresh so that a change made by
                        // UpdateSignalInfo can be detected.
                        var oldGangType = input.GangType;
                        input?.UpdateSignalInfo();

                        if (oldGangType != input.GangType)
                        {
                            NativeDiagnostics.Log(
                                $"Ganging Updated, old {oldGangType} -> new {input.GangType}");
                            this.signalTimer.Change(SignalInfoTimerDuration, Timeout.Infinite);
                            // On the first gang change the tick stops here, so later inputs in the
                            // copy are not refreshed until the next tick; the timer is re-armed
                            // before the handler runs.
                            GangingModeChanged?.Invoke();
                            return;
                        }
                    }
                    catch (RgbComponentException componentException)
                    {
                        // These two codes skip just this input for this tick. Any other component
                        // error leaves the loop and is logged by the outer catch, which ends the
                        // tick with the timer re-armed.
                        if (componentException.ErrorCode == MessageErrorCode ||
                            componentException.ErrorCode == CardNotReadyErrorCode)
                            continue;

                        throw;
                    }
                }

                this.signalTimer.Change(SignalInfoTimerDuration, Timeout.Infinite);
            }
            catch (RgbComponentException componentException)
            {
                NativeDiagnostics.Log($"UpdateSignalInfo failed, error code {componentException.ErrorCode}");
                this.signalTimer.Change(SignalInfoTimerDuration, Timeout.Infinite);
            }
            catch (ArgumentNullException)
            {
                throw;
            }
        }
    }
}
