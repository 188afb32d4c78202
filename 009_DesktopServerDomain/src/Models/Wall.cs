/*
 * Represents one wall at run time. It ties a WallConfig to the external process that shows it and
 * tracks an operational state that listeners can observe. Initialise sets the config and starts at
 * Stopped. SetWallServerProcess moves to Starting and subscribes to the process events.
 * StartupComplete moves to Running, InitiateShutdownAsync moves to Stopping, and ProcessExited
 * detaches the process and returns to Stopped. Name and port changes on the config are passed on
 * as the wall's own notifications.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using DesktopServer.Domain.Annotations;
using NLog;
using Shared.Data.Enums;

namespace DesktopServer.Domain.Models
{
    public class Wall : IWall, INotifyPropertyChanged
    {
        private WallOperationalState operationalState;
        private IWallProcess wallProcess;
        private static readonly ILogger Logger = LogManager.GetCurrentClassLogger();

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Id, WallName and WallPort forward to WallConfig, so they depend on Initialise having
        /// run.
        /// </summary>
        public Guid Id => WallConfig.WallId;

        public string WallName => WallConfig.WallName;

        public ushort WallPort => WallConfig.WallPort;

        public WallConfig WallConfig { get; private set; }

        /// <summary>
        /// Has a public setter with no notification; SetWallScreens assigns it the same way.
        /// </summary>
        public IReadOnlyList<Screen> Screens { get; set; }

        public IWallProcess WallProcess
        {
            get => wallProcess;
            private set
            {
                // object.Equals works on references unless the process type overrides Equals.
                // Assigning the same process raises no event.
                if (Equals(value, wallProcess))
                {
                    return;
                }
                wallProcess = value;
                OnPropertyChanged(nameof(WallProcess));
            }
        }

        /// <summary>
        /// Reads 0 while no process is attached. Because this is computed, its change notification
        /// is raised by hand when startup begins and when the process exits.
        /// </summary>
        public int WallProcessId => WallProcess?.ProcessId ?? 0;

        public WallOperationalState OperationalState
        {
            get => operationalState;
            set
            {
                // Notifies only when the state actually changes, so repeated assignments of
                // Stopped raise a single event.
                if (operationalState != value)
                {
                    operationalState = value;
                    OnPropertyChanged(nameof(OperationalState));
                }
            }
        }

        public string SignalRConnectionId { get; private set; }

        /// <summary>
        /// Each call adds a handler to the given config's PropertyChanged. It also resets the state
        /// to Stopped, raising an event if the state was different.
        /// </summary>
        public void Initialise(WallConfig wallConfig)
        {
            WallConfig = wallConfig;
            OperationalState = WallOperationalState.Stopped;

            wallConfig.PropertyChanged += WallConfig_PropertyChanged;
        }

        /// <summary>
        /// Only WallName and WallPort are passed on, because they are the wall's own config-backed
        /// properties. Other config changes are ignored here.
        /// </summary>
        private void WallConfig_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName.Equals(nameof(WallConfig.WallName)))
            {
                OnPropertyChanged(nameof(WallName));
            }

            if (e.PropertyName.Equals(nameof(WallConfig.WallPort)))
            {
                OnPropertyChanged(nameof(WallPort));
            }
        }

        public void SetWallServerProcess(IWallProcess wallProcess)
        {
            // The state is set before the process is stored, so listeners see Starting before the
            // WallProcess change.
            OperationalState = WallOperationalState.Starting;

            WallProcess = wallProcess;
            // The handlers are attached to the process just stored; they drive the later moves to
            // Running and Stopped.
            WallProcess.ProcessExited += WallServerProcessOnExited;
            WallProcess.StartupComplete += WallServerProcessOnStartupComplete;
            WallProcess.StartupInitiated += WallProcessOnStartupInitiated;
        }

        public void SetWallScreens(IReadOnlyList<Screen> screens)
        {
            Screens = screens;
        }

        /// <summary>
        /// Raises only a WallProcessId notification, so listeners re-read the process id once
        /// startup has begun.
        /// </summary>
        private void WallProcessOnStartupInitiated(object sender, EventArgs e)
        {
            OnPropertyChanged(nameof(WallProcessId));
        }

        /// <summary>
        /// Sets Stopping, then awaits the process through the backing field. Stopped is set only
        /// later, by the exit handler.
        /// </summary>
        public async Task InitiateShutdownAsync()
        {
            OperationalState = WallOperationalState.Stopping;
            await wallProcess.InitiateShutdownAsync();
        }

        /// <summary>
        /// Plain assignment with no notification. ClearSignalRConnectionId sets the value back to
        /// null.
        /// </summary>
        public void SetSignalRConnectionId(string connectionId)
        {
            SignalRConnectionId = connectionId;
        }

        public void ClearSignalRConnectionId()
        {
            SignalRConnectionId = null;
        }

        /// <summary>
        /// The only place that moves the state to Running.
        /// </summary>
        private void WallServerProcessOnStartupComplete(object sender, EventArgs e)
        {
            Logger.Debug($"Wall process startup complete, setting Wall State to Running - Name: {WallConfig.WallName} ID: {Id}");
            OperationalState = WallOperationalState.Running;
        }

        /// <summary>
        /// Clears the process first, so the following WallProcessId notification reports 0. Then it
        /// logs and sets Stopped.
        /// </summary>
        private void WallServerProcessOnExited(object sender, EventArgs e)
        {
            WallProcess = null;
            OnPropertyChanged(nameof(WallProcessId));
            Logger.Debug($"Wall process exit detected, setting Wall State to Stopped - Name: {WallConfig.WallName} ID: {Id}");
            OperationalState = WallOperationalState.Stopped;
        }

        /// <summary>
        /// The null-conditional Invoke lets this run with no subscribers. Explicit names are passed
        /// for properties other than the caller.
        /// </summary>
        [NotifyPropertyChangedInvocator]
        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
