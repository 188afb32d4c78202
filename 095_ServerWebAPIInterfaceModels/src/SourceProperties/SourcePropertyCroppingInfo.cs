/*
 * Cropping source property; ToString returns the CroppingState member name, or its number if it
 * matches no named member.
 */
using Server.WebAPI.Interface.Models.Enums;

namespace Server.WebAPI.Interface.Models.SourceProperties
{
    public class SourcePropertyCroppingInfo : SourcePropertyInfo
    {
        public CroppingState PropertyValue { get; set; }

        public string OriginalSourceName { get; set; }

        public override string ToString()
        {
            return PropertyValue.ToString();
        }
    }
}
