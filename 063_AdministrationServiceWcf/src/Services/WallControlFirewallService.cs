namespace Administration.Service.Wcf.Services
{
    using System;
    using System.IO;
    using System.IO.Abstractions;
    using Administration.Service.Utility.Firewall;
    using Administration.Service.Wcf.Interface.Interface;
    using Core.Utility.Abstractions;
    using NetFwTypeLib;
    using NLog;
    using Shared.Branding.Infrastructure;

    /// <summary>
    /// This holds the logic to set firewall rules for the local instance
    /// </summary>
    public partial class WallControlFirewallService : IWallControlFirewallService
    {
        private readonly ILogger logger;
        private readonly IFileSystem fileSystem;
        private readonly IAssemblyWrapper assemblyWrapper;
        private readonly IFirewallSupport firewallSupport;

        private readonly string appName;
        private readonly string wallExe;
        private readonly string serverExe;
        private readonly string securityServerExe;
        private readonly string telnetServerExe;
        private readonly string nordeviaAgentExe;

        public WallControlFirewallService(IAssemblyWrapper assemblyWrapper, IFirewallSupport firewallSupport,
            IFileSystem fileSystem, IBrandingBootstrapper brandingBootstrapper)
        {
            this.logger = LogManager.GetCurrentClassLogger();
            this.firewallSupport = firewallSupport;
            this.fileSystem = fileSystem;
            this.assemblyWrapper = assemblyWrapper;

            this.appName = brandingBootstrapper.OEMStrings["OEM_APPLICATION_TAG"];
            var nordeviaAgentName = brandingBootstrapper.OEMStrings["OEM_AGENTNAME_TAG"];

            this.wallExe = this.appName + " Wall.exe";
            this.serverExe = this.appName + " Server.exe";
            this.securityServerExe = this.appName + " Security.exe";
            this.telnetServerExe = this.appName + " Telnet Server.exe";
            this.nordeviaAgentExe = nordeviaAgentName + "\\" + nordeviaAgentName + ".exe";
        }
        
        /// <summary>
        /// Creates or updates firewall rule for a app in protected mode
        /// </summary>
        /// <param name="portNumber">Port number to open</param>
        /// <param name="portType">Server or Wall</param>
        /// <param name="name">Name of connection</param>
        /// <param name="id">id of connection</param>
        /// <param name="wallPath">wall path to use for security rules</param>
        /// <param name="isUdp">True if this is a UDP Rule False if not</param>
        /// <param name="isOutbound">True if this is an outbound rule for Wall TCP connect back False if an inbound rule.</param>        
        /// <returns>true if rule already exists, otherwise returns false</returns>
        public bool CreateOrUpdatePortRule(int portNumber, string portType, string name, string id, string wallPath, bool isUdp = false, bool isOutbound = false)
        {
            var fullPath = this.BuildPath(wallPath);
            var ruleName = this.GetRuleName(name, portType, id);

            this.RemovePortRule(portType, name, id);

            if (this.firewallSupport.RuleExists(ruleName))
            {
                return false;
            }

            try
            {
                this.firewallSupport.CreateRule(
                    ruleName,
                    isUdp ? NET_FW_IP_PROTOCOL_.NET_FW_IP_PROTOCOL_UDP : NET_FW_IP_PROTOCOL_.NET_FW_IP_PROTOCOL_TCP,
                    isOutbound ? NET_FW_RULE_DIRECTION_.NET_FW_RULE_DIR_OUT : NET_FW_RULE_DIRECTION_.NET_FW_RULE_DIR_IN,
                    portNumber,
                    fullPath);
            }
            catch (Exception ex)
            {
                this.logger.Info("An Error occured attempting to set the firewall rules for " + ruleName);
                this.logger.Error(ex);
                return false;
            }
            
            return true;
        }

        /// <summary>
        /// Removes the specified port rule from protected mode
        /// </summary>
        /// <param name="portType">Server or Wall type to remove</param>
        /// <param name="name">Name of the connection</param>
        /// <param name="id">id of the connection</param> 
        /// <returns>true if rule has been deleted, otherwise returns false</returns>
        public bool RemovePortRule(string portType, string name, string id)
        {
            var ruleName = this.GetRuleName(name, portType, id);
            if (!this.firewallSupport.RuleExists(ruleName))
            {
                return false;
            }

            try
            {
                this.firewallSupport.RemoveRule(ruleName);
            }
            catch (Exception ex)
            {
                this.logger.Info("An Error occured attempting to Remove the firewall rules for " + ruleName);
                this.logger.Error(ex);
                return false; 
            }

            return true;
        }

        private string GetRuleName(string name, string portType, string id)
        {
            var trimmedId = id;

            if (trimmedId == "11111111-1111-1111-1111-111111111111")
            {
                trimmedId = string.Empty;
            }

            return this.appName + " " + portType +
                   (string.IsNullOrWhiteSpace(name) ? string.Empty : $"@{name}") +
                   (string.IsNullOrWhiteSpace(trimmedId) == true ? string.Empty : $" [{trimmedId}]");
        }

        private string BuildPath(string path)
        {
            var installationDir =
                this.fileSystem.FileInfo.FromFileName(
                    this.assemblyWrapper.GetEntryAssemblyLocation()).Directory.Parent.FullName;
            string filename;

            switch (path)   
            {   
                case "Wall":   
                    filename = this.wallExe;   
                    break;   
       
                case "Server":   
                    filename = this.serverExe;   
                    break;   
       
                case "Security":   
                    filename = this.securityServerExe;  
                    return Path.Combine(installationDir, path + " Server", filename);   
       
                case "System":   
                    return path;   
       
                case "Telnet":   
                    filename = this.telnetServerExe;   
                    return Path.Combine(installationDir, "Telnet Server", filename);   
       
                case "NordeviaAgent":   
                    filename = this.nordeviaAgentExe;   
                    return Path.Combine(installationDir, filename);   
       
                default:   
                    throw new InvalidOperationException("No valid path specified");   
            }   
       
            return Path.Combine(installationDir, path, filename);
        }
    }
}
