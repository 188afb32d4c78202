/*
 * Exported through MEF so the host can discover it, and registers the web provider and its source
 * property factory in a Castle Windsor kernel.
 */
using System.ComponentModel.Composition;
using Castle.MicroKernel;
using Castle.MicroKernel.Registration;
using Server.Domain.Models.Sources.Definitions;
using Server.Provider.Utility;
using Server.Provider.Utility.Interfaces;
using Server.Provider.Web.Models;

namespace Server.Provider.Web;

[Export(typeof(IProviderRegistration))]
public class WebProviderRegistration : IProviderRegistration
{
    public void Initialize(IKernel container)
    {
        // Registered under its type name, so lookups for the dispatcher named "WebProvider"
        // resolve this provider.
        container.Register(Component.For<ICommandDispatcher>().ImplementedBy<WebProvider>().Named(typeof(WebProvider).Name));
        container.Register(Component.For<IProviderSourcePropertyFactory<IWebSourceDefinition, IWebSourceInstance>>().ImplementedBy<WebProviderSourcePropertyFactory>());
    }
}
