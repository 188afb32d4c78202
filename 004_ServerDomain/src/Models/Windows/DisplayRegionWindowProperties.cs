  /*
   * Holds the per-window layout settings of a display region, and the event data raised when a
   * region's rect moves or changes.
   */
  using System;

  namespace Server.Domain.Models.Windows
  {
    public class DisplayRegionWindowProperties : IDisplayRegionWindowProperties
    {
      /// <summary>
      /// Defaults are aspect-ratio and dimension linking off, a linked ratio of 1 and a window
      /// number of -1.
      /// </summary>
      public DisplayRegionWindowProperties()
      {
        this.DimensionsLinkedToAspectRatio = 1;
        this.CommandLineWindowNumber = -1;
        this.IsAspectRatioLinked = false;
        this.IsDimensionsLinked = false;
      }

      /// <summary>
      /// Copies all four settings from another instance. DisplayRegion's copy constructor uses this
      /// so each copy gets its own properties object.
      /// </summary>
      public DisplayRegionWindowProperties(IDisplayRegionWindowProperties windowProperties)
      {
        this.CommandLineWindowNumber = windowProperties.CommandLineWindowNumber;
        this.IsAspectRatioLinked = windowProperties.IsAspectRatioLinked;
        this.IsDimensionsLinked = windowProperties.IsDimensionsLinked;
        this.DimensionsLinkedToAspectRatio = windowProperties.DimensionsLinkedToAspectRatio;
      }

      public bool IsAspectRatioLinked { get; set; }

      public bool IsDimensionsLinked { get; set; }

      public double DimensionsLinkedToAspectRatio { get; set; }

      /// <summary>
      /// Used to identify the window number from a command line startup, after a restart.
      /// </summary>
      public int CommandLineWindowNumber { get; set; }
    }

    public class RegionMovedEventArgs : EventArgs
    {
      /// <summary>
      /// DisplayRegion passes its current rect, both when the rect is replaced and when it changes
      /// in place.
      /// </summary>
      public RegionMovedEventArgs(NordeviaRect rect)
      {
        this.MovedRegionRect = rect;
      }

      public NordeviaRect MovedRegionRect { get; }
    }
  }
