using Client.Mvvm;
using Client.Themes.Models;
using GalaSoft.MvvmLight.Messaging;

namespace Client.Themes.ViewModels
{
    /// <summary>
    /// The client's current base theme (light or dark). Initialize announces it once at start-up;
    /// every later change of IsDarkTheme is announced again.
    /// </summary>
    public class ThemeViewModel : ViewModelBase
    {
        private bool isDarkTheme;

        public bool IsDarkTheme
        {
            get => this.isDarkTheme;
            set
            {
                if (this.isDarkTheme == value)
                {
                    return;
                }

                this.isDarkTheme = value;
                this.OnPropertyChanged();
                Messenger.Default.Send(new LightDarkThemeChangeEventArg(value));
            }
        }

        public void Initialize()
        {
            Messenger.Default.Register<LightDarkThemeChangeEventArg>(this, message => this.IsDarkTheme = message.IsDarkTheme);
            Messenger.Default.Send(new LightDarkThemeChangeEventArg(this.isDarkTheme));
        }
    }
}
