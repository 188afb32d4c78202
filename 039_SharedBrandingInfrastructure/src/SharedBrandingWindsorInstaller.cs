/*
 * Registers BrandingBootstrapper as one component serving both IBrandingBootstrapper and
 * IThemeSelector, so under Windsor's default singleton lifestyle both resolve to the same
 * initialised instance.
 */
using Castle.MicroKernel.Registration;
using Castle.Windsor;
using Core.Utility;

namespace Shared.Branding.Infrastructure
{
    public class SharedBrandingWindsorInstaller : BaseWindsorInstaller<SharedBrandingWindsorInstaller>
    {
        protected override void RegisterComponents(IWindsorContainer container)
        {
            container.Register(Component.For<IBrandingBootstrapper, IThemeSelector>()
                                        .ImplementedBy<BrandingBootstrapper>());
        }

        protected override bool IncludeSubNamespaces { get; set; } = true;
    }
}
