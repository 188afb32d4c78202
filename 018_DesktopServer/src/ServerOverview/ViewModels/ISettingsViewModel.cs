/*
 * Declares the settings that the server overview binds to. These are the per-provider settings,
 * the command line arguments, the text and background colour for the no-signal and invalid-signal
 * vision states, the streaming port, the browser control choice, Swagger UI and local decoding.
 * Initialise is the only method.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows.Media;
using DesktopServer.Models;
using Shared.Data.Enums;

namespace DesktopServer.ServerOverview.ViewModels
{
    public interface ISettingsViewModel
    {
        ObservableCollection<IProviderCommonSettingsViewModel> ProviderCommonSettingsViewModels { get; }

        ObservableCollection<CommandLineArgument> CommandLineArguments { get; }

        string VisionNoSignalText { get; set; }

        Color VisionNoSignalBackgroundColour { get; set; }

        string VisionInvalidSignalText { get; set; }

        /// <summary>
        /// The port which media will be streamed on
        /// </summary>
        ulong VisionStreamingPort { get; set; }

        Color VisionInvalidSignalBackgroundColour { get; set; }

        bool EnableSwaggerUI { get; set; }

        BrowserControlType BrowserControlType { get; set; }

        /// <summary>
        /// A plain List, so unlike the two collections above, adding or removing options raises no
        /// change notification.
        /// </summary>
        List<BrowserControlType> AvailableBrowserControlTypes { get; }

        bool IsVisionStreamingSupported { get; }

        bool DisableLocalDecoding { get; set; }

        void Initialise();
    }
}
