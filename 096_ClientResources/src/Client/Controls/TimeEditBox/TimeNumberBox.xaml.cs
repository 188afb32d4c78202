/*
 * Keeps the selected hour and minute visible when their popups open. Each popup's Opened handler
 * starts a worker thread that sleeps 10 ms and then queues a scroll call on the application
 * dispatcher, so the scroll itself runs on the UI thread shortly after the Opened event rather
 * than inside it.
 */
using System;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;

namespace Client.Controls.TimeEditBox
{
    /// <summary>
    /// Interaction logic for TimeNumberBox.xaml
    /// </summary>
    public partial class TimeNumberBox : UserControl
    {
        public TimeNumberBox()
        {
            InitializeComponent();
        }

        private void MinutesPopup_OnOpened(object sender, EventArgs e)
        {
            var thread = new Thread(o =>
            {
                Thread.Sleep(10);
                // If there is no current application or dispatcher, nothing is queued and the list
                // is not scrolled.
                Application.Current?.Dispatcher?.BeginInvoke(DispatcherPriority.Normal, new Action(ScrollMinutesList));
            });
            thread.Start();
        }

        private void ScrollMinutesList()
        {
            int index = MinuteList.SelectedIndex;
            MinuteList.ScrollIntoView(MinuteList.Items[index]);
        }


        private void HoursPopup_OnOpened(object sender, EventArgs e)
        {
            var thread = new Thread(o =>
            {
                Thread.Sleep(10);
                Application.Current?.Dispatcher?.BeginInvoke(DispatcherPriority.Normal, new Action(ScrollHoursList));
            });
            thread.Start();
        }

        private void ScrollHoursList()
        {
            int index = HourList.SelectedIndex;
            HourList.ScrollIntoView(HourList.Items[index]);
        }
    }
}
