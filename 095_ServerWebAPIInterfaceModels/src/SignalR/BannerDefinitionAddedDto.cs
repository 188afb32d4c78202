/*
 * Wraps an added banner definition; the static Description gives a fixed label for this message
 * type.
 */
using Server.WebAPI.Interface.Models.Asset;

namespace Server.WebAPI.Interface.Models.SignalR
{
    public class BannerDefinitionAddedDto
    {
        public static string Description => "AddedBannerDefinition";

        public BannerDefinitionDto AddedBannerDefinition { get; set; }
    }
}
