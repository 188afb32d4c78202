/*
 * Holds an editable copy of one wall's settings for a design-mode editor and tracks whether any of
 * them have changed. Initialise must run first: it stores the wall and the server topology, and
 * the geometry methods, the request builder and the comparison all read them. Initialise loads
 * values straight into the backing fields, and from then on every real change made through a
 * property sets IsDirty and raises PropertyChanged. ResizeMove and SetDisplayGroup change position
 * and size against the topology, and GetUpdateWallDto turns the current state into an update
 * request. Once that request has been handled, the caller can reset the flag with ClearIsDirty.
 */
namespace Client.WallManagement.Models
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Linq;
    using System.Runtime.CompilerServices;
    using Client.Domain.Models;
    using Client.ServiceReference.WebAPI.DesktopServer;
    using Client.WallManagement.Annotations;
    using Client.WallManagement.Enums;
    using Client.WallManagement.Exceptions;
    using Client.WallManagement.Services;
    using global::Core.Language.Interface.Language;
    using Shared.Data.Enums;
    using DisplayControlState = Shared.Data.Enums.DisplayControlState;
    using Shared.WallIcons.Models;

    /// <summary>
    /// Each settable property ignores an assignment equal to its current value. A real change sets
    /// IsDirty before raising its own notification, so listeners see IsDirty change first.
    /// </summary>
    public sealed class DesignModeWall : IDesignModeWall, INotifyPropertyChanged
    {
        private readonly IWallResourcesService wallResourcesService;
        private readonly ITranslate translate;
        /// <summary>
        /// Null until Initialise runs; ResizeMove, GetUpdateWallDto and the two private lookups
        /// dereference it.
        /// </summary>
        private ServerTopology serverTopology;
        /// <summary>
        /// Position and size are relative to the desktop; GetUpdateWallDto adds the topology's
        /// desktop offset when building the request.
        /// </summary>
        private int x;
        private int y;
        private int height;
        private int width;
        private string wallName;
        private ushort wallPort;
        private TranslatedWallColour wallColor;
        private WallIcon wallIcon;
        private bool autoStart;
        private bool showInWebUi;
        private LayoutOnStartup openLayoutOnStartup;
        private Guid specifiedLayoutId;
        private bool displayControlPowerOnAtStartup;
        private bool displayControlPowerOffAtShutdown;
        private ushort collaborationPort;
        private DisplayGroup displayGroup;
        private bool isDirty;

        public DesignModeWall(IWallResourcesService wallResourcesService, ITranslate translate)
        {
            this.wallResourcesService = wallResourcesService;
            this.translate = translate;
        }

        public event PropertyChangedEventHandler PropertyChanged;
        public Wall Wall { get; private set; }
        public WallEditMode WallEditMode { get; private set; }

        /// <summary>
        /// Raises PropertyChanged only when the value actually flips. It is set by Initialise, by
        /// every tracked setter, and by SetDisplayGroup, and it is cleared only by ClearIsDirty.
        /// </summary>
        public bool IsDirty
        {
            get => isDirty;
            private set
            {
                if (value == isDirty)
                {
                    return;
                }

                isDirty = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// The comparison uses the static Equals(object, object), so it goes through the group
        /// type's own equality.
        /// </summary>
        public DisplayGroup DisplayGroup
        {
            get => displayGroup;
            private set
            {
                if (Equals(value, displayGroup))
                {
                    return;
                }

                displayGroup = value;
                IsDirty = true;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// X, Y, Width and Height have private setters, so only ResizeMove and SetDisplayGroup can
        /// change the geometry after Initialise.
        /// </summary>
        public int X
        {
            get => x;
            private set
            {
                if (value == x)
                {
                    return;
                }

                x = value;
                IsDirty = true;
                OnPropertyChanged();
            }
        }

        public int Y
        {
            get => y;
            private set
            {
                if (value == y)
                {
                    return;
                }

                y = value;
                IsDirty = true;
                OnPropertyChanged();
            }
        }

        public int Width
        {
            get => width;
            private set
            {
                if (value == width)
                {
                    return;
                }

                width = value;
                IsDirty = true;
                OnPropertyChanged();
            }
        }

        public int Height
        {
            get => height;
            private set
            {
                if (value == height)
                {
                    return;
                }

                height = value;
                IsDirty = true;
                OnPropertyChanged();
            }
        }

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
                IsDirty = true;
                OnPropertyChanged();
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

                wallPort = value;
                IsDirty = true;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Read straight from the loaded wall, so it cannot be edited here and never affects
        /// IsDirty.
        /// </summary>
        public ushort CLIPort => Wall.CLIPort;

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
                IsDirty = true;
                OnPropertyChanged();
            }
        }

        public TranslatedWallColour WallColor
        {
            get => wallColor;
            set
            {
                if (Equals(value, wallColor))
                {
                    return;
                }

                wallColor = value;
                IsDirty = true;
                OnPropertyChanged();
            }
        }

        public WallIcon WallIcon
        {
            get => wallIcon;
            set
            {
                if (Equals(value, wallIcon))
                {
                    return;
                }

                wallIcon = value;
                IsDirty = true;
                OnPropertyChanged();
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

                autoStart = value;
                IsDirty = true;
                OnPropertyChanged();
            }
        }

        public bool PowerOnAtStartup
        {
            get => displayControlPowerOnAtStartup;
            set
            {
                if (value == displayControlPowerOnAtStartup)
                {
                    return;
                }

                displayControlPowerOnAtStartup = value;
                IsDirty = true;
                OnPropertyChanged();
            }
        }
        
        public bool PowerOffAtShutdown
        {
            get => displayControlPowerOffAtShutdown;
            set
            {
                if (value == displayControlPowerOffAtShutdown)
                {
                    return;
                }

                displayControlPowerOffAtShutdown = value;
                IsDirty = true;
                OnPropertyChanged();
            }
        }

        public LayoutOnStartup OpenLayoutOnStartup
        {
            get => openLayoutOnStartup;
            set
            {
                if (value == openLayoutOnStartup)
                {
                    return;
                }

                openLayoutOnStartup = value;
                IsDirty = true;
                OnPropertyChanged();
            }
        }

        public Guid SpecifiedLayoutId
        {
            get => specifiedLayoutId;
            set
            {
                if (value == specifiedLayoutId)
                {
                    return;
                }

                specifiedLayoutId = value;
                IsDirty = true;
                OnPropertyChanged();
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
                IsDirty = true;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Not dirty-tracked, and its setter raises PropertyChanged even when the value is
        /// unchanged.
        /// </summary>
        private bool doesScreensSupportPowerState;

        public bool DoesScreensSupportPowerState
        {
            get => doesScreensSupportPowerState; 
            set
            {
                doesScreensSupportPowerState = value;
                OnPropertyChanged();
            }
        }

        public void Initialise(ServerTopology serverTopology, Wall wall, WallEditMode wallEditMode)
        {
            this.serverTopology = serverTopology;
            Wall = wall;
            WallEditMode = wallEditMode;
            // A wall being created starts dirty, so it counts as unsaved with no edits; any other
            // mode starts clean.
            IsDirty = wallEditMode == WallEditMode.Create;

            // Writing the fields rather than the properties means loading sets no dirty flag and
            // raises no per-property notifications.
            wallName = wall.WallName;
            displayGroup = wall.DisplayGroup;
            x = wall.DesktopRelativeBounds.X;
            y = wall.DesktopRelativeBounds.Y;
            width = wall.DesktopRelativeBounds.Width;
            height = wall.DesktopRelativeBounds.Height;
            collaborationPort = wall.CollaborationPort;
            wallPort = wall.WallPort;
            autoStart = wall.AutoStart;
            openLayoutOnStartup = wall.LayoutSettings.OpenLayoutOnStartup;
            specifiedLayoutId = wall.LayoutSettings.SpecifiedLayoutId;
            showInWebUi = wall.ShowInWebUi;
            displayControlPowerOffAtShutdown = wall.DisplayControlSettings.PowerOffAtShutdown;
            displayControlPowerOnAtStartup = wall.DisplayControlSettings.PowerOnAtStartup;
            // If the wall has no icon or colour, the rest of the class still dereferences these
            // values, in GetUpdateWallDto and IsEquals.
            wallIcon = wallResourcesService.GetIcon(wall.WallIconName);
            // The translation key is the colour name lowercased with spaces removed, for example
            // "Dark Blue" becomes "darkblue" in the ColourAccents group, and the raw name is
            // passed as the third argument. A null name gives a null key.
            wallColor = new TranslatedWallColour(translate.Element("ColourAccents", wall.WallColorName?.ToLower().Replace(" ", string.Empty), wall.WallColorName), wallResourcesService.GetColor(wall.WallColorName));
            // Set through the property, so listeners are notified of the power-support state for
            // the loaded bounds.
            DoesScreensSupportPowerState = GetDoesNewScreensSupportPower(GetDesktopRelativeBounds());

            // Only these two power flags get an explicit notification after loading; the other
            // loaded fields raise none here.
            OnPropertyChanged(nameof(PowerOnAtStartup));
            OnPropertyChanged(nameof(PowerOffAtShutdown));
        }

        /// <summary>
        /// Checks run in order: inside the desktop, then the minimum size, then unchanged. For
        /// example, on a 1920×1080 desktop, the rectangle (1800, 0, 200, 200) fails the first check
        /// because 1800 + 200 = 2000 &gt; 1920.
        /// </summary>
        public void ResizeMove(Rectangle newPosition)
        {
            if (newPosition.X < 0 || newPosition.Y < 0
                || newPosition.X + newPosition.Width > serverTopology.DesktopSize.Width
                || newPosition.Y + newPosition.Height > serverTopology.DesktopSize.Height)
            {
                throw new InvalidWallOperationException("Wall origin must be within desktop bounds");
            }

            // The minimum wall size is 160×120, and both dimensions are checked on their own.
            if (newPosition.Width < 160 || newPosition.Height < 120)
            {
                throw new InvalidWallOperationException("Wall size must be greater than or equal to the minimum window size");
            }

            // Resubmitting the current bounds is treated as an error, not a no-op.
            if (X == newPosition.X && Y == newPosition.Y && Width == newPosition.Width && Height == newPosition.Height)
            {
                throw new InvalidWallOperationException("Wall size and position has not changed");
            }

            // Each assignment notifies on its own, so a listener can observe the new X while the
            // width still holds its old value.
            X = newPosition.X;
            Y = newPosition.Y;
            Width = newPosition.Width;
            Height = newPosition.Height;

            // The group is re-derived from the new bounds and can become null if no group fully
            // contains them; the setter marks the wall dirty only if the group changes.
            DisplayGroup = GetDisplayGroupForRectangle(GetDesktopRelativeBounds());
            DoesScreensSupportPowerState = GetDoesNewScreensSupportPower(GetDesktopRelativeBounds());
        }

        /// <summary>
        /// Returns true as soon as any screen that overlaps the rectangle, even partly, reports
        /// display control as Supported. It returns false for no screens or no overlap.
        /// </summary>
        private bool GetDoesNewScreensSupportPower(Rectangle rectangle)
        {
            foreach (Screen screen in serverTopology.Screens)
            {
                if (screen.RelativeDesktopLocation.IntersectsWith(rectangle)
                    && screen.DisplayControlState == DisplayControlState.Supported)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Returns the first group in topology order whose bounds wholly contain the rectangle; a
        /// wall that straddles groups gets null.
        /// </summary>
        private DisplayGroup GetDisplayGroupForRectangle(Rectangle rectangle)
        {
            foreach (DisplayGroup displayGroup in serverTopology.DisplayGroups)
            {
                if (displayGroup.RelativeDesktopLocation.Contains(rectangle))
                {
                    return displayGroup;
                }
            }

            return null;
        }

        /// <summary>
        /// Clamps the wall into the chosen group, size first and then position, so the position
        /// step uses the already clamped width and height. For example, with the group (0, 0, 1920,
        /// 1080) and the wall (1800, 100, 400, 300), the size stays the same and 1800 + 400 ≥ 1920,
        /// so X becomes max(0, 1920 − 400) = 1520.
        /// </summary>
        public void SetDisplayGroup(DisplayGroup displayGroup)
        {
            if (displayGroup == null)
            {
                DisplayGroup = null;
                // Marks dirty even when the group was already null, because the DisplayGroup
                // setter would skip an unchanged value.
                IsDirty = true;
            }
            else
            {
                // Ensure wall fits within the display group
                if (Width > displayGroup.RelativeDesktopLocation.Width)
                {
                    Width = displayGroup.RelativeDesktopLocation.Width;
                }

                if (Height > displayGroup.RelativeDesktopLocation.Height)
                {
                    Height = displayGroup.RelativeDesktopLocation.Height;
                }

                if (X < displayGroup.RelativeDesktopLocation.X)
                {
                    X = displayGroup.RelativeDesktopLocation.X;
                }
                else if (X + Width >= displayGroup.RelativeDesktopLocation.Right)
                {
                    // Math.Max keeps the left edge from moving left of the group when the wall is
                    // as wide as the group. A wall ending exactly on the right edge also enters
                    // this branch, and there X stays the same.
                    X = Math.Max(displayGroup.RelativeDesktopLocation.X, displayGroup.RelativeDesktopLocation.Right - Width);
                }

                if (Y < displayGroup.RelativeDesktopLocation.Y)
                {
                    Y = displayGroup.RelativeDesktopLocation.Y;
                }
                else if (Y + Height >= displayGroup.RelativeDesktopLocation.Bottom)
                {
                    Y = Math.Max(displayGroup.RelativeDesktopLocation.Y, displayGroup.RelativeDesktopLocation.Bottom - Height);
                }

                // The group is assigned after the clamping, so listeners see the final geometry
                // first.
                DisplayGroup = displayGroup;
            }
        }

        /// <summary>
        /// Built from the current fields, so it stays in desktop-relative coordinates with no
        /// offset applied.
        /// </summary>
        public Rectangle GetDesktopRelativeBounds()
        {
            return new Rectangle(X, Y, Width, Height);
        }

        /// <summary>
        /// Converts the position to absolute coordinates by adding the desktop offset. For example,
        /// with an offset of (−1920, 0), X = 100 is sent as −1820. A missing group is sent as
        /// Guid.Empty, and WallColor and WallIcon must be non-null.
        /// </summary>
        public UpdateWallRequest GetUpdateWallDto()
        {
            return new UpdateWallRequest
                   {
                       ShowInWebUi = showInWebUi,
                       AutoStart = AutoStart,
                       CollaborationPort = CollaborationPort,
                       DesktopRelativeBounds = new RectangleDto
                                               {
                                                   X = X + serverTopology.DesktopOffset.X,
                                                   Y = Y + serverTopology.DesktopOffset.Y,
                                                   Width = Width,
                                                   Height = Height
                                               },
                       DisplayGroupId = DisplayGroup?.Id ?? Guid.Empty,
                       WallColorName = WallColor.Name,
                       WallIconName = WallIcon.Name,
                       WallName = WallName,
                       WallPort = WallPort,
                       DisplayControlSettings = new DisplayControlSettingsDto
                                                {
                                                    PowerOffAtShutdown = displayControlPowerOffAtShutdown,
                                                    PowerOnAtStartup = displayControlPowerOnAtStartup
                                                },
                       LayoutSettings = new LayoutSettingsDto
                                        {
                                            OpenLayoutOnStartup = openLayoutOnStartup,
                                            SpecifiedLayoutId = specifiedLayoutId
                                        }
                   };
        }

        /// <summary>
        /// Goes through the private setter, so listeners are notified if the flag was set.
        /// </summary>
        public void ClearIsDirty()
        {
            IsDirty = false;
        }

        [NotifyPropertyChangedInvocator]
        private void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Compares display groups by Id, and two null groups count as equal. Edit mode and IsDirty
        /// are part of the comparison, while CollaborationPort and the two power flags are not.
        /// </summary>
        public bool IsEquals(IDesignModeWall other)
        {
            if (other == null)
            {
                return false;
            }

            bool displayGroupsEqual = false;

            if (DisplayGroup == null)
            {
                if (other.DisplayGroup == null)
                {
                    displayGroupsEqual = true;
                }
            }
            else if (other.DisplayGroup != null && DisplayGroup.Id == other.DisplayGroup.Id)
            {
                displayGroupsEqual = true;
            }

            // The icon is compared by name and the colour by its Color value. WallIcon and
            // WallColor must be non-null on both walls, and the other wall's Wall must be set.
            return Wall.WallId == other.Wall.WallId && displayGroupsEqual && WallEditMode == other.WallEditMode && IsDirty == other.IsDirty && WallName == other.WallName && X == other.X && Y == other.Y && Width == other.Width && Height == other.Height && WallPort == other.WallPort && AutoStart == other.AutoStart && OpenLayoutOnStartup == other.OpenLayoutOnStartup && SpecifiedLayoutId == other.SpecifiedLayoutId && ShowInWebUi == other.ShowInWebUi && WallIcon.Name == other.WallIcon.Name && WallColor.Color == other.WallColor.Color;
        }
    }
}
