namespace Server.Core.Services
{
    /// <summary>
    /// Closes the windows of a source definition once it is removed; it works from its construction on.
    /// </summary>
    public interface ISourceInstanceClosureService
    {
    }
}
