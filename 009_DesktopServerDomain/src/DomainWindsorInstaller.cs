using System.Collections.Generic;
using Core.Utility;
using DesktopServer.Domain.Models;

namespace DesktopServer.Domain
{
    public class DomainWindsorInstaller : BaseWindsorInstaller<DomainWindsorInstaller>
    {
        protected override List<RegistrationPair> Transients { get; set; } = new List<RegistrationPair>
        {
            new RegistrationPair(typeof(IWall), typeof(Wall))
        };

        protected override bool IncludePrivate { get; set; } = true;
        protected override bool IncludeSubNamespaces { get; set; } = true;
    }
}
