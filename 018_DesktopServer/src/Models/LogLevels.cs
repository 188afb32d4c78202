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
            return other != null &&
                   AdminService.Equals(other.AdminService) &&
                   DesktopServer.Equals(other.DesktopServer) &&
                   WallServer.Equals(other.WallServer) &&
                   SecurityClient.Equals(other.SecurityClient) &&
                   SecurityServer.Equals(other.SecurityServer) &&
                   TelnetServer.Equals(other.TelnetServer) &&
                   Web.Equals(other.Web);
        }
    }
}
