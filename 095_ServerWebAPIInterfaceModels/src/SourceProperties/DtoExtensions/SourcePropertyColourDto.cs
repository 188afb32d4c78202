/*
 * Carries a colour property's current and default ColourDto values and whether the alpha channel
 * is supported.
 */
using Server.WebAPI.Interface.Models.Osd;

namespace Server.WebAPI.Interface.Models.SourceProperties.DtoExtensions
{
    public class SourcePropertyColourDto
    {
        public ColourDto CurrentValue { get; set; }
        public ColourDto DefaultValue { get; set; }
        public bool SupportsAlpha { get; set; }
    }
}
