/*
 * Castle Windsor installer for the domain assembly that registers no components by hand. It
 * declares SourceScheduleFactory as the transient implementation of ISourceScheduleFactory and
 * sets IncludeSubNamespaces to true.
 */
using System.Collections.Generic;
using Castle.Windsor;
using Core.Utility;
using Server.Domain.Factories;

namespace Server.Domain
{
    public class ServerDomainWindsorInstaller : BaseWindsorInstaller<ServerDomainWindsorInstaller>
    {
        protected override void RegisterComponents(IWindsorContainer container) { }


        protected override List<RegistrationPair> Transients { get; set; } = new List<RegistrationPair>
        {
            new RegistrationPair(typeof(ISourceScheduleFactory), typeof(SourceScheduleFactory))
        };

        protected override bool IncludeSubNamespaces { get; set; } = true;
    }
}
