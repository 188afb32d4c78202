/*
 * Configures registrations through the base Windsor installer: sub-namespaces are included, and
 * the database-file-permission reset interface is listed as a transient bound to its concrete
 * class.
 */
using System.Collections.Generic;
using Administration.Service.Wcf.Services;
using Core.Utility;

namespace Administration.Service.Wcf
{
    public class AdminServiceWcfWindsorInstaller : BaseWindsorInstaller<AdminServiceWcfWindsorInstaller>
    {
        protected override bool IncludeSubNamespaces { get; set; } = true;

        protected override List<RegistrationPair> Transients { get; set; } = new List<RegistrationPair>
        {
            new RegistrationPair(typeof(IResetDatabaseFilePermissionService), typeof(ResetDatabaseFilePermissionService))
        };
    }
}
