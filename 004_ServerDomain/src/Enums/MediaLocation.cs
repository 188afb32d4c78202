/*
 * Lists where a media item lives; BannerDefinition and FavouriteDefinition derive only
 * GlobalShared or LocalToServer, from their WallId.
 */
namespace Server.Domain.Enums
{
    public enum MediaLocation
    {
        NotSet,

        GlobalShared,

        LocalToServer,

        ServerLocal,

        ClientLocal,

        URMShare,

        Daltaza,

        Server,

        Network,

        Wall,

        Internal
    }
}
