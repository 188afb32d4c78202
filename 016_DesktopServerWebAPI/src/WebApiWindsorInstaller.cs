/*
 * A Windsor installer that stores its container in the static Container field, which
 * Startup.ConfigureServices reads to copy services into ASP.NET Core DI. It also registers the
 * HTTP context accessors and two translators explicitly. Private types and subnamespaces are
 * switched on through the two overridden flags.
 */
using Castle.Core.Configuration;
using Castle.MicroKernel;
using Castle.MicroKernel.Registration;
using Castle.Windsor;
using Castle.Windsor.Configuration.Interpreters;
using Core.Utility.Interfaces;
using DesktopServer.WebAPI.Translators;
using Microsoft.AspNetCore.Http;
using Shared.WebAPI.Utility;

namespace DesktopServer.WebAPI
{
    public class WebApiWindsorInstaller : global::Core.Utility.BaseWindsorInstaller<WebApiWindsorInstaller>
    {
        public static IWindsorContainer Container;
        protected override void RegisterComponents(IWindsorContainer container)
        {
            // This must run before Startup.ConfigureServices, because that method reads Container
            // and would hit a null field otherwise.
            Container = container;
            // IsDefault makes this wrapper the implementation resolved for
            // IHttpContextAccessorWrapper when there are other registrations of that interface.
            Container.Register(
                Component
                    .For<IHttpContextAccessorWrapper>()
                    .ImplementedBy<HttpContextAccessorWrapper>()
                    .IsDefault());

            
            Container.Register(
                Component
                    .For<IHttpContextAccessor>()
                    .ImplementedBy<HttpContextAccessor>());

            Container.Register(
                Component
                    .For<IDesktopServerInformationTranslator>()
                    .ImplementedBy<DesktopServerInformationTranslator>());

            Container.Register(
                Component
                    .For<IWallTranslator>()
                    .ImplementedBy<WallTranslator>());
        }

        protected override bool IncludePrivate { get; set; } = true;
        protected override bool IncludeSubNamespaces { get; set; } = true;
    }
}
