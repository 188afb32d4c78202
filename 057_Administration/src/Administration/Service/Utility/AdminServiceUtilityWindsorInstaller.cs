/*
 * Lists the firewall and event-source helpers, each interface paired with its concrete class, in
 * the Transients list this installer overrides from its base installer.
 */
using System.Collections.Generic;
using Administration.Service.Utility.EventLog;
using Administration.Service.Utility.Firewall;
using Core.Utility;

namespace Administration.Service.Utility
{
    public class AdminServiceUtilityWindsorInstaller : BaseWindsorInstaller<AdminServiceUtilityWindsorInstaller>
    {
        protected override List<RegistrationPair> Transients { get; set; } = new List<RegistrationPair>
        {
            new RegistrationPair(typeof(IFirewallSupport), typeof(FirewallSupport)),
            new RegistrationPair(typeof(ICreateEventSources), typeof(CreateEventSources))
        };
    }
}
