/*
 * Selects which application is logging; LoggingConfigurationService derives its NLog rule, file
 * prefix and display name from it.
 */
namespace Diagnostics.Logging.Enums
{
    public enum LoggedApplication
    {
        AdminService,
        Client,
        DesktopServer,
        SecurityClient,
        SecurityServer,
        WallServer,
        TelnetServer,
        RiskManagementApplications
    }
}
