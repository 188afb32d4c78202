/*
 * Negates an int in both directions, so binding a canvas offset through it and back restores the
 * original value.
 */
namespace Client.Controls.Canvas
{
  using System;
  using System.Globalization;
  using System.Windows.Data;

  /// <summary>
  /// Converts a int to its negative. To reverse a subtraction from a canvas position.  
  /// </summary>
  public class IntSignConverter : IValueConverter
  {
    /// <summary>
    /// Convert a int to its negative. 
    /// </summary>
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
      // The value must be a boxed int. Any other type, or null, throws on the unboxing cast.
      return -((int)value);
    }

    /// <summary>
    /// Convert a int to its negative. 
    /// </summary>
    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
      return -((int)value);
    }
  }
}
