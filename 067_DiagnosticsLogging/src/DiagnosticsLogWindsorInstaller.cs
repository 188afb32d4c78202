/*
 * Registers this library's classes with a Castle Windsor container as singletons, each exposed
 * through its default interfaces, so for example EventLogger resolves as IEventLogger.
 */
using Castle.MicroKernel.Registration;
using Castle.MicroKernel.SubSystems.Configuration;
using Castle.Windsor;
using System;
using System.Collections.Generic;

namespace Diagnostics.Logging
{
    public class DiagnosticsLogWindsorInstaller : IWindsorInstaller
    {
        public void Install(IWindsorContainer container, IConfigurationStore store)
        {
            RegisterTransients(container, new List<Tuple<Type, Type>>());
            // The true argument also takes in sub-namespaces, so LoggingConfigurationService in
            // the Services namespace is registered as ILoggingConfigurationService too.
            container.Register(
                Classes.FromAssemblyInThisApplication()
                    .Where(Component.IsInSameNamespaceAs(typeof(DiagnosticsLogWindsorInstaller), true))
                    .WithService.DefaultInterfaces()
                    .LifestyleSingleton());

        }

        /// <summary>
        /// Each pair registers a service against its implementation, with a new instance created on
        /// every resolve.
        /// </summary>
        private static void RegisterTransients(
            IWindsorContainer container, IEnumerable<Tuple<Type, Type>> typePairs)
        {
            foreach ((Type serviceType, Type implementationType) in typePairs)
            {
                container.Register(
                    Component.For(serviceType)
                        .ImplementedBy(implementationType)
                        .LifestyleTransient());
            }
        }
    }
}
