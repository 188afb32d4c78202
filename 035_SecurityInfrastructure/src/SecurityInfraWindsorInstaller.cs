using System.Collections.Generic;
using Castle.MicroKernel.Registration;
using Castle.Windsor;
using Core.Utility;
using SecurityInfrastructure.Factories;
using SecurityInfrastructure.Operations;

namespace SecurityInfrastructure
{
    /// <summary>
    /// Windsor Container Registration for Security service Infrastructure library.
    /// </summary>
    public class SecurityInfraWindsorInstaller : BaseWindsorInstaller<SecurityInfraWindsorInstaller>
    {
        /// <summary>
        /// Gets or sets Transient records of object to be registered for creation everytime resolve is called.
        /// </summary>
        protected override List<RegistrationPair> Transients { get; set; } = new List<RegistrationPair>
        {
            new RegistrationPair(typeof(IDomainProxy), typeof(DomainProxy)),
            new RegistrationPair(typeof(ISecurityPermissionFactory), typeof(SecurityPermissionFactory)),
            new RegistrationPair(typeof(ISecurityUserFactory), typeof(SecurityUserFactory)),
            new RegistrationPair(typeof(ISecurityRoleFactory), typeof(SecurityRoleFactory))
        };

        /// <summary>
        /// Gets or sets a value indicating whether this Installer should search sub namespaces or just the install namespace.
        /// Should sub namespaces be searched or just the namespace of the base installer.
        /// </summary>
        protected override bool IncludeSubNamespaces { get; set; } = true;

        /// <summary>
        /// Registers all Security Service Component into the Container.
        /// </summary>
        /// <param name="container">The container that components will be installed to.</param>
        protected override void RegisterComponents(IWindsorContainer container)
        {
            container.Register(Component.For<IUrmRegistryStatusQuery, IUrmRegistryStatusOperations>()
                .ImplementedBy<UrmRegistryStatus>());
        }
    }
}
