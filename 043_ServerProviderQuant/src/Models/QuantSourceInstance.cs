/*
 * Source instance for a Quant source. It wraps the source definition and its view model and reads
 * the desktop and window ids from the definition's current source window. It raises
 * PropertyChanged whenever SplashScreenInitiated is assigned, which InitiateSplashScreen does by
 * setting it to true.
 */
using System;
using Server.Domain.Models.Sources;
using Server.Domain.Models.Sources.Definitions;
using Server.Provider.Quant.UserControls;
using Server.Provider.Quant.ViewModels;

namespace Server.Provider.Quant.Models
{
    public class QuantSourceInstance : SourceInstance<IQuantSourceDefinition>, IQuantSourceInstance
    {
        public QuantSourceInstance(IQuantSourceDefinition sourceDefinition,
            QuantSourceViewModel quantSourceViewModel) : base(sourceDefinition)
        {
            QuantSourceViewModel = quantSourceViewModel;
        }

        public QuantSourceViewModel QuantSourceViewModel { get; }
        public QuantSplashScreen SplashScreen { get; set; }
        public bool WindowFailedToOpen { get; set; }

        /// <summary>
        /// Read from the definition on every access; with no source window, this id falls back to 0
        /// and SourceWindowId below falls back to an empty string.
        /// </summary>
        public int DesktopId => SourceDefinition.QuantSourceWindow?.ScDId ?? 0;

        public string SourceWindowId => SourceDefinition.QuantSourceWindow?.SwIdStr ?? string.Empty;

        public IQuantSourceWindow QuantSourceWindow => SourceDefinition.QuantSourceWindow;
        public int QuantSourceId { get; set; }

        public event EventHandler<EventArgsPropertyChanged<IQuantSourceInstance>> PropertyChanged;

        public bool? SplashScreenInitiated
        {
            get => splashScreenInitiated;
            set
            {
                // The event fires on every assignment, even when the value is unchanged, so each
                // call to InitiateSplashScreen raises it again.
                splashScreenInitiated = value;
                PropertyChanged?.Invoke(this, new EventArgsPropertyChanged<IQuantSourceInstance>(this));
            }
        }

        public QuantSourceWindowLayoutPair QuantSourceWindowLayoutPair { get; set; }

        public void InitiateSplashScreen()
        {
            SplashScreenInitiated = true;
        }

        private bool? splashScreenInitiated;
    }
}
