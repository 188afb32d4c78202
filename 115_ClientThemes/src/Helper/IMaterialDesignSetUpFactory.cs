using Client.Themes.ViewModels.SubControls;

namespace Client.Themes.Helper
{
    /// <summary>
    /// Creates the theme controls of the settings panel.
    /// </summary>
    public interface IMaterialDesignSetUpFactory
    {
        IDpUserSettingLightDarkToggle CreateDpUserSettingLightDarkToggle();
    }
}
