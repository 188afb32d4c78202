using System;
using System.Net;
using System.Net.Http;
using Client.Cli.Exceptions;
using Client.Cli.WebAPI.DesktopServer;
using Client.Cli.WebAPI.WallServer;
using Client.Cli.Enums;

namespace Client.Cli.Infrastructure
{
    public class CliServiceProxy : ICliServiceProxy
    {
        public IWallServerWebAPIClient Client { get; private set; }

        public IDesktopServerWebAPIClient DesktopServer { get; private set; }

        public void InitialiseWall(ConnectionInfo connection)
        {
            Validate(connection.MachineName, connection.WallPort);

            var webServerUri = $"{connection.Protocol}://{connection.MachineName}:{connection.WallPort}/";

            // This replaces any earlier wall client, and each call creates a new HttpClient and
            // handler.
            Client = new WallServerWebAPIClient(webServerUri, GetHttpClient(connection));
        }

        public void InitialiseDesktop(ConnectionInfo connection)
        {
            Validate(connection.MachineName, connection.ServerPort);

            var webServerUri = $"{connection.Protocol}://{connection.MachineName}:{connection.ServerPort}/";

            DesktopServer = new DesktopServerWebAPIClient(webServerUri, GetHttpClient(connection));
        }

        private HttpClient GetHttpClient(ConnectionInfo connection)
        {
            HttpClientHandler httpClientHandler;

            // With the override, the given user, password and domain are sent. Without it, the
            // handler uses the default credentials of the running process.
            if (connection.RequiresAuthenticationOverride)
            {
                httpClientHandler = new HttpClientHandler
                {
                    Credentials = new NetworkCredential(connection.UserName, connection.Password, connection.DomainName)
                };
            }
            else
            {
                httpClientHandler = new HttpClientHandler { UseDefaultCredentials = true };
            }

            var client = new HttpClient(httpClientHandler)
            {
                Timeout = TimeSpan.FromSeconds(11),
                DefaultRequestHeaders = { { "OfficialClientRequest", "true" } }
            };

            return client;
        }

        private void Validate(string machine, string port)
        {
            if (string.IsNullOrEmpty(machine))
            {
                throw new CommandException((int) ExitCodes.InvalidMachineAddress, "Invalid host name");
            }
            // This only checks that the port parses as an int. So "8081" passes, while "" or "80a"
            // throw InvalidMachineAddress. The range is not checked, so "99999" also passes.
            if (!int.TryParse(port, out var i))
            {
                throw new CommandException((int) ExitCodes.InvalidMachineAddress, "Invalid port number");
            }
        }
    }
}
