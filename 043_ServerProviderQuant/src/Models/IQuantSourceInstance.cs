/*
 * Contract for one opened Quant source: its view model, splash screen, open-failure flag, ids read
 * from its source window, a layout pair, and a PropertyChanged event alongside
 * InitiateSplashScreen.
 */
using System;
using Server.Domain.Models.Sources;
using Server.Domain.Models.Sources.Definitions;
using Server.Provider.Quant.UserControls;
using Server.Provider.Quant.ViewModels;

namespace Server.Provider.Quant.Models
{
    public interface IQuantSourceInstance : ISourceInstance
    {
        QuantSourceViewModel QuantSourceViewModel { get; }
        QuantSplashScreen SplashScreen { get; set; }
        bool WindowFailedToOpen { get; set; }
        IQuantSourceWindow QuantSourceWindow { get; }
        int DesktopId { get; }
        string SourceWindowId { get; }
        int QuantSourceId { get; set; }
        /// <summary>
        /// Nullable, so it has three states: not yet set, false and true.
        /// </summary>
        bool? SplashScreenInitiated { get; set; }
        QuantSourceWindowLayoutPair QuantSourceWindowLayoutPair { get; }
        event EventHandler<EventArgsPropertyChanged<IQuantSourceInstance>> PropertyChanged;
        void InitiateSplashScreen();
    }
}
