/*
 * Turns a bound GeneralTransform into a Transform so it can be used where WPF needs a Transform,
 * such as LayoutTransform. Values of any other type, including null, pass through unchanged, and
 * conversion is one-way.
 */
namespace Client.Controls.Canvas
{
  using System;
  using System.Diagnostics.CodeAnalysis;
  using System.Globalization;
  using System.Windows.Data;
  using System.Windows.Media;

  /// <summary>
  /// Convert a GeneralTransform (produced by converting a Point) to a type Transform (required for LayoutTransform)
  /// </summary>
  [SuppressMessage("ReSharper", "RedundantCast", Justification = "The cast is required.", MessageId = "System.Windows.Media.Transform")]
  public class LayoutTransformConverter : IValueConverter
  {
    /// <summary>
    /// Convert
    /// </summary>
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
      GeneralTransform generalTransform = value as GeneralTransform;

      if (null == generalTransform)
      {
        // Non-transform input, null included, is returned as-is rather than rejected.
        return value;
      }

      // This explicit cast throws InvalidCastException when the GeneralTransform is not a
      // Transform subclass, for example a GeneralTransformGroup.
      return (Transform)generalTransform;
    }

    /// <summary>
    /// Convert Back
    /// </summary>
    [SuppressMessage("Microsoft.Usage", "CA1806:DoNotIgnoreMethodResults", MessageId = "System.Windows.Media.Transform.Inverse")]
    [SuppressMessage("Microsoft.Usage", "CA2208:InstantiateArgumentExceptionsCorrectly", MessageId = "3#")]
    [SuppressMessage("Microsoft.Design", "CA1065:DoNotRaiseExceptionsInUnexpectedLocations")]
    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
      // Only one-way bindings are supported, so any write back through this converter throws.
      throw new NotSupportedException();
    }
  }
}
