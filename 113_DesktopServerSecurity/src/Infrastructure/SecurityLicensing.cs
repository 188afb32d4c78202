using System.Net.NetworkInformation;
using DesktopServer.Security.Interface.Infrastructure;
using Shared.Licensing.Interface;

namespace DesktopServer.Security.Infrastructure
{
    /// <summary>
    /// Whether the licence allows user rights management, and whether the security server can run:
    /// it needs that licence and a machine on a domain
    /// </summary>
    internal sealed class SecurityLicensing : ISecurityLicensing
    {
        private readonly ILicensing licensing;

        public SecurityLicensing(ILicensing licensing)
        {
            this.licensing = licensing;
        }

        public bool ShouldSecurityServerBeStarted => IsUrmEnabled() && !string.IsNullOrEmpty(IPGlobalProperties.GetIPGlobalProperties().DomainName);

        public bool IsUrmEnabled()
        {
            return licensing.IsUserRightsManagementSupported();
        }
    }
}
