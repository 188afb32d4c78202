/*
 * Carries a cropping property's CroppingState and the name of the source it was cropped from.
 */
using Server.WebAPI.Interface.Models.Enums;

namespace Server.WebAPI.Interface.Models.SourceProperties.DtoExtensions
{
    public class SourcePropertyCroppingDto
    {
        public CroppingState CroppingState { get; set; }

        public string OriginalSourceName { get; set; }
    }
}
