using Client.Mvvm;
using Client.Themes.Models;
using GalaSoft.MvvmLight.Messaging;

namespace Client.Themes.ViewModels.SubControls
{
    /// <summary>
    /// The light/dark switch of the user settings panel: flipping it announces the new base theme;
    /// SetUp makes it follow changes announced elsewhere.
    /// </summary>
    public class DpUserSettingLightDarkToggle : ViewModelBase, IDpUserSettingLightDarkToggle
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

        public void SetUp()
        {
            Messenger.Default.Register<LightDarkThemeChangeEventArg>(this, message =>
            {
                if (this.isDarkTheme != message.IsDarkTheme)
                {
                    this.isDarkTheme = message.IsDarkTheme;
                    this.OnPropertyChanged(nameof(this.IsDarkTheme));
                }
            });
        }
    }
}
