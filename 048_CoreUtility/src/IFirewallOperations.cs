/*
 * Contract for application firewall rules: initialisation with an application name, creation of
 * TCP and UDP inbound and outbound rules from a port, wall name and executable path, and enabling,
 * disabling, removing and checking rules by name.
 */
namespace Core.Utility
{
	public interface IFirewallOperations
	{
		string FireWallApplicationName { get; }
		int AssignedPortNumber { get; set; }
		bool FirewallEnabled { get; }
		void Initialise(string appName);
		bool CreateTCPInRule(string portNumber, string wallName, string exePath);
		bool CreateTCPOutRule(string portNumber, string wallName, string exePath);
		bool CreateUDPInRule(string portNumber, string wallName, string exePath);
		bool CreateUDPOutRule(string portNumber, string wallName, string exePath);
		bool IsRuleEnabled(string ruleName);
		void EnableRule(string ruleName);
		void DisableRule(string ruleName);
		void RemoveRule(string ruleName);
		bool RuleExists(string ruleName);
	}
}
