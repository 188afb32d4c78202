/*
 * Declares how desktop templates are checked for enough cells to hold a set of windows, and the
 * localized header and body used for the size error.
 */
namespace Client.Controls.Templates
{
  using Core.Language.Interface;
  using Core.Language.Interface.Language;

  /// <summary>
  /// IsTemplateLargeEnough works on counts alone, so implementations decide without seeing the
  /// template or the windows.
  /// </summary>
  public interface IDesktopTemplateHandling
  {
    /// <summary>
    /// Gets the header of the invalid template size error
    /// </summary>
    LanguageItem TemplateSizeErrorHeader { get; }

    /// <summary>
    /// Gets the body of the invalid template size error
    /// </summary>
    LanguageItem TemplateSizeErrorBody { get; }

    /// <summary>
    /// Checks if the template is big enough for the windows
    /// </summary>
    /// <param name="windowCount">The amount of windows that need to be in the template</param>
    /// <param name="cellCount">The amount of cells in the template</param>
    /// <returns>True if the template is big enough for the windows</returns>
    bool IsTemplateLargeEnough(int windowCount, int cellCount);
  }
}
