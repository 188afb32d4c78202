namespace Client.Themes.Models
{
    /// <summary>
    /// Sent through the messenger when the client switches between its light and dark base theme,
    /// so that views drawing their own brushes can pick them up again.
    /// </summary>
    public class LightDarkThemeChangeEventArg
    {
        public LightDarkThemeChangeEventArg(bool isDarkTheme)
        {
            this.IsDarkTheme = isDarkTheme;
        }

        public bool IsDarkTheme { get; }
    }
}
