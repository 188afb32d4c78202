namespace Shared.Sources.Models
{
    /// <summary>
    /// A source provider plugin, as the <see cref="Services.ISourceProviderPluginFactory"/> instantiates it.
    /// </summary>
    public interface ISourceProviderPlugin
    {
    }
}
