/*
 * Gives each tab an equal share of a TabControl's ActualWidth, divided among the visible TabItems.
 * For example, with 600 pixels and three of four tabs visible, each gets 200.
 */
using System;
using System.Windows.Controls;
using System.Windows.Data;

namespace Client.Resources.Converters
{
    public class TabSizeConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            var tabControl = values[0] as TabControl;
            // A first value that is not a TabControl yields a boxed integer 0, not a double.
            if (tabControl == null)
                return 0;

            var visibleCount = 0;
            foreach (var item in tabControl.Items)
            {
                var tab = item as TabItem;
                if (tab != null && tab.IsVisible)
                    visibleCount++;
            }

            // With no visible TabItem, the width is split across all items; with no items at all,
            // the full width is returned.
            if (visibleCount == 0)
                visibleCount = tabControl.Items.Count;

            if (visibleCount == 0)
                return tabControl.ActualWidth;

            return tabControl.ActualWidth / visibleCount;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
