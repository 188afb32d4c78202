using System.Windows;
using System.Windows.Media;

namespace Core.Windows.Utility
{
    /// <summary>
    /// Walks up the tree of a WPF element to find an ancestor of a given type.
    /// </summary>
    public static class VisualTreeHelper
    {
        /// <summary>
        /// Finds the nearest ancestor of type <typeparamref name="T"/>; when a name is given, the nearest one with that name.
        /// </summary>
        public static T FindParent<T>(this DependencyObject child, string name = null) where T : DependencyObject
        {
            DependencyObject parent = GetParentObject(child);
            while (parent != null)
            {
                if (parent is T typed && (string.IsNullOrEmpty(name) || (parent as FrameworkElement)?.Name == name))
                {
                    return typed;
                }

                parent = GetParentObject(parent);
            }

            return null;
        }

        /// <summary>
        /// Finds the nearest ancestor of type <typeparamref name="T"/>, or null where there is none or no element is given.
        /// </summary>
        public static T TryFindParent<T>(this DependencyObject child) where T : DependencyObject
        {
            return child == null ? null : child.FindParent<T>();
        }

        private static DependencyObject GetParentObject(DependencyObject child)
        {
            if (child == null)
            {
                return null;
            }

            if (child is ContentElement contentElement)
            {
                return ContentOperations.GetParent(contentElement) ?? (contentElement as FrameworkContentElement)?.Parent;
            }

            if (child is Visual || child is System.Windows.Media.Media3D.Visual3D)
            {
                return System.Windows.Media.VisualTreeHelper.GetParent(child) ?? LogicalTreeHelper.GetParent(child);
            }

            return LogicalTreeHelper.GetParent(child);
        }
    }
}
