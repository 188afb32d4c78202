using System.Collections.Generic;
using Core.Utility;
using Security.Data.Repositories;

namespace Security.Data
{
    public class SecurityDataWindsorInstaller : BaseWindsorInstaller<SecurityDataWindsorInstaller>
    {
        protected override List<RegistrationPair> Transients { get; set; } = new List<RegistrationPair>
        {
            new RegistrationPair(typeof(IQuerySecurityEntityTypeByName), typeof(QuerySecurityEntityTypeByName))
        };

        protected override bool IncludeSubNamespaces { get; set; } = true;
    }
}
