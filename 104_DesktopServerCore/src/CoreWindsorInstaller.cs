using System.Collections.Generic;
using Core.Utility;
using DesktopServer.Core.Services;
using DesktopServer.Domain.Models;

namespace DesktopServer.Core
{
    public class CoreWindsorInstaller : BaseWindsorInstaller<CoreWindsorInstaller>
    {
        protected override List<RegistrationPair> Transients { get; set; } = new List<RegistrationPair>
        {
            new RegistrationPair(typeof(IWallProcess), typeof(WallProcess))
        };

        protected override bool IncludePrivate { get; set; } = true;
        protected override bool IncludeSubNamespaces { get; set; } = true;
    }
}
