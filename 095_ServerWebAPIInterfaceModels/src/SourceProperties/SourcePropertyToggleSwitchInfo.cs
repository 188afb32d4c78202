/*
 * Two-state switch property with a bool value, a default, and text labels for the left and right
 * sides; ToString gives "True" or "False".
 */
namespace Server.WebAPI.Interface.Models.SourceProperties
{
    public class SourcePropertyToggleSwitchInfo : SourcePropertyInfo
    {
        public bool PropertyValue { get; set; }

        public bool DefaultValue { get; set; }

        public string RightHandLabel { get; set; }
        public string LeftHandLabel { get; set; }

        public override string ToString()
        {
            return PropertyValue.ToString();
        }
    }
}
