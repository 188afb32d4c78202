// Stand-in for the Windows firewall's COM objects (HNetCfg.FwPolicy2, HNetCfg.FWRule, HNetCfg.FwMgr), which only Windows has:
// where unmanaged activation is not supported (Mono), the rules are kept in memory for the life of the process.
namespace NetFwTypeLib
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Linq;

    public static class FirewallStandIn
    {
        public static Type GetType(string progId) =>
            progId == "HNetCfg.FwPolicy2" ? typeof(FwPolicy2) : progId == "HNetCfg.FWRule" ? typeof(FwRule) : typeof(FwMgr);

        public class FwPolicy2 : INetFwPolicy2, INetFwPolicy, INetFwProfile
        {
            private static readonly FwRules AllRules = new FwRules();
            public INetFwRules Rules => AllRules;
            public INetFwProfile CurrentProfile => this;
            public bool FirewallEnabled { get; set; } = true;
            public void _VtblGap1_11() { }
        }

        public class FwMgr : INetFwMgr
        {
            public INetFwPolicy LocalPolicy => new FwPolicy2();
        }

        public class FwRules : INetFwRules
        {
            private readonly List<INetFwRule> rules = new List<INetFwRule>();
            public void Add(INetFwRule rule) { lock (rules) rules.Add(rule); }
            public void Remove(string name) { lock (rules) rules.RemoveAll(r => r.Name == name); }
            public IEnumerator GetEnumerator() { lock (rules) return rules.ToList().GetEnumerator(); }
            public void _VtblGap1_1() { }
        }

        public class FwRule : INetFwRule2
        {
            public string Name { get; set; }
            public string ApplicationName { get; set; }
            public int Protocol { get; set; }
            public string LocalPorts { get; set; }
            public NET_FW_RULE_DIRECTION_ Direction { get; set; }
            public string InterfaceTypes { get; set; }
            public bool Enabled { get; set; }
            public int Profiles { get; set; }
            public NET_FW_ACTION_ Action { get; set; }
            public void _VtblGap1_2() { }
            public void _VtblGap2_2() { }
            public void _VtblGap3_8() { }
            public void _VtblGap4_2() { }
            public void _VtblGap5_2() { }
            public void _VtblGap6_2() { }
        }
    }
}
