/*
 * Registers the service's components with the Castle Windsor container: the LDAP importer as a
 * transient through the base installer's list, and the admin service and directory searcher
 * implementations explicitly in RegisterComponents.
 */
using System.Collections.Generic;
using Castle.MicroKernel.Registration;
using Castle.Windsor;
using Core.Utility;
using Security.Service.Ldap;

namespace Security.Service
{
    public class SecurityServiceWindsorInstaller : BaseWindsorInstaller<SecurityServiceWindsorInstaller>
    {
        protected override List<RegistrationPair> Transients { get; set; } = new List<RegistrationPair>
        {
            new RegistrationPair(typeof(ILdapImporter), typeof(LdapImporter))
        };

        protected override bool IncludeSubNamespaces { get; set; } = true;

        protected override void RegisterComponents(IWindsorContainer container)
        {
            container.Register(Component.For<ISecurityAdminService>().ImplementedBy<SecurityService>());
            container.Register(Component.For<IDirectorySearcher>().ImplementedBy<LdapSearcher>());
        }
    }
}
