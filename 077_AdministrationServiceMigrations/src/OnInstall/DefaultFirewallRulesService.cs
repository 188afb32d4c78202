/*
 * Creates and deletes a fixed set of firewall port rules through the injected firewall service.
 * There is one rule for the Telnet port and two for an agent whose names come from branding.
 * AddRules and RemoveRules handle the same three rules in the same order. Each removal passes the
 * same name strings and id used at creation, so a change to how a rule is created must be mirrored
 * in its removal.
 */
using System;
using Administration.Service.Migrations.OnInstall;
using Administration.Service.Wcf.Interface.Interface;
using Shared.Branding.Infrastructure;

// ReSharper disable once CheckNamespace
namespace Administration.Service.Migrations.OnInstall
{
    public class DefaultFirewallRulesService : IDefaultFirewallRulesService
    {
        /// <summary>
        /// These ids are the only per-rule identifiers, and create and remove pass the same
        /// strings, so they must stay stable across installs.
        /// </summary>
        private static readonly Guid NordeviaAgentMainServerId = Guid.Parse("DEF81D84-9240-444B-866F-B3342B70066A");
        private static readonly Guid NordeviaAgentJavaViewerId = Guid.Parse("74C36C0A-30D9-4A7D-95E8-BD5628520444");
        private static readonly Guid TelnetId = Guid.Parse("A8E896EE-14AC-4360-A8E9-B259990D02DE");

        private const string TelnetName = "Telnet";
        private const int TelnetPortNumber = 23;

        private const string JavaName = "JavaViewer";
        private const int NordeviaAgentMainServerPort = 5800;
        private const int NordeviaAgentJavaPort = 5900;

        private readonly IWallControlFirewallService firewallService;

        private readonly string nordeviaAgentOemName;
        private readonly string nordeviaAgentJavaViewerOemName;

        /// <summary>
        /// Reads the branded agent name, strips every space, and appends the JavaViewer suffix for
        /// the second name. For example, "My Agent" gives "MyAgent" and "MyAgentJavaViewer".
        /// </summary>
        public DefaultFirewallRulesService(IBrandingBootstrapper brandingBootstrapper, IWallControlFirewallService firewallService)
        {
            this.firewallService = firewallService;

            nordeviaAgentOemName = brandingBootstrapper.OEMStrings["OEM_AGENTNAME_TAG"];
            nordeviaAgentOemName = nordeviaAgentOemName.Replace(" ", string.Empty);
            nordeviaAgentJavaViewerOemName = nordeviaAgentOemName + JavaName;
        }

        public void AddRules()
        {
            AddRuleForTelnetServer();
            AddRuleForNordeviaAgent();
        }

        public void RemoveRules()
        {
            RemoveRuleForTelnetServer();
            RemoveRuleForNordeviaAgent();
        }

        private void AddRuleForTelnetServer()
        {
            firewallService.CreateOrUpdatePortRule(TelnetPortNumber, TelnetName, TelnetName, TelnetId.ToString(), TelnetName, false, false);
        }

        private void RemoveRuleForTelnetServer()
        {
            firewallService.RemovePortRule(TelnetName, TelnetName, TelnetId.ToString());
        }

        /// <summary>
        /// Both agent rules share the first name argument and the group; they differ in port,
        /// second name and id.
        /// </summary>
        private void AddRuleForNordeviaAgent()
        {
            string group = "NordeviaAgent";
            firewallService.CreateOrUpdatePortRule(NordeviaAgentMainServerPort, nordeviaAgentOemName, nordeviaAgentOemName,
                NordeviaAgentMainServerId.ToString(), group, false, false);
            firewallService.CreateOrUpdatePortRule(NordeviaAgentJavaPort, nordeviaAgentOemName, nordeviaAgentJavaViewerOemName,
                NordeviaAgentJavaViewerId.ToString(), group, false, false);
        }

        private void RemoveRuleForNordeviaAgent()
        {
            firewallService.RemovePortRule(nordeviaAgentOemName, nordeviaAgentOemName, NordeviaAgentMainServerId.ToString());
            firewallService.RemovePortRule(nordeviaAgentOemName, nordeviaAgentJavaViewerOemName, NordeviaAgentJavaViewerId.ToString());
        }
    }
}
