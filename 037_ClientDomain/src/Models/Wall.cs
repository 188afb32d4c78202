using Client.Domain.Annotations;
using Client.Domain.Enums;
using Shared.Data.Enums;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;

namespace Client.Domain.Models
{
    /// <summary>
    /// Wall configuration, it represents a Wall, can contain multiple DisplayGroup's.
    /// </summary>
    public class Wall : ISnapTarget, INotifyPropertyChanged
    {
        #region Fields

        private bool autoStart;

        private ushort cliPort;

        private DisplayControlSettings displayControlSettings;

        private LayoutSettings layoutSettings;

        private ushort collaborationPort;

        private DisplayGroup displayGroup;

        private Rectangle desktopRelativeBounds;

        private Shared.Data.Enums.WallConfigState configState;

        private string wallName;

        private ushort wallPort;

        private List<WallValidationFailure> validationFailures;

        private WallConfigType wallConfigType;

        private WallOperationalState operationalState;

        private string wallIconName;

        private string wallColorName;

        private bool showInWebUi;

        #endregion Fields

        #region Constructor(s)

        /// <summary>
        /// Initializes a new instance of the <see cref="Wall" /> class.
        /// </summary>
        public Wall()
        {
            WallScreens = new ObservableCollection<DisplayControlScreenInfo>();
            DisplayControlSettings = new DisplayControlSettings();
            LayoutSettings = new LayoutSettings();
        }

        #endregion

        #region Property

        /// <summary>
        /// Gets or sets the wall id.
        /// </summary>
        public System.Guid WallId { get; set; }

        /// <summary>
        /// Gets or sets the name of the wall.
        /// </summary>
        public string WallName
        {
            get => wallName;
            set
            {
                if (value == wallName)
                {
                    return;
                }
                wallName = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Gets or sets the wall port.
        /// </summary>
        public ushort WallPort
        {
            get => wallPort;
            set
            {
                if (value == wallPort)
                {
                    return;
                }
                wallPort = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Gets or sets the management port.
        /// </summary>
        public ushort CLIPort
        {
            get => cliPort;
            set
            {
                if (value == cliPort)
                {
                    return;
                }
                cliPort = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Gets or sets the collaboration port.
        /// </summary>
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
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance should be auto started.
        /// </summary>
        public bool AutoStart
        {
            get => autoStart;
            set
            {
                if (value == autoStart)
                {
                    return;
                }
                autoStart = value;
                OnPropertyChanged();
            }
        }

        public bool ShowInWebUi
        {
            get => showInWebUi;
            set
            {
                if (ShowInWebUi == value)
                {
                    return;
                }
                showInWebUi = value;
                OnPropertyChanged();
                
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is partition wall or not.
        /// </summary>
        public bool IsPartition { get; set; }

        /// <summary>
        /// Gets or sets the display group.
        /// </summary>
        public DisplayGroup DisplayGroup
        {
            get => displayGroup;
            set
            {
                if (Equals(value, displayGroup))
                {
                    return;
                }
                displayGroup = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Gets or sets the desktop relative bounds.
        /// </summary>
        public Rectangle DesktopRelativeBounds
        {
            get => desktopRelativeBounds;
            set
            {
                if (value.Equals(desktopRelativeBounds))
                {
                    return;
                }
                desktopRelativeBounds = value;
                OnPropertyChanged();
                OnPropertyChanged(nameof(SnapDimensions));
            }
        }

        /// <summary>
        /// Gets or sets a list of the wall screen rectangles.
        /// </summary>
        public List<Rectangle> ScreenRectangles { get; set; }

        /// <summary>
        /// Gets or sets the wall storage directory.
        /// </summary>
        public string WallStorageDirectory { get; set; }

        /// <summary>
        /// The the wall config last updated.
        /// </summary>
        public System.DateTime ConfigLastUpdated { get; set; }

        /// <summary>
        /// Gets or sets the state of the config.
        /// </summary>
        public WallConfigState ConfigState
        {
            get => configState;
            set
            {
                if (value == configState)
                {
                    return;
                }
                configState = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Detail for eath validation failed
        /// </summary>
        public List<WallValidationFailure> ValidationFailures
        {
            get => validationFailures;
            set
            {
                if (Equals(value, validationFailures))
                {
                    return;
                }
                validationFailures = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Wall Configuration type
        /// </summary>
        public WallConfigType WallConfigType
        {
            get => wallConfigType;
            set
            {
                if (value == wallConfigType)
                {
                    return;
                }
                wallConfigType = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Wall Operational State
        /// </summary>
        public WallOperationalState OperationalState
        {
            get => operationalState;
            set
            {
                if (value == operationalState)
                {
                    return;
                }
                operationalState = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Is this wall a blueprint for aggregation walls to join from on the server?
        /// </summary>
        public bool IsBlueprintWall { get; set; }

        /// <summary>
        /// UI display icon name
        /// </summary>
        public string WallIconName
        {
            get => wallIconName;
            set
            {
                if (value == wallIconName)
                {
                    return;
                }
                wallIconName = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// UI Display Icon colour
        /// </summary>
        public string WallColorName
        {
            get => wallColorName;
            set
            {
                if (value == wallColorName)
                {
                    return;
                }
                wallColorName = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Gets the type of SnapGravity provided by this <see cref="ISnapTarget" />.
        /// </summary>
        public SnapGravityType SnapGravityType => SnapGravityType.Wall;

        /// <summary>
        /// Gets the screen dimensions.
        /// </summary>
        public Rectangle SnapDimensions => DesktopRelativeBounds;

        /// <summary>
        /// Gets or sets the display Control Settings
        /// </summary>
        public DisplayControlSettings DisplayControlSettings
        {
            get => displayControlSettings;
            set
            {
                displayControlSettings = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Gets or sets the Wall Layout Settings.
        /// </summary>
        public LayoutSettings LayoutSettings
        {
            get => layoutSettings;
            set
            {
                layoutSettings = value;
                OnPropertyChanged();
            }
        }
        /// <summary>
        /// Gets or sets the collection of <see cref="DisplayControlScreenInfo" />
        /// </summary>
        public ObservableCollection<DisplayControlScreenInfo> WallScreens { get; set; }

        #endregion Property

        #region ModifyOrAdd

        /// <summary>
        /// Adjusts for desktop offset.
        /// </summary>
        /// <param name="desktopOffset">The desktop offset.</param>
        public void AdjustForDesktopOffset(Point desktopOffset)
        {
            DesktopRelativeBounds = new Rectangle(
                DesktopRelativeBounds.X - desktopOffset.X,
                DesktopRelativeBounds.Y - desktopOffset.Y,
                DesktopRelativeBounds.Width,
                DesktopRelativeBounds.Height);
        }

        #endregion ModifyOrAdd

        /// <summary>Determines whether the specified object is equal to the current object.</summary>
        /// <param name="other">The object to compare with the current object.</param>
        /// <returns>true if the specified object  is equal to the current object; otherwise, false.</returns>
        public override bool Equals(object other)
        {
            if (ReferenceEquals(this, other))
            {
                return true;
            }
            return other is Wall wall && wall.WallId == WallId;
        }

        /// <summary>
        /// Determines whether the specified <see cref="Wall"/>, is equal to this instance.
        /// </summary>
        /// <param name="other">The <see cref="Wall"/> to compare with the current <see cref="Wall"/>.</param>
        /// <returns>
        /// True if the specified <see cref="Wall"/> is equal to this instance; otherwise, False.
        /// </returns>
        protected bool Equals(Wall other)
        {
            return WallId.Equals(other.WallId);
        }

        /// <summary>Serves as the default hash function.</summary>
        /// <returns>A hash code for the current object.</returns>
        public override int GetHashCode()
        {
            return WallId.GetHashCode();
        }

        /// <summary>
        /// Updates from wall.
        /// </summary>
        /// <param name="wall">The wall.</param>
        public void UpdateFromWall(Wall wall)
        {
            // Do not update Wall.Id as it would invalidate all existing snap anchors.
            ShowInWebUi = wall.ShowInWebUi;
            AutoStart = wall.AutoStart;
            CLIPort = wall.CLIPort;
            CollaborationPort = wall.CollaborationPort;
            ConfigLastUpdated = wall.ConfigLastUpdated;
            ConfigState = wall.ConfigState;
            DesktopRelativeBounds = wall.DesktopRelativeBounds;
            DisplayGroup = wall.DisplayGroup;
            IsPartition = wall.IsPartition;
            OperationalState = wall.OperationalState;
            ScreenRectangles = wall.ScreenRectangles;
            ValidationFailures = wall.ValidationFailures;
            WallColorName = wall.WallColorName;
            WallConfigType = wall.WallConfigType;
            WallIconName = wall.WallIconName;
            WallName = wall.WallName;
            WallPort = wall.WallPort;
            WallStorageDirectory = wall.WallStorageDirectory;
            DisplayControlSettings = wall.DisplayControlSettings;
            LayoutSettings = wall.LayoutSettings;
            WallScreens = wall.WallScreens;
            OnPropertyChanged(nameof(WallScreens));
        }

        public event PropertyChangedEventHandler PropertyChanged;

        [NotifyPropertyChangedInvocator]
        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
