/*
 * Manages Windows Firewall rules through COM. The policy, rule and manager COM types are resolved
 * by ProgID in the constructor and again in Initialise. After that, a fresh COM object is created
 * on every access to the policy, manager or a new rule. Enable, disable, remove and existence
 * checks find rules by name and act on the first match. CreateRule adds allow rules for one
 * protocol, or for both TCP and UDP when asked for any protocol, and skips a protocol that already
 * has a rule with that name.
 */
using NLog;
using NetFwTypeLib;
using System;
using System.Linq;

namespace Administration.Service.Utility.Firewall
{
    public class FirewallSupport : IFirewallSupport
    {
        private static readonly string PolicyProgID = "HNetCfg.FwPolicy2";
        private static readonly string ManagerProgID = "HNetCfg.FwMgr";
        private static readonly string RuleProgID = "HNetCfg.FWRule";
        /// <summary>
        /// Interface type string given to every new rule so it applies on all interface types.
        /// </summary>
        private static readonly string AllInterfaces = "All";

        /// <summary>
        /// Set by GetDependentComponents and read by the instance-creating properties below.
        /// </summary>
        private Type policyType;
        private Type ruleType;
        private Type managerType;
        private string applicationName;
        private readonly ILogger logger = LogManager.GetCurrentClassLogger();

        public FirewallSupport()
        {
            GetDependentComponents();
        }

        /// <summary>
        /// Returns the name stored by Initialise, which is null until Initialise is called.
        /// </summary>
        public string FireWallApplicationName => applicationName;

        public int AssignedPortNumber { get; set; }

        /// <summary>
        /// Builds a new manager object and reads the enabled flag of the current profile of its
        /// local policy.
        /// </summary>
        public bool FirewallEnabled => GetManagerInstance.LocalPolicy.CurrentProfile.FirewallEnabled;

        /// <summary>
        /// Each read creates a new policy COM object, so two reads give two separate objects.
        /// </summary>
        private INetFwPolicy2 GetPolicyInstance => (INetFwPolicy2)Activator.CreateInstance(policyType);

        private INetFwMgr GetManagerInstance => (INetFwMgr)Activator.CreateInstance(managerType);

        private INetFwRule2 GetNewRule => (INetFwRule2)Activator.CreateInstance(ruleType);

        /// <summary>
        /// Returns the first rule whose name is exactly equal to ruleName, or null. When separate
        /// TCP and UDP rules share a name, only the first one enumerated is returned.
        /// </summary>
        private INetFwRule GetExistingRule(string ruleName)
        {
            return GetPolicyInstance.Rules.OfType<INetFwRule>().FirstOrDefault(x => x.Name == ruleName);
        }

        /// <summary>
        /// Stores the application name, then resolves the COM types again, although the constructor
        /// has already resolved them once.
        /// </summary>
        public void Initialise(string appName)
        {
            logger.Trace("Initialise - " + appName);
            applicationName = appName;
            GetDependentComponents();
        }

        /// <summary>
        /// Returns false both when the rule is disabled and when no rule has that name.
        /// </summary>
        public bool IsRuleEnabled(string ruleName)
        {
            var rule = GetExistingRule(ruleName);
            if (rule != null)
            {
                logger.Trace("{0} - {1}", nameof(IsRuleEnabled), rule.Enabled);
                return rule.Enabled;
            }
            return false;
        }

        /// <summary>
        /// When no rule has this name, the case is only traced and nothing is reported to the
        /// caller.
        /// </summary>
        public void EnableRule(string ruleName)
        {
            var rule = GetExistingRule(ruleName);
            if (rule != null)
            {
                rule.Enabled = true;
                logger.Trace("EnableRule - Set to enabled");
            }
            else
            {
                logger.Trace("EnableRule Rule:" + ruleName + " does not exist");
            }
        }

        public void DisableRule(string ruleName)
        {
            var rule = GetExistingRule(ruleName);
            if (rule != null)
            {
                rule.Enabled = false;
                logger.Trace("DisableRule - Set to disabled");
            }
            else
            {
                logger.Trace("DisableRule Rule:" + ruleName + " does not exist");
            }
        }

        /// <summary>
        /// The rule is looked up first, so a missing name is traced instead of being passed to
        /// Remove.
        /// </summary>
        public void RemoveRule(string ruleName)
        {
            var policy = GetPolicyInstance;
            var rule = GetExistingRule(ruleName);
            if (rule != null)
            {
                policy.Rules.Remove(rule.Name);
                logger.Trace("RemoveRule - Rule:" + rule.Name + " removed");
            }
            else
            {
                logger.Trace("RemoveRule Rule:" + ruleName + " does not exist");
            }
        }

        public bool RuleExists(string ruleName)
        {
            var exists = GetExistingRule(ruleName) != null;
            logger.Trace("{0} - Rule:{1} Exists:{2}", nameof(RuleExists), ruleName, exists);
            return exists;
        }

        /// <summary>
        /// With ANY, the method calls itself once for TCP and once for UDP under the same name, and
        /// returns true only if both rules were newly added. Example: a TCP rule named X already
        /// exists, so CreateRule(X, ANY, ...) adds only the UDP rule and returns false.
        /// </summary>
        public bool CreateRule(string ruleName, NET_FW_IP_PROTOCOL_ protocol, NET_FW_RULE_DIRECTION_ direction, int portNumber, string exePath)
        {
            if (protocol == NET_FW_IP_PROTOCOL_.NET_FW_IP_PROTOCOL_ANY)
            {
                // Both calls run before their results are combined, so a TCP rule that is not
                // added does not stop the UDP rule from being created.
                var tcpRuleCreated = CreateRule(ruleName, NET_FW_IP_PROTOCOL_.NET_FW_IP_PROTOCOL_TCP, direction, portNumber, exePath);
                var udpRuleCreated = CreateRule(ruleName, NET_FW_IP_PROTOCOL_.NET_FW_IP_PROTOCOL_UDP, direction, portNumber, exePath);
                return tcpRuleCreated && udpRuleCreated;
            }

            var result = CreateFirewallRule(ruleName, portNumber, exePath, protocol, direction);
            if (result)
            {
                logger.Trace("Firewall Rule: " + ruleName + " - Created");
            }
            return result;
        }

        private void AddRule(INetFwRule2 rule)
        {
            var policy = GetPolicyInstance;
            policy.Rules.Add(rule);
        }

        /// <summary>
        /// A rule counts as existing only when both the name and the protocol match. Otherwise an
        /// enabled allow rule tied to exePath is built, added to the policy, and true is returned.
        /// </summary>
        private bool CreateFirewallRule(string ruleName, int portNumber, string exePath, NET_FW_IP_PROTOCOL_ protocol, NET_FW_RULE_DIRECTION_ ruleDirection)
        {
            if (!GetPolicyInstance.Rules.OfType<INetFwRule2>().Any(x => x.Name == ruleName && x.Protocol == (int)protocol))
            {
                logger.Trace("CreateFirewallRule: Rule does not exist");
                var rule = GetNewRule;

                rule.Name = ruleName;
                rule.ApplicationName = exePath;
                rule.Direction = ruleDirection;
                rule.InterfaceTypes = AllInterfaces;
                rule.Enabled = true;
                rule.Action = NET_FW_ACTION_.NET_FW_ACTION_ALLOW;
                rule.Protocol = (int)protocol;
                // Coming from CreateRule the protocol is never ANY here, so only a positive port
                // sets LocalPorts. Example: 8080 over TCP gives "8080", while 0 leaves the ports
                // unset.
                if (protocol != NET_FW_IP_PROTOCOL_.NET_FW_IP_PROTOCOL_ANY && portNumber > 0)
                {
                    rule.LocalPorts = portNumber.ToString();
                }
                // int.MaxValue sets every profile bit, so the rule applies in all firewall
                // profiles.
                rule.Profiles = int.MaxValue;
                AddRule(rule);
                logger.Trace("CreateFirewallRule: Rule " + ruleName + " - Added");
                return true;
            }
            else
            {
                logger.Trace("CreateFirewallRule: Rule " + ruleName + " - Not Added");
            }
            return false;
        }

        private void GetDependentComponents()
        {
            // The policy and rule ProgIDs must resolve or the lookup throws. The manager lookup
            // does not throw, so it leaves managerType null when the ProgID is unknown.
            policyType = GetComponentFromId(PolicyProgID, true);
            ruleType = GetComponentFromId(RuleProgID, true);
            managerType = GetComponentFromId(ManagerProgID, false);
            logger.Trace("GetDependentComponents: constructed");
        }

        /// <summary>
        /// Only NotImplementedException triggers the fallback lookup keyed by the same ProgID. Any
        /// other error, such as an unknown ProgID with throwOnError true, propagates.
        /// </summary>
        private Type GetComponentFromId(string progId, bool throwOnError = true)
        {
            try
            {
                return Type.GetTypeFromProgID(progId, throwOnError);
            }
            catch (NotImplementedException)
            {
                return FirewallStandIn.GetType(progId);
            }
        }
    }
}
