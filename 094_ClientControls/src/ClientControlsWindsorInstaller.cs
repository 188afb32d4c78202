/*
 * Lists this assembly's service interfaces with their implementations for the base installer and
 * adds a typed factory for banner region view models. The factory is registered through Castle
 * Windsor's typed factory support before the base class performs its own registrations.
 */
using System.Collections.Generic;

using Castle.MicroKernel.Registration;
using Castle.Windsor;

using Core.Utility;

using Client.Controls.Templates;
using Client.Controls.Canvas;
using Client.Controls.Factory;
using Castle.Facilities.TypedFactory;

namespace Client.Controls
{
    public class ClientControlsWindsorInstaller : BaseWindsorInstaller<ClientControlsWindsorInstaller>
    {
        /// <summary>
        /// Each pair links a service interface to the class that implements it.
        /// </summary>
        protected override List<RegistrationPair> Transients { get; set; } = new List<RegistrationPair>()
        {
            new RegistrationPair(typeof(IDisplayRegionViewModelFactory), typeof(DisplayRegionViewModelFactory)),

            new RegistrationPair(typeof(IBannerRegionViewModel), typeof(BannerRegionViewModel)),

            new RegistrationPair(typeof(ITemplateInfo), typeof(TemplateInfo)),
            new RegistrationPair(typeof(ITemplateListViewModel), typeof(TemplateListViewModel)),

            new RegistrationPair(typeof(IWindowAdornerCommands), typeof(WindowAdornerCommands)),
        };

        protected override void RegisterComponents(IWindsorContainer container)
        {
            // AsFactory has Windsor supply the factory's implementation, so no hand-written class
            // is registered for this interface.
            container.Register(Component.For<IBannerRegionViewModelFactory>().AsFactory());
            base.RegisterComponents(container);
        }

        protected override bool IncludeSubNamespaces { get; set; } = true;
    }
}
