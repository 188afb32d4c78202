/*
 * Declares the user settings view model: user, version and toggle properties, language, target
 * resolution and window style choices backed by lists of EnumItem<string>, integer capture quality
 * and update interval, and commands for resets, cache clearing and server discovery. Initialise
 * takes no arguments.
 */
using Client.Domain.Models;
using Client.WallController;
using Client.WallController.Helpers;
using System;
using System.Collections.Generic;
using System.Windows.Input;

namespace Client.Shell.ViewModels
{
    public interface IUserSettingsViewModel
    {
        /// <summary>
        /// Settable delegate that takes and returns a bool, so the owner of this view model assigns
        /// it from outside.
        /// </summary>
        Func<bool, bool> SetBusyIndicator { get; set; }
        string LoggedOnUser { get; set; }
        string ApplicationVersion { get; set; }
        bool ShowGuidedTour { get; set; }
        bool EnableLogging { get; set; }
        List<EnumItem<string>> ListOfWindowStyles { get; }
        List<EnumItem<string>> ApplicationLanguageList { get; set; }
        string ApplicationLanguage { get; set; }
        List<EnumItem<string>> TargetResolutionList { get; }
        string TargetResolution { get; set; }
        bool IsTargetAutomatic { get; }
        int CaptureQuality { get; set; }
        int UpdateInterval { get; set; }
        string DefaultWindowStyle { get; set; }
        ICommand ResetToDefaultWindowStyle { get; }
        ICommand ResetToDefaultWindowHeight { get; }
        ICommand ResetToDefaultWindowWidth { get; }
        ICommand ClearAddressCache { get; }
        ICommand OpenCurrentReadMe { get; }
        ICommand RefreshServerDiscovery { get; }
        /// <summary>
        /// Default window height and width are exposed as strings, not numbers.
        /// </summary>
        string DefaultWindowHeight { get; set; }
        string DefaultWindowWidth { get; set; }

        void Initialise();
    }
}
