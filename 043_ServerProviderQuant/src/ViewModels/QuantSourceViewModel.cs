/*
 * Holds the splash screen's title, details and message type for binding. Every set raises a change
 * notification, even when the value is unchanged. QuantSourceInstance is a plain property and
 * raises none.
 */
using Client.Mvvm;
using Server.Provider.Quant.Enums;
using Server.Provider.Quant.Models;

namespace Server.Provider.Quant.ViewModels
{
    public class QuantSourceViewModel : ViewModelBase
    {
        #region Properties, Indexers

        public IQuantSourceInstance QuantSourceInstance { get; set; }

        public string SplashTitle
        {
            get => splashTitle;
            set
            {
                splashTitle = value;
                OnPropertyChanged(nameof(SplashTitle));
            }
        }

        public string SplashDetails
        {
            get => splashDetails;
            set
            {
                splashDetails = value;
                OnPropertyChanged(nameof(SplashDetails));
            }
        }

        public SplashScreenMessageType SplashScreenMessageType
        {
            get => splashScreenMessageType;
            set
            {
                splashScreenMessageType = value;
                OnPropertyChanged(nameof(SplashScreenMessageType));
            }
        }

        #endregion

        /// <summary>
        /// Backing fields for the notifying properties above.
        /// </summary>
        private string splashTitle;

        private string splashDetails;

        private SplashScreenMessageType splashScreenMessageType;
    }
}
