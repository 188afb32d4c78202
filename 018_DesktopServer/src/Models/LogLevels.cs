/*
 * Mutable set of log level pairs for seven components. The set is valid only when every pair is,
 * and two sets are equal only when every pair is.
 */
using System;

namespace DesktopServer.Models
{
    public class LogLevels : ILogLevels
    {
        public LogLevelPair AdminService { get; set; }
        public LogLevelPair DesktopServer { get; set; }
        public LogLevelPair WallServer { get; set; }
        public LogLevelPair SecurityClient { get; set; }
        public LogLevelPair SecurityServer { get; set; }
        public LogLevelPair TelnetServer { get; set; }
        public LogLevelPair Web { get; set; }

        public bool IsValid()
        {
            // A missing pair makes ?. yield null, and null == true is false, so a single null or
            // invalid pair makes the whole set invalid.
            return AdminService?.IsValid == true &&
                DesktopServer?.IsValid == true &&
                WallServer?.IsValid == true &&
                SecurityClient?.IsValid == true &&
                SecurityServer?.IsValid == true &&
                TelnetServer?.IsValid == true &&
                Web?.IsValid == true;
        }

        public override bool Equals(object other)
        {
            return Equals(other as LogLevels);
        }

        public bool Equals(LogLevels other)
        {
            // object.Equals treats two null pairs as equal and otherwise calls LogLevelPair's
            // Equals override. Two sets therefore match when each component has the same Min and
            // Max, or is null on both sides.
            return other != null &&
                   object.Equals(AdminService, other.AdminService) &&
                   object.Equals(DesktopServer, other.DesktopServer) &&
                   object.Equals(WallServer, other.WallServer) &&
                   object.Equals(SecurityClient, other.SecurityClient) &&
                   object.Equals(SecurityServer, other.SecurityServer) &&
                   object.Equals(TelnetServer, other.TelnetServer) &&
                   object.Equals(Web, other.Web);
        }
    }
}
