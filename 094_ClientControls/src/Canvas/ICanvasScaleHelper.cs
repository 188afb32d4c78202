using System.Windows;

namespace Client.Controls.Canvas
{
  using System.Windows.Media;
  using Core.Utility;

  /// <summary>
  /// Provides a mechanism to share canvas scale properties.
  /// </summary>
  public interface ICanvasScaleHelper
  {
    #region Properties

    /// <summary>
    /// Gets or sets the FontSize property
    /// </summary>
    double FontSize { get; set; }

    /// <summary>
    /// Gets or sets the resize grip size used for the window corners.
    /// </summary>
    double WindowResizeGrip { get; set; }

    /// <summary>
    /// Gets or sets the margin for the resize grip (this is separate because the grip gets bigger then the window corners
    /// </summary>
    double WindowResizeGripMargin { get; set; }

    /// <summary>
    /// Gets or sets the resize grip margin.
    /// </summary>
    double ResizeGripMargin { get; set; }

    /// <summary>
    /// Gets or sets the resize thumb size for a window.
    /// </summary>
    double ResizeThumbSize { get; set; }


    #endregion // Properties


    /// <summary>
    /// Gets or sets the encapsulation object to keep the inverse of the transform 
    /// from the window to the canvas.
    /// </summary>
    GeneralTransform InverseTransform { get; set; }

    /// <summary>
    /// Gets or sets the encapsulation object to keep the inverse of the transform from
    /// the window to the canvas before the scale in.
    /// It is used to reset values when moving to an unscaled view. 
    /// </summary>
    /// <see cref="SetupScaleFactors"/>
    GeneralTransform OriginalInverseTransform { get; set; }

    /// <summary>
    /// Sets up shared scale values for a canvas adorner scale host.
    /// </summary>
    /// <param name="scaledAdornerBorder">The canvas AdornerBorder that is used to retrieve the scale host.</param>
    void SetupScaleFactors(FrameworkElement scaledAdornerBorder);
  }
}
