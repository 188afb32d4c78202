/*
 * Gives the settings view fixed sample data for the XAML designer. Getters return constants or
 * newly built collections, setters discard their values, and Initialise does nothing, so the
 * designer never touches real settings.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows.Media;
using DesktopServer.Models;
using Shared.Data.Enums;

namespace DesktopServer.ServerOverview.ViewModels.DesignTime
{
    /// <summary>
    /// Every property reads back the same value whatever was last assigned, because each setter
    /// body is empty.
    /// </summary>
    public class DesignTimeSettingsViewModel : ISettingsViewModel
    {
        public DesignTimeSettingsViewModel()
        {
            
        }

        /// <summary>
        /// Assignments are ignored, so a bound toggle always snaps back to true.
        /// </summary>
        public bool EnableSwaggerUI { get => true; set { } }

        public BrowserControlType BrowserControlType { get => BrowserControlType.WebView1; set { } }

        /// <summary>
        /// A new collection is built on each read, so bindings never share an instance between
        /// reads. The samples include one provider with a null buffer, so views show both the set
        /// case and the unset case.
        /// </summary>
        public ObservableCollection<IProviderCommonSettingsViewModel> ProviderCommonSettingsViewModels => new ObservableCollection<IProviderCommonSettingsViewModel>
        {
            new ProviderCommonSettingsViewModel
            {
                DefaultCarouselBuffer = 12,
                DefaultCarouselDuration = 0,
                ProviderType = Shared.Sources.Enums.ProviderType.Layout
            },
            new ProviderCommonSettingsViewModel
            {
                DefaultCarouselBuffer = null,
                DefaultCarouselDuration = 0,
                ProviderType = Shared.Sources.Enums.ProviderType.RemoteDesktop
            },
            new ProviderCommonSettingsViewModel
            {
                DefaultCarouselBuffer = 12,
                DefaultCarouselDuration = 12,
                ProviderType = Shared.Sources.Enums.ProviderType.VisionStreaming
            },
            new ProviderCommonSettingsViewModel
            {
                DefaultCarouselBuffer = 8,
                DefaultCarouselDuration = 7,
                ProviderType = Shared.Sources.Enums.ProviderType.Html
            },
        };

        /// <summary>
        /// Eight name and value pairs, enough to fill a list with more than a handful of rows.
        /// </summary>
        public ObservableCollection<CommandLineArgument> CommandLineArguments => new ObservableCollection<CommandLineArgument>
        {
            new CommandLineArgument("Test 1", "Value 1"),
            new CommandLineArgument("Test 2", "Value 2"),
            new CommandLineArgument("Test 3", "Value 3"),
            new CommandLineArgument("Test 4", "Value 4"),
            new CommandLineArgument("Test 1a", "Value 1a"),
            new CommandLineArgument("Test 2a", "Value 2a"),
            new CommandLineArgument("Test 3a", "Value 3a"),
            new CommandLineArgument("Test 4a", "Value 4a"),
        };

        /// <summary>
        /// Three browser control choices are offered; the selected one always reads as WebView1.
        /// </summary>
        public List<BrowserControlType> AvailableBrowserControlTypes => new List<BrowserControlType>
        {
            BrowserControlType.WebView1,
            BrowserControlType.WebView2,
            BrowserControlType.InternetExplorer
        };

        public bool IsVisionStreamingSupported => true;

        public string VisionNoSignalText { get => "No Signal"; set { } }

        public Color VisionNoSignalBackgroundColour { get => Colors.Red; set { } }

        public string VisionInvalidSignalText { get => "Invalid Signal"; set { } }

        /// <summary>
        /// The port is a ulong here, while the wall view models use ushort ports.
        /// </summary>
        public ulong VisionStreamingPort { get => 8584; set { } }

        public Color VisionInvalidSignalBackgroundColour { get => Colors.Yellow; set { } }

        /// <summary>
        /// Reads false whatever is assigned.
        /// </summary>
        public bool VisionStreamingEnableAutomaticReconnection
        {
            get => false;
            set { }
        }

        public bool DisableLocalDecoding
        {
            get => false;
            set { }
        }

        /// <summary>
        /// Empty, so the designer can call it without loading any settings.
        /// </summary>
        public void Initialise()
        {
        }
    }
}
