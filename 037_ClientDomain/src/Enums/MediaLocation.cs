namespace Client.Domain.Enums
{
    /// <summary>
    /// Enum of media locations
    /// </summary>
    public enum MediaLocation
    {
        GlobalShared = 1,
        LocalToServer = 2,
        Network = 3
    }
}
