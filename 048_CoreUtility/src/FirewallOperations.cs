/*
 * Manages Windows Firewall rules through the firewall COM objects, whose types are found by ProgID
 * at construction and whose instances are created anew on each use. Rules are looked up by exact
 * name. The create methods differ only in protocol and direction, and all of them go through
 * CreateFirewallRule, which builds the rule name from the application name, protocol, direction,
 * wall name and port. It adds an allowing rule only when no rule of that name exists. Initialise
 * should be called first, because the name set there becomes part of every created rule name.
 */
using System;
using System.Linq;
using NetFwTypeLib;

namespace Core.Utility
{
    public class FirewallOperations : IFirewallOperations
    {
        /// <summary>
        /// ProgIDs of the firewall policy, legacy manager and rule COM classes.
        /// </summary>
        private static readonly string PolicyProgID = "HNetCfg.FwPolicy2";
        private static readonly string ManagerProgID = "HNetCfg.FwMgr";
        private static readonly string RuleProgID = "HNetCfg.FWRule";
        private static readonly string AllInterfaces = "All";
        private static readonly string DirectionIn = "in";
        private static readonly string DirectionOut = "out";
        private static readonly string TcpProtocol = "tcp";
        private static readonly string UdpProtocol = "udp";

        private readonly Type policyType;
        private readonly Type ruleType;
        private readonly Type managerType;

        private string applicationName;

        public FirewallOperations()
        {
            policyType = Type.GetTypeFromProgID(PolicyProgID);
            ruleType = Type.GetTypeFromProgID(RuleProgID);
            managerType = Type.GetTypeFromProgID(ManagerProgID, false);
        }

        public string FireWallApplicationName
        {
            get { return applicationName; }
        }

        public int AssignedPortNumber { get; set; }

        public bool FirewallEnabled
        {
            get
            {
                // Reads the state of the current profile through the legacy manager object rather
                // than the policy object.
                return GetManagerInstance.LocalPolicy.CurrentProfile.FirewallEnabled;
            }
        }

        /// <summary>
        /// Each access creates a new COM instance, so RemoveRule keeps one policy in a local to
        /// look up and remove through the same object.
        /// </summary>
        private INetFwPolicy2 GetPolicyInstance
        {
            get { return (INetFwPolicy2)Activator.CreateInstance(policyType); }
        }

        private INetFwMgr GetManagerInstance
        {
            get { return (INetFwMgr)Activator.CreateInstance(managerType); }
        }

        private INetFwRule2 GetRule
        {
            get { return (INetFwRule2)Activator.CreateInstance(ruleType); }
        }

        public void Initialise(string appName)
        {
            applicationName = appName;
        }

        public bool IsRuleEnabled(string ruleName)
        {
            // A missing rule counts as not enabled.
            var rule = GetPolicyInstance.Rules.OfType<INetFwRule>().FirstOrDefault(x => x.Name == ruleName);
            return rule != null && rule.Enabled;
        }

        public void EnableRule(string ruleName)
        {
            // Enabling, disabling and removing all do nothing when no rule has that name.
            var rule = GetPolicyInstance.Rules.OfType<INetFwRule>().FirstOrDefault(x => x.Name == ruleName);
            if (rule != null)
            {
                rule.Enabled = true;
            }
        }

        public void DisableRule(string ruleName)
        {
            var rule = GetPolicyInstance.Rules.OfType<INetFwRule>().FirstOrDefault(x => x.Name == ruleName);
            if (rule != null)
            {
                rule.Enabled = false;
            }
        }

        public void RemoveRule(string ruleName)
        {
            var policy = GetPolicyInstance;
            var rule = policy.Rules.OfType<INetFwRule>().FirstOrDefault(x => x.Name == ruleName);
            if (rule != null)
            {
                policy.Rules.Remove(ruleName);
            }
        }

        public bool RuleExists(string ruleName)
        {
            var rule = GetPolicyInstance.Rules.OfType<INetFwRule>().FirstOrDefault(x => x.Name == ruleName);
            return rule != null;
        }

        public bool CreateTCPInRule(string portNumber, string wallName, string exePath)
        {
            return CreateFirewallRule(portNumber, wallName, exePath, NET_FW_IP_PROTOCOL_.NET_FW_IP_PROTOCOL_TCP, NET_FW_RULE_DIRECTION_.NET_FW_RULE_DIR_IN);
        }

        public bool CreateTCPOutRule(string portNumber, string wallName, string exePath)
        {
            return CreateFirewallRule(portNumber, wallName, exePath, NET_FW_IP_PROTOCOL_.NET_FW_IP_PROTOCOL_TCP, NET_FW_RULE_DIRECTION_.NET_FW_RULE_DIR_OUT);
        }

        public bool CreateUDPInRule(string portNumber, string wallName, string exePath)
        {
            return CreateFirewallRule(portNumber, wallName, exePath, NET_FW_IP_PROTOCOL_.NET_FW_IP_PROTOCOL_UDP, NET_FW_RULE_DIRECTION_.NET_FW_RULE_DIR_IN);
        }

        public bool CreateUDPOutRule(string portNumber, string wallName, string exePath)
        {
            return CreateFirewallRule(portNumber, wallName, exePath, NET_FW_IP_PROTOCOL_.NET_FW_IP_PROTOCOL_UDP, NET_FW_RULE_DIRECTION_.NET_FW_RULE_DIR_OUT);
        }

        private void AddRule(INetFwRule2 rule)
        {
            GetPolicyInstance.Rules.Add(rule);
        }

        private bool CreateFirewallRule(string portNumber, string wallName, string exePath, NET_FW_IP_PROTOCOL_ protocol, NET_FW_RULE_DIRECTION_ ruleDirection)
        {
            // Any protocol other than TCP is labelled "udp", and any direction other than inbound
            // is labelled "out".
            var protocolText = protocol == NET_FW_IP_PROTOCOL_.NET_FW_IP_PROTOCOL_TCP ? TcpProtocol : UdpProtocol;
            var ruleText = ruleDirection == NET_FW_RULE_DIRECTION_.NET_FW_RULE_DIR_IN ? DirectionIn : DirectionOut;

            var policy = GetPolicyInstance;

            // The new rule applies only to the profile types active when it is created, not to all
            // profiles.
            var currentProfiles = policy.CurrentProfileTypes;

            // For example, application "Viewer", UDP inbound, wall "Main" and port "5000" give
            // "Viewer [udp-in] - Main:5000". If Initialise was never called, the application part
            // is empty.
            var ruleName = $"{applicationName} [{protocolText}-{ruleText}] - {wallName}:{portNumber}";

            var firewallRule = policy.Rules.OfType<INetFwRule>().FirstOrDefault(x => x.Name == ruleName);

            // An existing rule with that name is left unchanged, whatever its path or settings,
            // and false is returned.
            if (firewallRule == null)
            {
                var rule = GetRule;
                rule.Name = ruleName;
                rule.ApplicationName = exePath;
                rule.Direction = ruleDirection;
                rule.InterfaceTypes = AllInterfaces;
                rule.Enabled = true;
                rule.Action = NET_FW_ACTION_.NET_FW_ACTION_ALLOW;
                rule.Protocol = (Int32)protocol;
                // The port string is passed through exactly as given.
                rule.LocalPorts = portNumber;
                rule.Profiles = currentProfiles;
                AddRule(rule);

                return true;
            }

            return false;
        }
    }
}
