/*
 * Shared base for the browser controls: derived classes supply zoom, scroll and reload, while this
 * class holds the offsets and runs an optional periodic refresh. A threading timer fires on a pool
 * thread, and its callback hands RefreshBrowser to the UI dispatcher, logging any failure.
 */
using System;
using System.Threading;
using System.Windows.Controls;
using Diagnostics.Logging;
using Server.Domain.Enums;
using Server.Provider.BrowserControl.Interfaces;

namespace Server.Provider.BrowserControl.UserControls
{
    public abstract class NordeviaBrowserControl : UserControl, INordeviaBrowserControl
    {
        private Timer refreshTimer;

        public abstract BrowserControlType Type { get; }

        public virtual string Address { get; set; }
        public int RefreshIntervalSeconds { get; private set; }
        public int VerticalPixelOffset { get; protected set; }
        /// <summary>
        /// Not cached: each read calls the derived GetZoomPercentage.
        /// </summary>
        public int ZoomPercentage => GetZoomPercentage();
        public int HorizontalPixelOffset { get; protected set; }

        protected abstract void RefreshBrowser();
        public abstract void SetVerticalPixelOffset(int verticalPixelOffset);
        public abstract void SetZoomPercentage(int zoomPercentage);
        public abstract int GetZoomPercentage();
        public abstract void SetHorizontalPixelOffset(int horizontalPixelOffset);

        protected NordeviaBrowserControl()
        {
            // required to show this content on the UI when parsed to a parent container
            // as Window.Content may not be set up when we parse a reference to this class
            this.DataContext = this;
        }

        /// <summary>
        /// Repeating the current value does nothing. Changing 30 to 60 restarts the existing timer
        /// with no initial wait, so a refresh fires at once and then every 60 s. Passing 0 disposes
        /// the timer, and starting from 0 creates a timer that first fires after one full interval.
        /// </summary>
        public void SetRefreshInterval(int refreshIntervalSeconds)
        {
            if (refreshIntervalSeconds == RefreshIntervalSeconds)
            {
                return;
            }

            if (refreshIntervalSeconds == 0)
            {
                refreshTimer.Dispose();
                refreshTimer = null;
            }
            else if (RefreshIntervalSeconds > 0)
            {
                refreshTimer.Change(TimeSpan.FromSeconds(0), TimeSpan.FromSeconds(refreshIntervalSeconds));
            }
            else
            {
                refreshTimer = new Timer(RefreshTimerCallback, null, TimeSpan.FromSeconds(refreshIntervalSeconds), TimeSpan.FromSeconds(refreshIntervalSeconds));
            }

            RefreshIntervalSeconds = refreshIntervalSeconds;
        }

        private void RefreshTimerCallback(object state)
        {
            try
            {
                // Invoke blocks the pool thread until RefreshBrowser has run on the UI thread.
                Dispatcher.Invoke(new Action(RefreshBrowser));
            }
            catch (Exception e)
            {
                NativeDiagnostics.Exception(e);
            }
        }

        /// <summary>
        /// Only stops the refresh timer; the derived controls call this after releasing their own
        /// browser.
        /// </summary>
        public virtual void Dispose()
        {
            refreshTimer?.Dispose();
        }
    }
}
