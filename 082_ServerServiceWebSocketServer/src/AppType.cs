/*
 * Three kinds of application: client, configuration server and watchdog.
 */
namespace Server.Service.WebSocketServer
{
    public enum AppType
    {
        Client,
        ConfigurationServer,
        Watchdog
    }
}
