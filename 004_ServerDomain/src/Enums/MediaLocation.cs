namespace Server.Domain.Enums
{
    public enum MediaLocation
    {
        NotSet,

        GlobalShared,

        LocalToServer
    }
}
