namespace Client.Themes.ViewModels.SubControls
{
    /// <summary>
    /// The light/dark switch of the user settings panel.
    /// </summary>
    public interface IDpUserSettingLightDarkToggle
    {
        bool IsDarkTheme { get; set; }

        void SetUp();
    }
}
