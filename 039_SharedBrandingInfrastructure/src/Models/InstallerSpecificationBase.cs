/*
 * Installer settings each brand must provide: whether to show the EULA, and a GUID upgrade code
 * for each of twelve installable components. Every member is abstract with both getter and setter,
 * so a derived specification must implement the setters as well as the getters.
 */
using System;

namespace Shared.Branding.Infrastructure.Models
{
    public abstract class InstallerSpecificationBase
    {
        public abstract bool ShowEULA                { get; set; }
        public abstract Guid AdminServiceUpgradeCode { get; set; }
        public abstract Guid BootstrapperUpgradeCode { get; set; }
        public abstract Guid ClientUpgradeCode       { get; set; }
        public abstract Guid NordeviaAgentUpgradeCode { get; set; }
        public abstract Guid RavenDBUpgradeCode      { get; set; }
        public abstract Guid ServerUpgradeCode       { get; set; }
		public abstract Guid SecurityClientUpgradeCode { get; set; }
        public abstract Guid SecurityServerUpgradeCode { get; set; }
        public abstract Guid TelnetServerUpgradeCode { get; set; }
        public abstract Guid WcmdUpgradeCode         { get; set; }
		public abstract Guid WallMonitorUpgradeCode  { get; set; }
        public abstract Guid WallUpgradeCode         { get; set; }
        
    }
}
