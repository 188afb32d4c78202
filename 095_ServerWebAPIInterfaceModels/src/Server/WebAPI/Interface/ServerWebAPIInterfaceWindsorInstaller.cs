/*
 * Installer built on the shared BaseWindsorInstaller; its one change is to turn the
 * IncludeSubNamespaces option on.
 */
using System.Diagnostics.CodeAnalysis;

using Core.Utility;

namespace Server.WebAPI.Interface
{
    [ExcludeFromCodeCoverage]
    public class ServerWebAPIInterfaceWindsorInstaller : BaseWindsorInstaller<ServerWebAPIInterfaceWindsorInstaller>
    {
        protected override bool IncludeSubNamespaces
        {
            get; set;
        } = true;
    }
}
