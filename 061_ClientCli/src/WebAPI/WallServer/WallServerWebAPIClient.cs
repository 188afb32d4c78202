namespace Client.Cli.WebAPI.WallServer
{
    #pragma warning disable 108 // Suppress "base.MemberwiseClone()' hides inherited member 'object.MemberwiseClone()'" for Object.MemberwiseClone in inherited DTOs
    #pragma warning disable 1591 // Suppress "Missing XML comment for publicly visible type or member"
    
    public partial class WallServerWebAPIClient : IWallServerWebAPIClient
    {
    }

    #pragma warning restore 1591
    #pragma warning restore 108
}
