/*
 * Holds the status bar texts that a view binds to, and raises PropertyChanged whenever one of them
 * is set. The constructor sets the active-tab text to a localised default and clears the live and
 * layout texts. After that, SetOpenLayoutInfo rebuilds the layout text from an OpenLayoutInfo's
 * name, dirty flag and local-ownership flags. Every visible label comes from the translation
 * service, with an English default passed alongside each id.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Client.Domain.Models;
using Client.WallController.Windows.Interfaces;
using Core.Language.Interface.Language;
using Core.Utility;

namespace Client.Shell.ViewModels
{
    public class StatusBarViewModel : INotifyPropertyChanged
    {
        private readonly ITranslate translations;
        private string activeTabInfoStatus;
        private string liveInfoStatus;
        private string layoutDisplayInfo;

        public StatusBarViewModel(IWindowPropertiesViewModel windowPropertiesViewModel, ITranslate translations)
        {
            this.translations = translations;
            ValueGuard.ThrowIfNull(windowPropertiesViewModel, nameof(windowPropertiesViewModel));

            ActiveTabInfoStatus = translations.Application("0019", "Home");
            LiveTabInfoStatus = string.Empty;

            WindowPropertiesViewModel = windowPropertiesViewModel;
            LayoutDisplayInfo = string.Empty;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// The view model of the currently active window for the current wall control instance
        /// </summary>
        public IWindowPropertiesViewModel WindowPropertiesViewModel { get; }

        /// <summary>
        /// Gets or sets the text to display for the status bar
        /// </summary>
        public string ActiveTabInfoStatus
        {
            get => activeTabInfoStatus;
            set
            {
                activeTabInfoStatus = value;
                OnPropertyChanged(nameof(ActiveTabInfoStatus));
            }
        }

        /// <summary>
        /// Gets the text to display for the status bar live components only
        /// </summary>
        public string LiveTabInfoStatus
        {
            get => liveInfoStatus;
            // The setter is private, so outside code can only read the live text, and this class
            // only ever sets it to empty.
            private set
            {
                liveInfoStatus = value;
                OnPropertyChanged(nameof(LiveTabInfoStatus));
            }
        }

        /// <summary>
        /// Displays the name of the active layout in the corner of the status bar
        /// </summary>
        public string LayoutDisplayInfo
        {
            get => layoutDisplayInfo;
            private set
            {
                layoutDisplayInfo = value;
                OnPropertyChanged(nameof(LayoutDisplayInfo));
            }
        }

        /// <summary>
        /// Builds the text in order: a " - " prefix, the localised layout label and the name, " *"
        /// when there are unsaved changes, then a local tag chosen by ownership. Example with the
        /// default texts: name Main, dirty, local, not locally owned gives " - LAYOUT: Main *
        /// [Local Read-only]".
        /// </summary>
        public void SetOpenLayoutInfo(OpenLayoutInfo openLayoutInfo)
        {
            // An empty name clears the corner text and skips every translation lookup, so no bare
            // " - LAYOUT:" prefix is shown.
            if (openLayoutInfo.LayoutName == string.Empty)
            {
                LayoutDisplayInfo = string.Empty;
                return;
            }

            var displayInfo = $" - {translations.Element("StatusBarInformation", "0003", "LAYOUT:")} {openLayoutInfo.LayoutName}";

            if (openLayoutInfo.IsDirty)
                displayInfo += " *";

            // Ownership is only consulted for local layouts, so a non-local layout gets no tag
            // whatever LocallyOwned holds.
            if (openLayoutInfo.IsLocalLayout)
            {
                if (openLayoutInfo.LocallyOwned)
                    displayInfo += $" {translations.Element("StatusBarInformation", "0002", "[Local Updateable]")}";
                else
                    displayInfo += $" {translations.Element("StatusBarInformation", "0001", "[Local Read-only]")}";
            }

            LayoutDisplayInfo = displayInfo;
        }

        /// <summary>
        /// Every setter in this class passes its name explicitly, so CallerMemberName only matters
        /// for a call that omits it.
        /// </summary>
        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
