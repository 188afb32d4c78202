/*
 * Contract for querying and changing Windows Firewall rules by name.
 */
using NetFwTypeLib;

namespace Administration.Service.Utility.Firewall
{
    public interface IFirewallSupport
    {
        int AssignedPortNumber { get; set; }
        string FireWallApplicationName { get; }
        bool FirewallEnabled { get; }
        /// <summary>
        /// In FirewallSupport, ANY creates separate TCP and UDP rules, and the method returns false
        /// if either one already existed.
        /// </summary>
        bool CreateRule(string ruleName, NET_FW_IP_PROTOCOL_ protocol, NET_FW_RULE_DIRECTION_ direction, int portNumber, string exePath);
        void DisableRule(string ruleName);
        void EnableRule(string ruleName);
        void Initialise(string appName);
        bool IsRuleEnabled(string ruleName);
        void RemoveRule(string ruleName);
        bool RuleExists(string ruleName);
    }
}
