  /*
   * Models either one display window or a cell inside a templated window, and drives its source
   * carousel. The region keeps an ordered linked list of schedules with a cursor on the current
   * one. CarouselSourceCallback advances to the next usable schedule, starts it, re-chains later
   * start times when they drift, and triggers buffering of upcoming schedules. Child cells share
   * the top-level window handle, and property changes are raised both here and on the parent.
   */
  using System;
  using System.Collections.Generic;
  using System.Linq;
  using System.Runtime.CompilerServices;
  using System.Runtime.Serialization;
  using System.Threading;
  using System.Threading.Tasks;
  using System.Windows;
  using Core.Utility.Extensions;
  using Server.Domain.Models.ColouredBorders;
  using Server.Domain.Models.Frame;
  using Server.Domain.Models.Osd;
  using Server.Domain.Models.Sources;
  using Server.Domain.Models.Sources.Definitions;
  using Server.Domain.Models.Templates;

  namespace Server.Domain.Models.Windows
  {
    /// <summary>
    /// IsReference preserves object identity across repeated references, and under this attribute
    /// only the DataMember properties (rotation and grid position) are serialized.
    /// </summary>
    [DataContract(IsReference = true, Namespace = "http://schemas.datacontract.org/2004/07/Shared.Infrastructure.Display")]
    public class DisplayRegion : IDisplayRegion, IEquatable<IDisplayRegion>, IPositionalTemplateCell, ITemplateCell, System.ComponentModel.INotifyPropertyChanged, IEquatable<ITemplateCell>
    {
      /// <summary>
      /// Used only while the region has no Parent; with a parent, the handle is read from and
      /// written to the parent.
      /// </summary>
      private string windowHandle = string.Empty;
      private NordeviaRect windowRect;
      private Template template;
      private WindowStyle windowStyle;
      private bool isTransparent;
      private bool isAnchored;
      private bool isAudioEnabled;
      private bool isMaximised;
      private IOsdModel osd;
      private bool skipVisionNoSignalCarousel;
      private IColouredBorderModel borderModel;
      private WindowFrameModel windowFrame;

      /// <summary>
      /// A new region is a standalone 1x1 template whose only cell is itself. It is sized 960x540
      /// at the origin and has no schedules, no child regions and a fresh id.
      /// </summary>
      public DisplayRegion()
      {
        this.template = Template.Blank;
        this.WindowRect = new NordeviaRect(0, 0, 960, 540);
        this.Sources = new LinkedList<ISourceSchedule>();
        this.Regions = new List<IDisplayRegion>();
        this.Template = new Template { TotalColumns = 1, TotalRows = 1 };
        this.Template.Cells.Add(this);
        this.ColumnSpan = 1;
        this.RowSpan = 1;
        this.DisplayRegionId = Guid.NewGuid();
        this.WindowProperties = new DisplayRegionWindowProperties();
        this.WindowStyle = WindowStyle.None;
        this.WindowFrame = new WindowFrameModel();
      }

      public DisplayRegion(IDisplayRegion region) : this()
      {
        // Set before Parent is copied, so the value lands in the local field; once Parent is
        // assigned below, the getter returns the parent's handle instead.
        this.WindowHandle = region.WindowHandle;
        this.WindowRect = region.WindowRect;
        this.RestorePosition = region.RestorePosition;
        this.TitlePrefix = region.TitlePrefix;
        this.Template = region.Template;
        // An empty id on the source region is replaced by a fresh one.
        this.DisplayRegionId = Core.Utility.GuidUtility.IsEmpty(region.DisplayRegionId) ? Guid.NewGuid() : region.DisplayRegionId;
        this.WindowStyle = region.WindowStyle;
        this.SchedulerClient = region.SchedulerClient;
        this.IsCarouselActive = region.IsCarouselActive;
        this.IsCarousel = region.IsCarousel;
        this.SkipVisionNoSignalCarousel = region.SkipVisionNoSignalCarousel;
        this.Column = region.Column;
        this.ColumnSpan = region.ColumnSpan;
        this.Row = region.Row;
        this.RowSpan = region.RowSpan;
        this.Parent = region.Parent;
        this.Osd = region.Osd;
        this.CarouselCursor = region.CarouselCursor;
        this.BorderModel = region.BorderModel;
        this.WindowFrame = region.WindowFrame;
        // WindowProperties and the schedule list get new containers. Template, Osd, BorderModel,
        // WindowFrame, Parent, the schedules themselves and the child regions are shared with the
        // source region.
        this.WindowProperties = new DisplayRegionWindowProperties(region.WindowProperties);
        this.Sources = new LinkedList<ISourceSchedule>(region.Sources.ToList());
        foreach (var subRegion in region.Regions)
        {
          Regions.Add(subRegion);
        }
      }

      /// <summary>
      /// Null and identical frames are ignored. The old frame is unhooked before the new one is
      /// hooked, so only the current frame's changes are reported as WindowPropertiesChanged.
      /// </summary>
      public WindowFrameModel WindowFrame
      {
        get => this.windowFrame;
        set
        {
          if (this.windowFrame == value || value == null)
          {
            return;
          }

          if (this.windowFrame != null)
          {
            this.windowFrame.PropertyChanged -= this.WindowPropertiesOnPropertyChanged;
          }

          this.windowFrame = value;
          this.windowFrame.PropertyChanged += this.WindowPropertiesOnPropertyChanged;
        }
      }

      public NordeviaRect RestorePosition { get; set; }

      public int CarouselCursor { get; set; }

      public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

      public event System.EventHandler<RegionMovedEventArgs> RegionMoved;

      public event System.EventHandler<EventArgs> WindowPropertiesChanged;

      public Guid DisplayRegionId { get; set; }

      /// <summary>
      /// ElementAt walks the linked list from the head, so CarouselCursor must stay below
      /// Sources.Count while the list is non-empty; an empty list gives null.
      /// </summary>
      public ISourceSchedule CurrentSource
      {
        get
        {
          return !this.Sources.Any()
            ? null
            : this.Sources.ElementAt(this.CarouselCursor);
        }
      }

      public ISchedulerClient SchedulerClient { get; set; }

      public bool IsCarousel { get; set; }

      public bool SkipVisionNoSignalCarousel
      {
        get
        {
          return this.skipVisionNoSignalCarousel;
        }

        set
        {
          if (this.skipVisionNoSignalCarousel == value)
          {
            return;
          }

          // Listeners are notified first, then ResetIsActive is called on every schedule.
          this.skipVisionNoSignalCarousel = value;
          this.OnPropertyChanged(nameof(this.SkipVisionNoSignalCarousel));
          foreach (var sourceSchedule in this.Sources)
          {
            sourceSchedule.ResetIsActive();
          }
        }
      }

      public bool IsCarouselActive { get; set; }

      public bool IsAnchored
      {
        get
        {
          return this.isAnchored;
        }
        set
        {
          if (this.isAnchored.Equals(value))
          {
            return;
          }

          this.isAnchored = value;
          this.OnPropertyChanged(nameof(this.IsAnchored));
        }
      }

      public IDisplayRegion Parent { get; set; }

      public LinkedList<ISourceSchedule> Sources { get; set; }

      /// <summary>
      /// Collects this region's definitions and those of its direct child regions only, without
      /// visiting grandchildren. It then drops nulls and removes duplicates by Equals.
      /// </summary>
      public List<ISourceDefinition> AllSourceDefinitionsIncludingNested
      {
        get
        {
          var sources = new List<ISourceDefinition>();
          foreach (var source in this.Sources)
          {
            sources.Add(source.Definition);
          }

          sources.AddRange(this.Regions
            .Where(r => r.Sources.Count > 0)
            .SelectMany(r => r.Sources)
            .Select(s => s.Definition))
            ;

          return sources.Where(s => s != null).Distinct().ToList();
        }
      }

      /// <summary>
      /// Uses the same traversal as the definitions list, applied to the instances that each
      /// schedule has produced.
      /// </summary>
      public List<ISourceInstance> AllSourceInstancesIncludingNested
      {
        get
        {
          var instances = new List<ISourceInstance>();
          foreach (var source in this.Sources)
          {
            instances.Add(source.Instance);
          }

          instances.AddRange(this.Regions
            .Where(r => r.Sources.Count > 0)
            .SelectMany(r => r.Sources)
            .Select(s => s.Instance))
            ;

          return instances.Where(s => s != null).Distinct().ToList();
        }
      }

      public List<IDisplayRegion> Regions { get; set; }

      public NordeviaRect WindowRect
      {
        get
        {
          return this.windowRect;
        }

        set
        {
          if (value == null || value.Equals(this.windowRect))
          {
            return;
          }

          if (this.windowRect != null)
          {
            this.windowRect.PropertyChanged -= this.WindowRect_PropertyChanged;
          }

          this.windowRect = value;
          // Hooking the new rect means in-place edits that raise its PropertyChanged also raise
          // RegionMoved, for example the size changes made by UpdateRectIfTemplatedCell.
          this.windowRect.PropertyChanged += this.WindowRect_PropertyChanged;
          // RegionMoved fires before PropertyChanged and carries the new rect.
          this.RegionMoved?.Invoke(this, new RegionMovedEventArgs(value));
          this.OnPropertyChanged(nameof(this.WindowRect));
        }
      }

      public string WindowHandle
      {
        get
        {
          // Resolves up the Parent chain, so every cell of a templated window reports the
          // top-level region's handle. Setting the handle on a cell writes it to that top-level
          // region.
          return this.Parent != null ? this.Parent.WindowHandle : this.windowHandle;
        }

        set
        {
          if (this.Parent == null)
          {
            this.windowHandle = value;
            return;
          }

          this.Parent.WindowHandle = value;
        }
      }

      public Template Template
      {
        get
        {
          return this.template;
        }

        set
        {
          // Null is ignored and leaves the current template in place.
          if (value == null || value.Equals(this.template))
          {
            return;
          }

          this.template = value;
          this.OnPropertyChanged(nameof(this.Template));
        }
      }

      public WindowStyle WindowStyle
      {
        get
        {
          return this.windowStyle;
        }

        set
        {
          if (this.windowStyle == value)
          {
            return;
          }

          this.windowStyle = value;
          this.OnPropertyChanged(nameof(this.WindowStyle));
        }
      }

      public bool IsTransparent
      {
        get
        {
          return this.isTransparent;
        }

        set
        {
          if (this.isTransparent == value)
          {
            return;
          }

          this.isTransparent = value;
          this.OnPropertyChanged(nameof(this.IsTransparent));
        }
      }

      [DataMember]
      public int Rotation { get; set; }

      public string TemplateCellName
      {
        get
        {
          // Example: Row 2 and Column 3 give "x2_3". GetTemplateCellDisplayRegion matches child
          // cells by this name.
          return $"x{this.Row}_{this.Column}";
        }
      }

      [DataMember]
      public int Row { get; set; }

      [DataMember]
      public int Column { get; set; }

      [DataMember]
      public int RowSpan { get; set; }

      [DataMember]
      public int ColumnSpan { get; set; }

      public IDisplayRegionWindowProperties WindowProperties { get; set; }

      public bool IsAudioSupportedOnCurrentSource
      {
        get
        {
          var supported = this.CurrentSource?.Instance?.IsAudioSupported;
          // When the current schedule has an instance, its IsAudioSupported value decides.
          // Otherwise the result is true if any child region reports support, recursing through
          // nested regions.
          return supported.HasValue ? supported.GetValueOrDefault() : this.Regions.Any(x => x.IsAudioSupportedOnCurrentSource);
        }
      }

      /// <summary>
      /// Gets or sets a value indicating whether Audio support is enabled
      /// </summary>
      public bool IsAudioEnabled
      {
        get
        {
          return this.isAudioEnabled;
        }

        set
        {
          if (value == this.isAudioEnabled)
          {
            return;
          }

          this.isAudioEnabled = value;
          this.OnPropertyChanged(nameof(this.IsAudioEnabled));
        }
      }

      /// <summary>
      /// Gets or sets a value indicating whether IsMaximised
      /// </summary>
      public bool IsMaximised
      {
        get
        {
          return this.isMaximised;
        }

        set
        {
          if (value == this.isMaximised)
          {
            return;
          }

          this.isMaximised = value;
          this.OnPropertyChanged(nameof(this.IsMaximised));
        }
      }

      public string TitlePrefix { get; set; }

      public string Title
      {
        get
        {
          // Example: prefix "Wall" with the default window number of -1 gives "Wall -1". The text
          // is computed on each read, so UpdateTitle has to be called to notify listeners.
          return $"{this.TitlePrefix} {this.WindowProperties.CommandLineWindowNumber}";
        }
      }

      public IOsdModel Osd
      {
        get
        {
          return this.osd;
        }

        set
        {
          if (this.osd == value)
          {
            return;
          }

          // IsOsdConfigured is derived from Osd, so both names are raised.
          this.osd = value;
          this.OnPropertyChanged(nameof(this.Osd));
          this.OnPropertyChanged(nameof(this.IsOsdConfigured));
        }
      }

      public bool IsOsdConfigured => this.Osd != null;

      public IColouredBorderModel BorderModel
      {
        get { return this.borderModel; }
        set
        {
          if (this.borderModel == value)
          {
            return;
          }

          this.borderModel = value;
          this.OnPropertyChanged(nameof(this.BorderModel));
          this.OnPropertyChanged(nameof(this.IsBorderConfigured));
        }
      }

      public bool IsBorderConfigured => this.BorderModel != null;

      public SemaphoreSlim CarouselStateSemaphore { get; } = new SemaphoreSlim(1, 1);

      public void AudioSupportedChanged()
      {
        // Routed through the window-properties handler, so this raises WindowPropertiesChanged
        // rather than PropertyChanged, and the property name is not passed on.
        this.WindowPropertiesOnPropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(nameof(this.IsAudioSupportedOnCurrentSource)));
      }

      public void UpdateRectIfTemplatedCell()
      {
        // Top-level regions, and cells whose parent has zero height or width, are left unchanged.
        if (this.Parent == null || this.Parent.WindowRect?.Height == 0 || this.Parent.WindowRect?.Width == 0)
        {
          return;
        }
        // Example: a 1920x1080 parent with a 2-column, 2-row template and a cell with ColumnSpan 2
        // and RowSpan 1 gives a cell 1920 wide and 540 high.
        var parentHeight = this.Parent.WindowRect.Height / this.Parent.Template.TotalRows;
        var parentWidth = this.Parent.WindowRect.Width / this.Parent.Template.TotalColumns;
        var cellHeight = parentHeight * this.RowSpan;
        var cellWidth = parentWidth * this.ColumnSpan;
        // Only the size is written, directly on the existing rect, so the setter is bypassed and
        // the position stays as it was.
        this.windowRect.Height = cellHeight;
        this.windowRect.Width = cellWidth;
      }

      public void UpdateTemplateCellInfo(int column, int row)
      {
        this.Column = column;
        this.Row = row;
      }

      public DisplayRegion GetTopLevelParentRegion()
      {
        return this.Parent == null ? this : this.Parent.GetTopLevelParentRegion();
      }

      public DisplayRegion GetTemplateCellDisplayRegion(string templateCellName)
      {
        // The loop casts each child to DisplayRegion. When no child's cell name matches, this
        // region itself is returned.
        foreach (DisplayRegion r in this.Regions)
        {
          if (r.TemplateCellName == templateCellName)
          {
            return r;
          }
        }

        return this;
      }

      public void AddSourceSchedule(ISourceSchedule sourceSchedule)
      {
        this.Sources.AddLast(sourceSchedule);
      }

      public override bool Equals(object other)
      {
        // Any template cell, including another DisplayRegion, is compared by grid position rather
        // than by handle; other objects are compared only by reference.
        var templatedCell = other as ITemplateCell;
        if (templatedCell != null)
        {
          return this.Equals(templatedCell);
        }

        return other == this;
      }

      public override int GetHashCode()
      {
        return Core.Utility.GuidUtility.ToInt(this.DisplayRegionId);
      }

      public bool Equals(DisplayRegion other)
      {
        return this.Equals((IDisplayRegion)other);
      }

      public bool Equals(IDisplayRegion other)
      {
        if (other == null)
        {
          return false;
        }
        // Compares handles ordinally. Cells take their handle from the top-level parent, so all
        // cells of one window are equal under this overload.
        if (string.CompareOrdinal(this.WindowHandle, other.WindowHandle) == 0)
        {
          return true;
        }

        return false;
      }

      /// <summary>
      /// Equality is independent of the screen or window it is on
      /// </summary>
      public bool Equals(ITemplateCell other)
      {
        // A null other makes the first comparison false, so the later comparisons never
        // dereference it.
        return this.Row == other?.Row
               && this.RowSpan == other.RowSpan
               && this.Column == other.Column
               && this.ColumnSpan == other.ColumnSpan;
      }

      /// <summary>
      /// Timer callback that moves the carousel on. It returns a completed task for a single
      /// source, and otherwise runs the work on the thread pool and returns that task.
      /// </summary>
      public Task CarouselSourceCallback(DateTime timerElapsedAt, TimeSpan timeSinceScheduleStart)
      {
        // With a single source there is nothing to carousel to
        if (this.Sources.Count == 1)
        {
          // Pauses only when a debugger is attached; in both cases the returned task is already
          // complete.
          if (System.Diagnostics.Debugger.IsAttached)
          {
            System.Diagnostics.Debugger.Break();
          }

          return Task.FromResult(true);
        }

        return Task.Run(async () =>
        {
          // First determine the current source and determine the next source that should be a candidate to be carousel to
          var candidateNext = this.Sources.Find(this.CurrentSource).NextOrFirst().Value;
          // With skipping on, the walk continues round the list until it reaches an active
          // schedule. Example: A (current), B inactive and C active give C. The walk returns early
          // when fewer than two schedules are active.
          if (this.SkipVisionNoSignalCarousel && !candidateNext.IsActive)
          {
            do
            {
              candidateNext = this.Sources.Find(candidateNext).NextOrFirst().Value;

              // Fewer than two active sources, so there is nothing to carousel to
              if (this.Sources.Count(x => x.IsActive) < 2)
              {
                return;
              }
            }
            while (!candidateNext.IsActive);
          }

          // We only need to set the start operation on the schedule if the schedule's start time has been reached
          if (timeSinceScheduleStart.TotalSeconds - candidateNext.StartTime.TotalSeconds >= 0)
          {
            // Starts the chosen schedule through the callback registered with SetOperations,
            // passing this region.
            await candidateNext.StartOperationAsync(this);

            // Now check if something has modified the schedule, and correct it
            var timeSinceStart = this.SchedulerClient.GetTimeSinceScheduleStart(DateTime.Now).TotalMilliseconds;
            var node = this.Sources.Find(this.CurrentSource).NextOrFirst();

            // Example: current Duration 30 s, next StartTime 100 s and now 90 s give a gap of
            // 10000 ms. That is under 29500 ms, so the following start times are rebuilt.
            if (Math.Abs(node.Value.StartTime.TotalMilliseconds - timeSinceStart) < this.CurrentSource.Duration.TotalMilliseconds - 500)
            {
              // This means a new capture/render has been set on a window
              // We need to invalidate all the following schedule times
              while (node?.Value != this.CurrentSource)
              {
                // Walks once round the list from the schedule after the current one back to the
                // current one, setting each StartTime to its predecessor's EndTime. With skipping
                // on, a schedule that follows an inactive one keeps its old start.
                var cur = node.PreviousOrLast().Value;
                if (!this.SkipVisionNoSignalCarousel || cur.IsActive)
                {
                  node.Value.StartTime = cur.EndTime;
                }

                node = node.NextOrFirst();
              }
            }
          }

          // Async check
          await this.CheckBufferTimersAsync(timeSinceScheduleStart);
          return;
        });
      }

      /// <summary>
      /// Detaches only the handlers this region put on its rect and frame; subscribers to this
      /// region's own events stay attached.
      /// </summary>
      public void CustomDispose()
      {
        if (this.WindowRect != null)
        {
          this.WindowRect.PropertyChanged -= this.WindowRect_PropertyChanged;
        }

        if (this.windowFrame != null)
        {
          this.windowFrame.PropertyChanged -= this.WindowPropertiesOnPropertyChanged;
        }
      }

      public void TriggerUpdate(string propertyName = null)
      {
        // Raises the event only on this region and does not forward it to this region's Parent, so
        // OnPropertyChanged propagates exactly one level up.
        this.PropertyChanged?.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
      }

      public void UpdateTitle()
      {
        this.OnPropertyChanged(nameof(Title));
      }

      protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
      {
        // The parent is notified first, with the child's property name, and then this region's
        // listeners.
        this.Parent?.TriggerUpdate(propertyName);
        this.PropertyChanged?.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
      }

      private async Task CheckBufferTimersAsync(TimeSpan timeSinceScheduleStart)
      {
        ISourceSchedule candidate;
        lock (this.Sources)
        {
          // Picks the first schedule that has a buffer and no instance yet, and whose buffered
          // start has passed but whose real start has not. Example: now 55 s, StartTime 60 s and
          // Buffer 10 s on an active schedule give a buffered start of 50 s, so that schedule
          // qualifies.
          candidate = this.Sources
          .FirstOrDefault(source =>
            source.Buffer.TotalSeconds > 0     && // We only need to test this condition for buffering windows
            source.Instance == null            && // and we also only need to check it if no instance has been produced yet for this window
            timeSinceScheduleStart.TotalSeconds - source.StartTime.TotalSeconds < 0 && // if the start time has actually passed for this window, no point bufferring
            timeSinceScheduleStart.TotalSeconds - source.BufferedStartTime.TotalSeconds >= 0);
        }

        // CanBuffer is checked only after the choice, so if the first match cannot buffer, nothing
        // is buffered; at most one schedule is buffered per call.
        if (candidate != null && candidate.CanBuffer)
        {
          await candidate.BufferOperationAsync(this);
        }
      }

      private void WindowRect_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
      {
        // Relays any in-place change to the rect as RegionMoved, carrying the current rect.
        this.RegionMoved?.Invoke(this, new RegionMovedEventArgs(this.WindowRect));
      }

      private void WindowPropertiesOnPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
      {
        this.WindowPropertiesChanged?.Invoke(this, new EventArgs());
      }
    }
  }
