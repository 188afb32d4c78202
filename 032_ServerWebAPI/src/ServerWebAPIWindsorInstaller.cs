/*
 * Registers the HTTP context accessor and its wrapper in a Windsor container, and keeps that
 * container in a static field. Code that is not resolved through Windsor, such as the web host
 * startup and the control service, can then reach the same container.
 */
using Castle.MicroKernel.Registration;
using Castle.Windsor;
using Core.Utility;
using Core.Utility.Interfaces;
using Microsoft.AspNetCore.Http;
using Shared.WebAPI.Utility;

namespace Server.WebAPI
{
    public class ServerWebAPIWindsorInstaller : BaseWindsorInstaller<ServerWebAPIWindsorInstaller>
    {
        public static IWindsorContainer Container;

        protected override bool IncludeSubNamespaces { get; set; } = true;

        protected override void RegisterComponents(IWindsorContainer container)
        {
            // Container stays null until this runs. Startup.ConfigureServices and
            // WebApiControlService.StartAsync both read it, so the installer must run before
            // either of them.
            Container = container;

            container.Register(Component.For<IHttpContextAccessorWrapper>().ImplementedBy<HttpContextAccessorWrapper>());
            container.Register(Component.For<IHttpContextAccessor>().ImplementedBy<HttpContextAccessor>() );
        }
    }
}
