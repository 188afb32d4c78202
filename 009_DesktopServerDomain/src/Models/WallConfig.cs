/*
 * A wall's editable, observable configuration: identity, name, ports, flags, display group,
 * bounds, storage and nested display, layout and frame settings. Most setters raise
 * PropertyChanged only when the value really changes. Setters whose value feeds a computed
 * property also raise that property's notification: WallName for the two registry key names, and
 * IsPartition and DisplayGroup for WallConfigType. Wall listens for WallName and WallPort changes
 * and passes them on. The constructor creates every nested object, so none starts out null.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Media;
using DesktopServer.Domain.Annotations;
using DesktopServer.Domain.Validation.ValidationCodes;
using Shared.Data.Enums;
using SystemInterface.IO;

namespace DesktopServer.Domain.Models
{
    public class WallConfig : INotifyPropertyChanged, IWallConfig
    {
        /// <summary>
        /// Backing fields for the properties that notify; the remaining properties are plain
        /// auto-properties with no notification.
        /// </summary>
        private DateTime lastUpdated;
        private WallConfigState state;
        private bool autoStart;
        private bool deleted;
        private ushort cliPort;
        private ushort wallPort;
        private string wallName;
        private ushort collaborationPort;
        private bool isPartition;
        private DisplayGroup displayGroup;
        private bool showInWebUi;

        public WallConfig()
        {
            // DisplayControlSettings and ValidationFailures are get-only, so the instances made
            // here last as long as this config; only their contents can change.
            DisplayControlSettings = new DisplayControlSettings();
            LayoutSettings = new LayoutSettings();
            ScreenRectangles = new List<Rectangle>();
            ValidationFailures = new List<ValidationCodeFlyWeight>();
            // Default frame: thickness 15, mid-grey RGB 128,128,128, and frames turned off.
            FrameModel = new WallFrameModel
            {
                Thickness = 15,
                WallFrameColour = System.Windows.Media.Color.FromRgb(128, 128, 128),
                FramesEnabled = false
            };
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Id is a string kept apart from WallId. WallId is the Guid that Wall.Id and
        /// RegistryKeyName read, and changing it raises no notification.
        /// </summary>
        public string Id { get; set; }

        public Guid WallId { get; set; }

        public string WallName
        {
            get => wallName;
            set
            {
                // String == compares values, so assigning an equal name does nothing. A real
                // change also notifies both registry key names because they derive from WallName.
                if (value == wallName)
                {
                    return;
                }
                wallName = value;
                OnPropertyChanged(nameof(WallName));
                OnPropertyChanged(nameof(RegistryKeyName));
                OnPropertyChanged(nameof(LegacyRegistryKeyName));
            }
        }

        public ushort WallPort
        {
            get => wallPort;
            set
            {
                if (value == wallPort)
                {
                    return;
                }
                // Wall relays this notification as its own WallPort change.
                wallPort = value;
                OnPropertyChanged(nameof(WallPort));
            }
        }

        public ushort CLIPort
        {
            get => cliPort;
            set
            {
                if (value == cliPort)
                {
                    return;
                }
                // CLIPort and CollaborationPort follow the same notify-on-change pattern as
                // WallPort.
                cliPort = value;
                OnPropertyChanged(nameof(CLIPort));
            }
        }

        public ushort CollaborationPort
        {
            get => collaborationPort;
            set
            {
                if (value == collaborationPort)
                {
                    return;
                }
                collaborationPort = value;
                OnPropertyChanged(nameof(CollaborationPort));
            }
        }

        public bool AutoStart
        {
            get => autoStart;
            set
            {
                if (value == autoStart)
                {
                    return;
                }
                // AutoStart and ShowInWebUi each notify only on a real change.
                autoStart = value;
                OnPropertyChanged(nameof(AutoStart));
            }
        }

        public bool ShowInWebUi
        {
            get => showInWebUi;
            set
            {
                if (showInWebUi == value)
                {
                    return;
                }
                showInWebUi = value;
                OnPropertyChanged(nameof(ShowInWebUi));
            }
        }

        public bool IsPartition
        {
            get => isPartition;
            set
            {
                if (value == isPartition)
                {
                    return;
                }
                isPartition = value;
                // IsPartition is one of the two inputs to WallConfigType, so its dependent
                // property is notified too.
                OnPropertyChanged(nameof(IsPartition));
                OnPropertyChanged(nameof(WallConfigType));
            }
        }

        public DisplayControlSettings DisplayControlSettings { get; }

        public WallFrameModel FrameModel { get; set; }

        public DisplayGroup DisplayGroup
        {
            get => displayGroup;
            set
            {
                // DisplayGroup does not override Equals, so this is a reference check: a different
                // instance with identical contents still counts as a change and notifies.
                if (Equals(value, displayGroup))
                {
                    return;
                }
                displayGroup = value;
                OnPropertyChanged(nameof(DisplayGroup));
                // A group's presence is the other input to WallConfigType.
                OnPropertyChanged(nameof(WallConfigType));
            }
        }

        /// <summary>
        /// The bounds rectangles and ScreenRectangles are plain properties with no notification.
        /// </summary>
        public Rectangle DisplayGroupRelativeBounds { get; set; }
        public Rectangle DesktopRelativeBounds { get; set; }

        public List<Rectangle> ScreenRectangles { get; set; }

        public IDirectoryInfo WallStorageDirectory { get; set; }

        /// <summary>
        /// LayoutSettings and FrameModel are settable, unlike DisplayControlSettings, so a caller
        /// can replace them entirely.
        /// </summary>
        public LayoutSettings LayoutSettings { get; set; }

        public string WallIconName { get; set; }

        public string WallColourName { get; set; }

        public bool Deleted
        {
            get => deleted;
            set
            {
                if (value == deleted)
                {
                    return;
                }
                deleted = value;
                OnPropertyChanged(nameof(Deleted));
            }
        }

        public DateTime LastUpdated
        {
            get => lastUpdated;
            set
            {
                // DateTime equality compares ticks, so setting the same instant again raises no
                // event.
                if (lastUpdated == value)
                {
                    return;
                }
                lastUpdated = value;
                OnPropertyChanged(nameof(LastUpdated));
            }
        }

        public WallConfigState State
        {
            get => state;
            set
            {
                // State notifies only when the value changes.
                if (value == state)
                {
                    return;
                }
                state = value;
                OnPropertyChanged(nameof(State));
            }
        }

        /// <summary>
        /// Get-only list created by the constructor; callers add or remove failures in place.
        /// </summary>
        public List<ValidationCodeFlyWeight> ValidationFailures { get; }

        /// <summary>
        /// A plain flag; nothing in this class sets it or raises a notification for it.
        /// </summary>
        public bool IsDirty { get; set; }

        public WallConfigType WallConfigType
        {
            get
            {
                // The four checks cover every combination of group presence and IsPartition. No
                // group and no partition gives Design, no group with partition gives Collaboation,
                // a group without partition gives Wall, and a group with partition gives
                // VideoWall.
                if (DisplayGroup == null && !IsPartition)
                {
                    return WallConfigType.Design;
                }
                if (DisplayGroup == null && IsPartition)
                {
                    return WallConfigType.Collaboation;
                }
                if (DisplayGroup != null && !IsPartition)
                {
                    return WallConfigType.Wall;
                }
                if (DisplayGroup != null && IsPartition)
                {
                    return WallConfigType.VideoWall;
                }
                throw new InvalidOperationException("Unable to determine WallConfigType");
            }
        }

        /// <summary>
        /// WallId is written in the default hyphenated Guid format, so the name "Main" gives
        /// "Main_" followed by that Guid. A null name leaves just the underscore and the Guid.
        /// </summary>
        public string RegistryKeyName => $"{WallName}_{WallId}";

        /// <summary>
        /// Returns the bare name, or an empty string when the name is null.
        /// </summary>
        public string LegacyRegistryKeyName => WallName ?? "";

        [NotifyPropertyChangedInvocator]
        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
