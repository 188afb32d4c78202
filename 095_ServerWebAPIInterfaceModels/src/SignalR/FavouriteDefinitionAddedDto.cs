/*
 * Wraps an added favourite definition, labelled by a static Description string shared by the type.
 */
using Server.WebAPI.Interface.Models.Asset;

namespace Server.WebAPI.Interface.Models.SignalR
{
    public class FavouriteDefinitionAddedDto
    {
        public static string Description => "AddedFavouriteDefinition";

        public FavouriteDefinitionDto AddedFavouriteDefinitionDto { get; set; }
    }
}
