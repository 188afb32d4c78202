/*
 * Registers the wall controller's services in a Castle Windsor container by filling in the
 * settings that BaseWindsorInstaller declares. The Transients list maps interfaces to
 * implementations, and many pairs share INotificationProvider, so that one interface gets several
 * notification provider implementations. RegisterComponents adds the registrations that need more
 * than a plain pair: a dependency override, or one component serving two interfaces.
 */
using Castle.MicroKernel.Registration;
using Castle.Windsor;
using Core.Utility;
using NativeAPIs.VfxEasy.Borders.Factories;
using NativeAPIs.VfxManaged;
using NativeAPIs.VfxManaged.Borders;
using Server.Service.WallController.Authorisation.Initialization;
using Server.Service.WallController.Authorisation.Initialization.General;
using Server.Service.WallController.Authorisation.SecurityService;
using Server.Service.WallController.Interface.Authorisation.SecurityService;
using Server.Service.WallController.Interface.Notification;
using Server.Service.WallController.Notification;
using Server.Service.WallController.Notification.NotificationProviders;
using Server.Service.WallController.Operations.Carousel;
using Server.Service.WallController.Operations.Carousel.Interfaces;
using Server.Service.WallController.Operations.OSD;
using Server.Service.WallController.Operations.Windows;
using Server.Service.WallController.Operations.Windows.Interfaces;
using Server.Service.WallController.SecurityService;
using Server.Service.WallController.Validation;
using System;
using System.Collections.Generic;

namespace Server.Service.WallController
{
    /// <summary>
    /// Supplies interface-to-implementation pairs, namespace settings and explicit registrations to
    /// the shared Windsor installer base.
    /// </summary>
    public class ServerWallControllerWindsorInstaller : BaseWindsorInstaller<ServerWallControllerWindsorInstaller>
    {
        /// <summary>
        /// Each pair maps an interface to its implementation; the repeated INotificationProvider
        /// entries give that one service a separate implementation for each kind of failure or
        /// event notified.
        /// </summary>
        protected override List<RegistrationPair> Transients { get; set; } = new List<RegistrationPair>
        {
            new RegistrationPair(typeof(IProviderNotification), typeof(ProviderNotification)),
            new RegistrationPair(typeof(ITemplateCellNotification), typeof(TemplateCellNotification)),
            new RegistrationPair(typeof(IHardwareNotification), typeof(HardwareNotification)),
            new RegistrationPair(typeof(ITemplateCellSizeValidation), typeof(TemplateCellSizeValidation)),
            new RegistrationPair(typeof(IOsdFactory), typeof(OsdFactory)),

            new RegistrationPair(typeof(INotificationProvider), typeof(MissingSourceNotificationProvider)),
            new RegistrationPair(typeof(INotificationProvider), typeof(ComponentExceptionNotificationProvider)),
            new RegistrationPair(typeof(INotificationProvider), typeof(SecurityNotificationProvider)),
            new RegistrationPair(typeof(INotificationProvider), typeof(LicensingNotificationProvider)),
            new RegistrationPair(typeof(INotificationProvider), typeof(ProviderDisabledExceptionHandling)),
            new RegistrationPair(typeof(INotificationProvider), typeof(UnlicencedUrmOperationNotificationProvider)),
            new RegistrationPair(typeof(INotificationProvider), typeof(AddSourceFailureNotificationProvider)),
            new RegistrationPair(typeof(INotificationProvider), typeof(OpenSourceFailureNotificationProvider)),
            new RegistrationPair(typeof(INotificationProvider), typeof(OemNotificationProvider)),
            new RegistrationPair(typeof(INotificationProvider), typeof(ChildWallFailureNotificationProvider)),
            new RegistrationPair(typeof(INotificationProvider), typeof(AdminServiceFailureNotificationProvider)),
            new RegistrationPair(typeof(INotificationProvider), typeof(TemplateSizeNotificationProvider)),
            new RegistrationPair(typeof(INotificationProvider), typeof(VncSourceErrorNotificationProvider)),
            new RegistrationPair(typeof(INotificationProvider), typeof(MsWordSourceErrorNotificationProvider)),
            new RegistrationPair(typeof(INotificationProvider), typeof(LayoutFileNotFoundNotificationProvider)),
            new RegistrationPair(typeof(INotificationProvider), typeof(InvalidSourceOperationNotificationProvider)),
            new RegistrationPair(typeof(INotificationProvider), typeof(OsdExceptionNotificationProvider)),
            new RegistrationPair(typeof(INotificationProvider), typeof(ColouredBordersNotificationProvider)),
            new RegistrationPair(typeof(INotificationProvider), typeof(StreamOperationNotificationProvider))
        };

        protected override bool IncludeSubNamespaces { get; set; } = true;

        /// <summary>
        /// Any type whose namespace contains "Authorisers" anywhere in its text is excluded, so
        /// nested namespaces below an Authorisers namespace match as well.
        /// </summary>
        protected override Predicate<Type> Exclusions { get; set; } = type => type.Namespace.Contains("Authorisers");

        /// <summary>
        /// Explicit registrations for components that the pair list cannot express, because they
        /// need a dependency bound to a chosen component or expose more than one service.
        /// </summary>
        protected override void RegisterComponents(IWindsorContainer container)
        {
            // WrappedExceptionNotificationFactory is itself an INotificationFactory and also
            // depends on one, so its dependency is bound to the NotificationFactory component;
            // without this, resolving the dependency could come back to the wrapper itself.
            container.Register(Component.For<INotificationFactory>().ImplementedBy<WrappedExceptionNotificationFactory>()
                .DependsOn(Dependency.OnComponent(typeof(INotificationFactory), typeof(NotificationFactory))));

            container.Register(Component.For<IWindowBorderFactory>().ImplementedBy<WindowBorderFactory>()
                .DependsOn(Dependency.OnComponent(typeof(IWindowBorderFactory), typeof(WindowBorderFactory))));

            container.Register(Component.For<IVfxManagedBorders>().ImplementedBy<VfxManaged>());

            container.Register(Component.For<ICarouselUpdateService>().ImplementedBy<CarouselSourceService>());

            container.Register(Component.For<ISecurityCreationIntialisation>().ImplementedBy<SecurityCreationInitialisation>());
            container.Register(Component.For<ISecurityInitialisation>().ImplementedBy<SecurityInitialisation>());

            container.Register(Component.For<IMoveWindowOperations>().ImplementedBy<MoveWindowOperations>());

            // One registration forwards both ISecurityAdminService and IServiceEndpointAddress to
            // SecurityAdminServiceProxy, so both interfaces resolve through the same component.
            container.Register(Component.For<ISecurityAdminService, IServiceEndpointAddress>().ImplementedBy<SecurityAdminServiceProxy>());
        }
    }
}
