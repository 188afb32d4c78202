/*
 * Models one output window on the video wall, which a grid template can split into child regions
 * that point back to it through Parent. Child regions have no window handle of their own: reads
 * and writes of WindowHandle go up to the top-level region, and equality between regions compares
 * those handles. Selected setters raise PropertyChanged only when the value changes. The window
 * rectangle is watched so that any move or resize raises RegionMoved, and UpdateRegionCallback
 * copies state from another region onto this instance.
 */
namespace Client.Domain.Models
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.ComponentModel;
    using System.Linq;
    using System.Runtime.CompilerServices;
    using System.Windows;

    using Client.Domain.Annotations;

    using Core.Utility;

    /// <summary>
    /// Models a display region.  A display region contains basic region output properties but can have
    /// sub display regions (templated).
    /// </summary>
    public class DisplayRegion : IDisplayRegion
    {
        /// <summary>
        /// The rectangle currently subscribed to; the WindowRect setter moves the subscription when
        /// the instance is replaced.
        /// </summary>
        private NordeviaRect windowRect;
        private ClientTemplate template;
        private string templateCellName;
        private WindowStyle windowStyle;
        private bool isTransparent;
        /// <summary>
        /// Used only while Parent is null; a child region neither reads nor writes it.
        /// </summary>
        private string windowHandle = string.Empty;
        private bool isAnchored;
        private bool isAudioEnabled;
        private bool isAudioSupportedOnCurrentSource;
        private bool isMaximised;

        /// <summary>
        /// Initialises a new instance of the <see cref="DisplayRegion"/> class.
        /// </summary>
        public DisplayRegion()
        {
            this.WindowHandle = string.Empty;
            // The default window is 960x540 at the origin. Assigning through the property
            // subscribes to the rect's changes.
            this.WindowRect = new NordeviaRect(0, 0, 960, 540);
            this.Regions = new List<IDisplayRegion>();
            // Matches the x{row}_{column} format built by UpdateTemplateCellInfo, here for row 0
            // and column 0.
            this.TemplateCellName = "x0_0";
            this.IsCarousel = false;
            this.IsCarouselActive = false;
            this.SkipVisionNoSignalCarousel = false;
            // A one-by-one grid with a single cell, so a new region is one undivided window.
            this.Template = new ClientTemplate
            {
                TotalColumns = 1,
                TotalRows = 1
            };

            this.Template.Cells.Add(new ClientTemplateCell());
            this.ColumnSpan = 1;
            this.RowSpan = 1;
            // Each new region gets a fresh id, which also drives GetHashCode.
            this.DisplayRegionId = Guid.NewGuid();
            this.WindowProperties = new DisplayRegionWindowProperties();
            this.WindowStyle = WindowStyle.None;
            this.HasOsdConfigured = false;
            this.HasColouredBorderConfigured = false;
            this.WindowFrame = new WindowFrameModel();
        }

        /// <summary>
        /// Initialises a new instance of the <see cref="DisplayRegion"/> class.
        /// </summary>
        /// <param name="region">
        /// The region.
        /// </param>
        public DisplayRegion(IDisplayRegion region)
        {
            // Set while Parent is still null, so the handle lands in this instance's own field.
            // Once Parent is assigned below, reads return the parent's handle instead.
            this.WindowHandle = region.WindowHandle;
            // The same NordeviaRect instance is shared with the source, and this region subscribes
            // to it, so changes made through the source's rect also raise RegionMoved here.
            this.WindowRect = region.WindowRect;
            // A new collection holding the same schedule entries, so later additions or removals
            // do not affect the source.
            this.Sources = new ObservableCollection<ISourceSchedule>(region.Sources.ToList());
            this.TemplateCellName = region.TemplateCellName;
            this.Title = region.Title;
            // Shares the source's template object. A null template is ignored by the setter and
            // leaves this one null.
            this.Template = region.Template;
            // Keeps the source's id unless GuidUtility reports it empty, in which case a new one
            // is made.
            this.DisplayRegionId = GuidUtility.IsEmpty(region.DisplayRegionId)
                                       ? Guid.NewGuid()
                                       : region.DisplayRegionId;
            this.WindowStyle = region.WindowStyle;
            this.IsCarousel = region.IsCarousel;
            this.IsCarouselActive = region.IsCarouselActive;
            this.SkipVisionNoSignalCarousel = region.SkipVisionNoSignalCarousel;
            this.Column = region.Column;
            this.ColumnSpan = region.ColumnSpan;
            this.Row = region.Row;
            this.RowSpan = region.RowSpan;
            this.Parent = region.Parent;
            this.HasOsdConfigured = region.HasOsdConfigured;
            this.HasColouredBorderConfigured = region.HasColouredBorderConfigured;
            this.WindowFrame = region.WindowFrame;
            // Window properties are copied into a new object, unlike the rect and template, which
            // are shared.
            this.WindowProperties = new DisplayRegionWindowProperties(region.WindowProperties);
            // Child regions are added by reference and keep their own Parent, which still points
            // at the source region rather than this copy.
            this.Regions = new List<IDisplayRegion>();
            // IsAnchored, IsTransparent, IsMaximised, the audio flags, Name and Rotation are not
            // copied and keep their default values.
            foreach (var r in region.Regions)
            {
                this.Regions.Add(r);
            }
        }

        /// <summary>
        ///     Occurs when a property value changes.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Occurs when [region moved].
        /// </summary>
        public event EventHandler<RegionMovedEventArgs> RegionMoved;

        /// <summary>
        /// Gets or sets the sources.
        /// </summary>
        public ObservableCollection<ISourceSchedule> Sources { get; set; } = new ObservableCollection<ISourceSchedule>();

        /// <summary>
        /// Gets or sets the display region identifier.
        /// </summary>
        /// <value>
        /// The display region identifier.
        /// </value>
        public Guid DisplayRegionId { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is a carousel.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is a carousel; otherwise, <c>false</c>.
        /// </value>
        public bool IsCarousel { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is carousel active.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is carousel active ; otherwise, <c>false</c>.
        /// </value>
        public bool IsCarouselActive { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this instance should skip an acquire signal when Vision is playing out the no signal carousel messsage.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance should skip vision; otherwise, <c>false</c>.
        /// </value>
        public bool SkipVisionNoSignalCarousel { get; set; }

        /// <summary>
        /// Plain property with no notification; TriggerWindowFrameUpdate raises the change for it.
        /// </summary>
        public WindowFrameModel WindowFrame { get; set; }

        /// <summary>
        /// Gets or sets the is anchored.
        /// </summary>
        /// <value>
        /// The is anchored.
        /// </value>
        public bool IsAnchored
        {
            get
            {
                return this.isAnchored;
            }

            set
            {
                // Equal values return early, so listeners hear only real changes.
                if (this.isAnchored.Equals(value))
                {
                    return;
                }

                this.isAnchored = value;
                this.OnPropertyChanged();
            }
        }

        /// <summary>
        /// Gets or sets the parent.
        /// </summary>
        /// <value>
        /// The parent.
        /// </value>
        public IDisplayRegion Parent { get; set; }

        /// <summary>
        /// Gets or sets the regions.
        /// </summary>
        /// <value>
        /// The regions.
        /// </value>
        public List<IDisplayRegion> Regions { get; set; }

        /// <summary>
        /// Gets or sets the name of the template cell.
        /// </summary>
        /// <value>
        /// The name of the template cell.
        /// </value>
        public string TemplateCellName
        {
            get
            {
                return this.templateCellName;
            }

            set
            {
                // Ordinal comparison handles null on either side, and a difference in case counts
                // as a change.
                if (string.CompareOrdinal(this.templateCellName, value) != 0)
                {
                    this.templateCellName = value;
                    this.OnPropertyChanged();
                }
            }
        }

        /// <summary>
        /// Gets or sets the title.
        /// </summary>
        /// <value>
        /// The title.
        /// </value>
        public string Title { get; set; }

        /// <summary>
        /// Like the carousel flags, Title, Row, Column and the spans, these are plain properties
        /// that raise no PropertyChanged.
        /// </summary>
        public bool HasOsdConfigured { get; set; }

        public bool HasColouredBorderConfigured { get; set; }

        /// <summary>
        /// Gets or sets the window rectangle.
        /// </summary>
        /// <value>
        /// The window rectangle.
        /// </value>
        public NordeviaRect WindowRect
        {
            get
            {
                return this.windowRect;
            }

            set
            {
                // A null value is ignored. Comparison is by value through NordeviaRect.Equals, so
                // assigning a different instance with the same coordinates is skipped and the old
                // instance stays subscribed.
                if (value != null && !value.Equals(this.windowRect))
                {
                    if (this.windowRect != null)
                    {
                        // Unsubscribing first stops the region from reacting to a rect it no
                        // longer holds.
                        this.windowRect.PropertyChanged -= this.WindowRect_PropertyChanged;
                    }

                    this.windowRect = value;
                    this.windowRect.PropertyChanged += this.WindowRect_PropertyChanged;
                    // RegionMoved fires before PropertyChanged and is given the new rect.
                    this.RegionMoved?.Invoke(this, new RegionMovedEventArgs(value));
                    this.OnPropertyChanged();
                }
            }
        }

        /// <summary>
        /// Gets or sets the window handle.
        /// </summary>
        /// <value>
        /// The window handle.
        /// </value>
        public string WindowHandle
        {
            get
            {
                // Defers to the parent, and a DisplayRegion parent defers to its own, so every
                // region in one tree reports the top-level region's handle.
                return this.Parent == null ? this.windowHandle : this.Parent.WindowHandle;
            }

            set
            {
                if (this.Parent == null)
                {
                    this.windowHandle = value;
                }
                else
                {
                    // Writes go to the parent, which forwards them further up, so setting the
                    // handle on any child changes it for the whole tree.
                    this.Parent.WindowHandle = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the template.
        /// </summary>
        /// <value>
        /// The template.
        /// </value>
        public ClientTemplate Template
        {
            get
            {
                return this.template;
            }

            set
            {
                // Null is ignored, and a template equal to the current one by ClientTemplate's own
                // Equals raises nothing.
                if (value != null && !value.Equals(this.template))
                {
                    this.template = value;
                    this.OnPropertyChanged();
                }
            }
        }

        /// <summary>
        /// Gets or sets the window style.
        /// </summary>
        /// <value>
        /// The window style.
        /// </value>
        public WindowStyle WindowStyle
        {
            get
            {
                return this.windowStyle;
            }

            set
            {
                // Change-only notification, as with the other observable flags below.
                if (this.windowStyle != value)
                {
                    this.windowStyle = value;
                    this.OnPropertyChanged();
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is transparent.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is transparent; otherwise, <c>false</c>.
        /// </value>
        public bool IsTransparent
        {
            get
            {
                return this.isTransparent;
            }

            set
            {
                if (this.isTransparent != value)
                {
                    this.isTransparent = value;
                    this.OnPropertyChanged();
                }
            }
        }

        /// <summary>
        /// Gets or sets the name.
        /// </summary>
        /// <value>
        /// The name.
        /// </value>
        public string Name { get; set; }

        /// <summary>
        /// Gets or sets the rotation.
        /// </summary>
        /// <value>
        /// The rotation.
        /// </value>
        public int Rotation { get; set; }

        /// <summary>
        /// Gets or sets the row.
        /// </summary>
        /// <value>
        /// The row.
        /// </value>
        public int Row { get; set; }

        /// <summary>
        /// Gets or sets the column
        /// </summary>
        /// <value>
        /// The column.
        /// </value>
        public int Column { get; set; }

        /// <summary>
        /// Gets or sets the number of rows this display region can span
        /// </summary>
        /// <value>
        /// The number of rows.
        /// </value>
        public int RowSpan { get; set; }

        /// <summary>
        /// Gets or sets the number of columns this display region can span
        /// </summary>
        /// <value>
        /// The number of columns.
        /// </value>
        public int ColumnSpan { get; set; }

        /// <summary>
        /// Gets or sets the window properties
        /// </summary>
        /// <value>
        /// The window properties
        /// </value>
        public IDisplayRegionWindowProperties WindowProperties { get; set; }

        public bool IsAudioSupportedOnCurrentSource
        {
            get => this.isAudioSupportedOnCurrentSource;
            set
            {
                // Same change-only pattern: assigning the current value raises nothing.
                if (value != this.isAudioSupportedOnCurrentSource)
                {
                    this.isAudioSupportedOnCurrentSource = value;
                    this.OnPropertyChanged();
                }
            }
        }

        public bool IsAudioEnabled
        {
            get => this.isAudioEnabled;
            set
            {
                if (value != this.isAudioEnabled)
                {
                    this.isAudioEnabled = value;
                    this.OnPropertyChanged();
                }
            }
        }

        public bool IsMaximised
        {
            get => this.isMaximised;
            set
            {
                if (value != this.isMaximised)
                {
                    this.isMaximised = value;
                    this.OnPropertyChanged();
                }
            }
        }

        /// <summary>
        /// Updates the region callback.
        /// </summary>
        /// <param name="region">
        /// The region.
        /// </param>
        /// <param name="sources">
        /// The sources.
        /// </param>
        public void UpdateRegionCallback(IDisplayRegion region, List<ISourceSchedule> sources)
        {
            // Only the command-line window number is taken from the incoming window properties;
            // the aspect-ratio and dimension-link settings stay as they are.
            this.WindowProperties.CommandLineWindowNumber = region.WindowProperties.CommandLineWindowNumber;
            this.SetInternalAudioEnabledFlag(region.IsAudioEnabled);
            // May raise RegionMoved and PropertyChanged if the incoming rect differs by value, and
            // the incoming instance then becomes the one watched.
            this.WindowRect = region.WindowRect;
            // Replacing the id also changes GetHashCode, so a region kept in a hashed collection
            // must be taken out before this call and put back after it.
            this.DisplayRegionId = region.DisplayRegionId;
            this.IsMaximised = region.IsMaximised;
            this.Template = region.Template;
            this.IsAnchored = region.IsAnchored;
            this.WindowStyle = region.WindowStyle;
            this.IsAudioSupportedOnCurrentSource = region.IsAudioSupportedOnCurrentSource;
            this.IsCarousel = region.IsCarousel;
            this.IsCarouselActive = region.IsCarouselActive;
            this.SkipVisionNoSignalCarousel = region.SkipVisionNoSignalCarousel;
            this.HasOsdConfigured = region.HasOsdConfigured;
            this.HasColouredBorderConfigured = region.HasColouredBorderConfigured;
            this.WindowFrame = region.WindowFrame;
            // Sources are refreshed last, after all the flags. Parent, Regions, TemplateCellName,
            // Title, Row, Column and the spans are left untouched.
            this.UpdateSourceList(sources);
        }

        /// <summary>
        /// Updates the source list.
        /// </summary>
        /// <param name="sources">
        /// The sources.
        /// </param>
        public void UpdateSourceList(List<ISourceSchedule> sources)
        {
            // The same collection instance is cleared and refilled, so bindings to Sources stay
            // attached, and listeners see one reset followed by one add per entry. A null list
            // throws only after the clear, which leaves Sources empty.
            this.Sources.Clear();
            foreach (var source in sources)
            {
                this.Sources.Add(source);
            }
        }

        /// <summary>
        /// Updates the rectangle if templated cell.
        /// </summary>
        public void UpdateRectIfTemplatedCell()
        {
            // Nothing to do for a top-level region or when the parent has zero height or width.
            if (this.Parent == null || this.Parent.WindowRect?.Height == 0 || this.Parent.WindowRect?.Width == 0)
            {
                return;
            }

            // Cell size is the parent's size divided evenly by the grid, then scaled by the spans.
            // Example: a 1920x1080 parent with 2 columns and 3 rows gives 960x360 cells, so a cell
            // spanning 2 rows and 1 column becomes 960x720.
            var templateCellHeight = this.Parent.WindowRect.Height / this.Parent.Template.TotalRows;
            var templateCellWidth = this.Parent.WindowRect.Width / this.Parent.Template.TotalColumns;
            var newHeight = templateCellHeight * this.RowSpan;
            var newWidth = templateCellWidth * this.ColumnSpan;

            // Written onto the existing rect, so each assignment raises RegionMoved through the
            // rect's change event. X and Y are not changed.
            this.windowRect.Height = newHeight;
            this.windowRect.Width = newWidth;
        }

        /// <summary>
        /// Updates the template cell information.
        /// </summary>
        /// <param name="column">
        /// The column.
        /// </param>
        /// <param name="row">
        /// The row.
        /// </param>
        public void UpdateTemplateCellInfo(int column, int row)
        {
            this.Column = column;
            this.Row = row;
            // The row comes first in the name, so column 2 and row 1 give x1_2.
            this.TemplateCellName = $"x{row}_{column}";
        }

        /// <summary>
        /// Gets the top level parent region.
        /// </summary>
        /// <returns>
        /// Returns the top level parent display region.
        /// </returns>
        public IDisplayRegion GetTopLevelParentRegion()
        {
            // Recursive walk up the Parent links; a region with no parent is its own top level.
            return this.Parent == null ? this : this.Parent.GetTopLevelParentRegion();
        }

        /// <summary>
        /// Gets the template cell display region.
        /// </summary>
        /// <param name="templateCellName">
        /// The template cell name.
        /// </param>
        /// <returns>
        /// Returns this region when it has no sub regions, otherwise the sub region whose template cell name matches, or null.
        /// </returns>
        public IDisplayRegion GetTemplateCellDisplayRegion(string templateCellName)
        {
            DisplayRegion displayRegion = null;
            // A region without sub regions answers for any cell name, including one that does not
            // match its own.
            if (this.Regions.Count == 0)
            {
                displayRegion = this;
            }
            else
            {
                // The loop casts each entry to DisplayRegion, so Regions must hold only
                // DisplayRegion objects. The first exact, case-sensitive name match wins, and with
                // no match the result is null.
                foreach (DisplayRegion region in this.Regions)
                {
                    if (region.TemplateCellName != templateCellName)
                    {
                        continue;
                    }

                    displayRegion = region;
                    break;
                }
            }

            return displayRegion;
        }

        /// <summary>
        /// Sets the internal audio enabled flag.
        /// </summary>
        /// <param name="audioEnabled">
        /// The audio enabled.
        /// </param>
        public void SetInternalAudioEnabledFlag(bool audioEnabled)
        {
            // Routes through the IsAudioEnabled setter, so PropertyChanged fires only when the
            // flag actually changes.
            this.IsAudioEnabled = audioEnabled;
        }

        /// <summary>
        ///     Determines whether the specified instances are considered equal.
        /// </summary>
        /// <param name="other">
        ///     The object to compare with the current object.
        /// </param>
        /// <returns>
        ///     true if the two instances are considered equal.
        /// </returns>
        public override bool Equals(object other)
        {
            // A ClientTemplateCell argument is compared by grid position; anything else, including
            // another DisplayRegion, is equal only if it is this same instance.
            var stamp = other as ClientTemplateCell;
            return stamp != null ? this.Equals((IClientTemplateCell)stamp) : other == this;
        }

        /// <summary>
        /// Triggers the window frame update.
        /// </summary>
        public void TriggerWindowFrameUpdate()
        {
            // The WindowFrame setter raises nothing, so callers use this after changing the frame.
            this.OnPropertyChanged("WindowFrame");
        }

        /// <summary>
        ///     Returns a hash code for this instance.
        /// </summary>
        /// <returns>
        ///     A hash code for this instance
        /// </returns>
        public override int GetHashCode()
        {
            // Derived from DisplayRegionId only, while the typed Equals overloads compare window
            // handles or grid positions.
            return GuidUtility.ToInt(this.DisplayRegionId);
        }

        /// <summary>
        /// Determines whether the specified <see cref="object" /> is equal to this
        /// instance.
        /// </summary>
        /// <param name="other">
        /// The DisplayRegion to compare with the current object.
        /// </param>
        /// <returns>
        /// <c>true</c> if the specified <see cref="object" /> is equal to this instance
        /// otherwise, <c>false</c>.
        /// </returns>
        public bool Equals(DisplayRegion other)
        {
            // Casting to the interface selects the handle-based overload rather than recursing.
            return this.Equals((IDisplayRegion)other);
        }

        /// <summary>
        /// Determines whether the specified <see cref="object" /> is equal to this
        /// instance.
        /// </summary>
        /// <param name="other">
        /// The IDisplayRegion to compare with the current object.
        /// </param>
        /// <returns>
        /// <c>true</c> if the specified <see cref="object" /> is equal to this instance
        /// otherwise, <c>false</c>.
        /// </returns>
        public bool Equals(IDisplayRegion other)
        {
            if (other == null)
            {
                return false;
            }

            // Ordinal comparison of handles, which children take from their top-level region. Two
            // new regions both have an empty handle and so compare equal, and a child equals its
            // own top-level region.
            if (string.CompareOrdinal(this.WindowHandle, other.WindowHandle) == 0)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Determines whether the specified other is equal.
        /// </summary>
        /// <param name="other">
        /// The other.
        /// </param>
        /// <returns>
        /// True if the specified other is equal; otherwise, false.
        /// </returns>
        public bool Equals(IClientTemplateCell other)
        {
            // A null argument gives false: other?.Row is null, which never equals an int, so the
            // remaining terms are not evaluated.
            return this.Row == other?.Row && this.RowSpan == other.RowSpan && this.Column == other.Column
                   && this.ColumnSpan == other.ColumnSpan;
        }

        /// <summary>
        /// Raises the <see cref="PropertyChanged" /> event.
        /// </summary>
        /// <param name="propertyName">The name of the property that has changed.</param>
        [NotifyPropertyChangedInvocator]
        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            // CallerMemberName fills in the calling property's name when none is passed.
            this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Handles the PropertyChanged event of the WindowRect control.
        /// </summary>
        /// <param name="sender">
        /// The source of the event.
        /// </param>
        /// <param name="e">
        /// The <see cref="PropertyChangedEventArgs"/> instance containing the event data.
        /// </param>
        private void WindowRect_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Any change to the watched rect's X, Y, Width or Height reports the whole current
            // rect as moved.
            this.RegionMoved?.Invoke(this, new RegionMovedEventArgs(this.WindowRect));
        }
    }
}
