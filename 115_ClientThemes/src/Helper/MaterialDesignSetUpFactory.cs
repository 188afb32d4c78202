using Client.Themes.ViewModels.SubControls;

namespace Client.Themes.Helper
{
    public class MaterialDesignSetUpFactory : IMaterialDesignSetUpFactory
    {
        public IDpUserSettingLightDarkToggle CreateDpUserSettingLightDarkToggle()
        {
            return new DpUserSettingLightDarkToggle();
        }
    }
}
