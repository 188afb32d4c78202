namespace Shared.WebAPI.Extensions
{
    /// <summary>
    /// Application builder extensions of the Web APIs; the wall server's Startup names this class, and calls none of its members yet.
    /// </summary>
    public static class CoreApiApplicationBuilderExtensions
    {
    }
}
