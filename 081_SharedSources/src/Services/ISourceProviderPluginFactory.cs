using System;
using Shared.Sources.Models;

namespace Shared.Sources.Services
{
    /// <summary>
    /// Service responsible for instantiating instances of <see cref="Models.ISourceProviderPlugin"/>.
    /// </summary>
    public interface ISourceProviderPluginFactory
    {
        /// <summary>
        /// Instantiates an instance of <see cref="ISourceProviderPlugin"/> for the specified <see cref="Type"/>.
        /// </summary>
        /// <param name="sourceProviderPluginType">
        /// Type of source provider plugin to instantiate.  Must confrom to type <see cref="ISourceProviderPlugin"/>.
        /// </param>
        /// <returns>
        /// Instance of <see cref="ISourceProviderPlugin"/>.  Note that this method never returns null, however it 
        /// may still throw exceptions if instantiation fails.
        /// </returns>
        ISourceProviderPlugin InstantiateSourceProviderPluginForType(Type sourceProviderPluginType);
    }
}
