/*
 * Holds a provider type and its default carousel buffer and duration. It raises SaveRequired
 * whenever either default actually changes, so a subscriber can persist the values. No
 * property-change notifications are raised for these values, and setting ProviderType triggers
 * nothing.
 */
using System;
using GalaSoft.MvvmLight;
using Shared.Sources.Enums;

namespace DesktopServer.ServerOverview.ViewModels
{
    public class ProviderCommonSettingsViewModel : ViewModelBase, IProviderCommonSettingsViewModel
    {
        /// <summary>
        /// This field is nullable, so null and zero are different values. Changing between them
        /// counts as a change and raises SaveRequired.
        /// </summary>
        private int? defaultCarouselBuffer;
        private int defaultCarouselDuration;

        public ProviderCommonSettingsViewModel()
        {
        }

        public event EventHandler SaveRequired;

        public ProviderType ProviderType { get; set; }

        public int? DefaultCarouselBuffer
        {
            get => defaultCarouselBuffer;
            set
            {
                if (value == defaultCarouselBuffer)
                {
                    return;
                }

                defaultCarouselBuffer = value;
                SaveRequired?.Invoke(this, EventArgs.Empty);
            }
        }

        public int DefaultCarouselDuration
        {
            get => defaultCarouselDuration;
            set
            {
                if (value == defaultCarouselDuration)
                {
                    return;
                }

                defaultCarouselDuration = value;
                SaveRequired?.Invoke(this, EventArgs.Empty);
            }
        }
    }
}
