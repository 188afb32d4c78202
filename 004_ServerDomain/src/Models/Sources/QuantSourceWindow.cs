  /*
   * Holds the descriptive data of one captured window (process path, file path, title, unscaled
   * area, desktop and icon) and can refresh itself from another IQuantSourceWindow. Update copies
   * the changing fields, rebuilds the display name from the new paths, and keeps the current icon
   * when the incoming one is empty.
   */
  using System;
  using System.IO;
  using System.Windows;
  using Core.Utility;

  namespace Server.Domain.Models.Sources
  {
    public class QuantSourceWindow : IQuantSourceWindow
    {
      public string PwIdStr { get; set; }

      public int ScDId { get; set; }

      public int ScId { get; set; }

      public int PreloadId { get; set; }

      public string FullExePath { get; set; }

      public string FullFilePath { get; set; }

      public string Title { get; set; }

      public Rect AreaUnscaled_rDuVmm { get; set; }

      public string PrettyName { get; set; }

      public string DesktopName { get; set; }

      public string IconBase64 { get; set; }

      public string SwIdStr { get; set; }

      /// <summary>
      /// ScDId, ScId, PreloadId, SwIdStr and DesktopName are not copied, so they keep their current
      /// values.
      /// </summary>
      public void Update(IQuantSourceWindow updateWindow)
      {
        this.FullExePath = updateWindow.FullExePath;
        this.FullFilePath = updateWindow.FullFilePath;
        this.Title = updateWindow.Title;
        this.AreaUnscaled_rDuVmm = updateWindow.AreaUnscaled_rDuVmm;
        this.PwIdStr = updateWindow.PwIdStr;
        // Must run after the path assignments, since the name is derived from them.
        this.BuildPrettyName();
        if (!ValueGuard.IsNullOrEmpty(updateWindow.IconBase64))
        {
          this.IconBase64 = updateWindow.IconBase64;
        }
      }

      public override string ToString()
      {
        return "SwId: " + this.SwIdStr + " PwId: " + this.PwIdStr + " FullExePath:  " + this.FullExePath + " FullFilePath:  " + this.FullFilePath + " Title:  " + this.Title + " Desktop: " + this.DesktopName;
      }

      public void BuildPrettyName()
      {
        // Example: an empty FullFilePath with FullExePath "C:\apps\viewer.exe" gives "viewer.exe".
        // A null FullFilePath is not equal to string.Empty and falls through to the last branch,
        // where GetFileName returns null.
        if (this.FullFilePath == string.Empty)
        {
          this.PrettyName = Path.GetFileName(this.FullExePath);
        }
        else if (Uri.IsWellFormedUriString(this.FullFilePath, UriKind.Absolute))
        {
          // An absolute URI is shown whole instead of being cut down to its last segment.
          this.PrettyName = this.FullFilePath;
        }
        else
        {
          this.PrettyName = Path.GetFileName(this.FullFilePath);
        }
      }
    }
  }
