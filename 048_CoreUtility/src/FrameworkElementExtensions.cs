/*
 * Looks up a resource by key from an element and returns it only if it is a Style; a null or empty
 * key throws.
 */
using System.Windows;

namespace Core.Utility
{
    public static class FrameworkElementExtensions
    {
        public static bool TryFindStyle(this FrameworkElement value, string styleName, out Style style)
        {
            ValueGuard.ThrowIfNullOrEmpty(styleName, nameof(styleName));

            style = value.TryFindResource(styleName) as Style;
            return style != null;
        }
    }
}
