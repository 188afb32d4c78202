using System.ComponentModel;

namespace Client.Shell.ViewModels
{
    /// <summary>
    /// The ViewModel for SplashScreen
    /// </summary>
    public class SplashScreenViewModel : INotifyPropertyChanged
    {
        /// <summary>
        /// Text to change in splash screen
        /// </summary>
        private string loadingText;

        /// <summary>
        /// Initializes a new instance of the <see cref="SplashScreenViewModel"/> class.
        /// </summary>
        public SplashScreenViewModel()
        {
        }

        /// <summary>
        /// PropertyChanged Event
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Gets or sets Text to display on splash screen
        /// </summary>
        public string LoadingText
        {
            get
            {
                return this.loadingText;
            }

            set
            {
                this.loadingText = value;
                Changed("LoadingText");
            }
        }

        /// <summary>
        /// PropertyChanged event.
        /// </summary>
        /// <param name="name">Name of the property.</param>
        public void Changed(string name)
        {
            this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
        }
    }
}
