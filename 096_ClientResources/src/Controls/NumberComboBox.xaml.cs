/*
 * A number input with a popup list of sizes. The focus handlers open and close the popup, and each
 * opening scrolls the list to a relevant entry. The scroll runs later on the UI dispatcher, queued
 * from a short-lived thread, so it happens after the Opened handler has returned.
 */
namespace Client.Resources.Controls
{
    using System;
    using System.Threading;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Controls.Primitives;
    using System.Windows.Threading;
    using Xceed.Wpf.Toolkit;

    public partial class NumberComboBox : UserControl
    {
        /// <summary>
        /// Both size limits default to 0 and are registered on private fields. The public wrappers
        /// reach them through GetValue and SetValue.
        /// </summary>
        private static readonly DependencyProperty MinSizeProperty = DependencyProperty.Register(
            "MinSize", typeof(int), typeof(NumberComboBox), new PropertyMetadata(0));

        private static readonly DependencyProperty MaxSizeProperty = DependencyProperty.Register(
            "MaxSize", typeof(int), typeof(NumberComboBox), new PropertyMetadata(0));

        public NumberComboBox()
        {
            this.InitializeComponent();
        }

        public int MinSize
        {
            get => (int) this.GetValue(MinSizeProperty);
            set => this.SetValue(MinSizeProperty, value);
        }

        public int MaxSize
        {
            get => (int) this.GetValue(MaxSizeProperty);
            set => this.SetValue(MaxSizeProperty, value);
        }

        private void NumberComboboxBase_OnGotFocus(object sender, RoutedEventArgs e)
        {
            this.SearchFieldPopup.IsOpen = true;
        }

        private void NumberComboboxBase_OnLostFocus(object sender, RoutedEventArgs e)
        {
            this.SearchFieldPopup.IsOpen = false;
        }

        private void SearchFieldPopup_OnOpened(object sender, EventArgs e)
        {
            // The worker waits 10 ms, then posts ScrollFontList at Normal priority, because only
            // the dispatcher thread may touch FontSizeList. With no current Application, nothing
            // is posted.
            var _thread = new Thread((o =>
                {
                    Thread.Sleep(10);
                    var action = new Action(this.ScrollFontList);
                    System.Windows.Application.Current?.Dispatcher?.BeginInvoke(DispatcherPriority.Normal, action);
                }));

            _thread.Start();
        }

        private void ScrollFontList()
        {
            var index = this.FontSizeList.SelectedIndex;

            // With no selected item, the index is picked from the current value: below 14 gives
            // the first item, 14 to 23 the middle one, and 24 or more the last. For example, with
            // 9 items a value of 18 picks index 4.
            if (index == -1)
            {
                var numberComboboxBase = this.NumberComboboxBase;

                // A null value or an empty list leaves the scroll position unchanged.
                if (numberComboboxBase?.Value == null || this.FontSizeList.Items.Count == 0)
                {
                    return;
                }

                var value = numberComboboxBase.Value;

                if (value >= 14)
                {
                    if (value >= 24)
                    {
                        index = this.FontSizeList.Items.Count-1;
                    }
                    else
                    {
                        index = this.FontSizeList.Items.Count / 2;
                    }
                }
                else
                {
                    index = 0;
                }
            }

            this.FontSizeList.ScrollIntoView(this.FontSizeList.Items[index]);
        }
    }
}
