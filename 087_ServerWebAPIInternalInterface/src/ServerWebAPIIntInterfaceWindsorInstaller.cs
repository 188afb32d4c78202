/*
 * Derives from the generic BaseWindsorInstaller, passing itself as the type argument, and sets
 * IncludeSubNamespaces to true.
 */
using Core.Utility;

namespace Server.WebAPI.InternalInterface
{
    public class ServerWebAPIIntInterfaceWindsorInstaller : BaseWindsorInstaller<ServerWebAPIIntInterfaceWindsorInstaller>
    {
        protected override bool IncludeSubNamespaces { get; set; } = true;
    }
}
