using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.CompilerServices;

using Castle.MicroKernel.Registration;
using Castle.MicroKernel.SubSystems.Configuration;
using Castle.Windsor;

namespace Core.Utility
{
    /// <summary>
    /// Installs the classes of the namespace (and assembly) of <typeparamref name="T"/> by convention, as
    /// singletons behind all their interfaces; generic definitions, delegates, exceptions, attributes and installers
    /// are left out. The components a subclass registers itself in
    /// <see cref="RegisterComponents"/> come first, then the <see cref="Transients"/>; classes that are already
    /// registered by then are left out of the convention registration.
    /// </summary>
    /// <typeparam name="T">The installer; its assembly and namespace are searched.</typeparam>
    public abstract class BaseWindsorInstaller<T> : IWindsorInstaller
    {
        protected virtual bool IncludeSubNamespaces { get; set; }

        protected virtual bool IncludePrivate { get; set; }

        protected virtual List<RegistrationPair> Transients { get; set; } = new List<RegistrationPair>();

        protected virtual Predicate<Type> Exclusions { get; set; }

        public void Install(IWindsorContainer container, IConfigurationStore store)
        {
            RegisterComponents(container);

            foreach (RegistrationPair pair in Transients ?? new List<RegistrationPair>())
            {
                if (!container.Kernel.HasComponent(pair.Implementation.FullName))
                {
                    container.Register(Component.For(pair.Service).ImplementedBy(pair.Implementation).LifestyleTransient());
                }
            }

            FromAssemblyDescriptor classes = Classes.FromAssembly(typeof(T).Assembly);
            if (IncludePrivate)
            {
                classes = classes.IncludeNonPublicTypes();
            }

            container.Register(classes
                .InNamespace(typeof(T).Namespace, IncludeSubNamespaces)
                .If(type => !type.IsDefined(typeof(CompilerGeneratedAttribute), false)
                            && !type.IsGenericTypeDefinition
                            && !typeof(Delegate).IsAssignableFrom(type)
                            && !typeof(IWindsorInstaller).IsAssignableFrom(type)
                            && !typeof(Exception).IsAssignableFrom(type)
                            && !typeof(Attribute).IsAssignableFrom(type)
                            && (Exclusions == null || !Exclusions(type))
                            && !container.Kernel.HasComponent(type.FullName)
                            && CanLoad(type))
                .WithServiceAllInterfaces());
        }

        protected virtual void RegisterComponents(IWindsorContainer container)
        {
        }

        /// <summary>
        /// A class whose members name assemblies the runtime lacks (WPF under Mono) cannot be registered there.
        /// </summary>
        private static bool CanLoad(Type type)
        {
            try
            {
                type.GetMembers();
                return true;
            }
            catch (Exception e) when (e is TypeLoadException || e is FileNotFoundException)
            {
                return false;
            }
        }
    }
}
