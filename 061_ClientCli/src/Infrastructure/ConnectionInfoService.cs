/*
 * Builds a ConnectionInfo from the first wall connection, desktop connection and authentication
 * credential definitions found in the request definition repository. GetConnectionInfo takes the
 * machine name, wall port and HTTPS flag from the wall definition, and the server port from the
 * desktop definition. It then calls SetAuthentication to fill in the domain, user name and
 * password. Credentials are filled only when the credential definition reports that all its
 * criteria are satisfied; otherwise they stay unset and the log records authenticating as the
 * current user.
 */
using System;
using System.Linq;
using System.Security.Principal;
using Client.Cli.Definitions.Authentication;
using Client.Cli.Definitions.Connection;
using Client.Cli.Enums;
using Client.Cli.Exceptions;
using Client.Cli.Repository;
using NLog;

namespace Client.Cli.Infrastructure
{
    public class ConnectionInfo
    {
        public string MachineName { get; set; }
        public string WallPort { get; set; }
        public string ServerPort { get; set; }
        public bool IsHttps { get; set; }
        public string Protocol => IsHttps ? "https" : "http"; 
        public string UserName { get; set; }
        public string DomainName { get; set; }
        public string Password { get; set; }
        /// <summary>
        /// True only when the domain, user name and password are all non-blank; SetAuthentication
        /// sets all three together or none of them.
        /// </summary>
        public bool RequiresAuthenticationOverride
        {
            get
            {
                return !string.IsNullOrWhiteSpace(DomainName) && 
                    !string.IsNullOrWhiteSpace(UserName) && 
                    !string.IsNullOrWhiteSpace(Password);
            }
        }
    }
    public class ConnectionInfoService : IConnectionInfoService
    {
        private readonly IRequestDefinitionRepository definitionRepository;
        /// <summary>
        /// Falls back to a null logger when NLog logging is disabled, so the Debug calls below need
        /// no guard.
        /// </summary>
        private readonly ILogger logger = LogManager.IsLoggingEnabled() ? LogManager.GetCurrentClassLogger() : LogManager.CreateNullLogger();

        public ConnectionInfoService(IRequestDefinitionRepository definitionRepository)
        {
            this.definitionRepository = definitionRepository;
        }

        public ConnectionInfo GetConnectionInfo()
        {
            logger.Debug("Creating Connection Information");
            var connection = new ConnectionInfo();
            var wallConnection = definitionRepository.Items.OfType<ConnectionWallDefinition>().FirstOrDefault();
            var serverConnection = definitionRepository.Items.OfType<ConnectionDesktopDefinition>().FirstOrDefault();
            // A host address such as "wall01:8443" is split so the machine name becomes "wall01"
            // and the wall port "8443"; without a colon the whole address is the machine name and
            // the definition's DefaultPort supplies the port.
            if (wallConnection.HostAddress.Contains(":"))
            {
                string[] address = wallConnection?.HostAddress.Split(':');
                connection.MachineName = address[0];
                connection.WallPort = address[1];
            }
            else
            {
                connection.MachineName = wallConnection?.HostAddress;
                connection.WallPort = wallConnection.DefaultPort.ToString();
            }

            logger.Debug("Machine:" + connection.MachineName);
            logger.Debug("Wall Port:" + connection.WallPort);
            // Stays null when the repository holds no desktop connection definition.
            connection.ServerPort = serverConnection?.ServerPort;
            logger.Debug("Server Port:" + connection.ServerPort);
            // UseHttps is text parsed with bool.Parse, so it must read "true" or "false"
            // (case-insensitive); any other text throws FormatException.
            connection.IsHttps = bool.Parse(wallConnection.UseHttps);
            logger.Debug("Protocol:" + connection.Protocol);

            SetAuthentication(connection);

            return connection;
        }
        
        private void SetAuthentication(ConnectionInfo connection)
        {
            var definition = definitionRepository.Items.OfType<AuthenticationCredentialDefinition>().FirstOrDefault();
            // Comparing with true treats a missing credential definition (null) the same as
            // unsatisfied criteria, so both leave the connection without credentials.
            if(definition?.AllCriteriaSatisfied == true)
            {
                logger.Debug("Authenicating as " + definition?.UserName);
                // For "CORP\\jdoe" the split gives ["CORP", "jdoe"], the domain and the user name;
                // a name with no backslash or with more than one gives a count other than 2 and
                // throws.
                var userNameSplit = definition?.UserName.Split('\\').ToList();
                if (userNameSplit.Count == 2)
                {
                    connection.DomainName = userNameSplit[0];
                    connection.UserName = userNameSplit[1];
                    connection.Password = definition?.Password;
                    logger.Debug("Domain: " + connection.DomainName);
                    logger.Debug("Username: " + connection.UserName);
                    logger.Debug("Password: *********");
                }
                else
                {
                    throw new CommandException(ExitCodes.InvalidAuthenticationCredentials, "Username must be if the format <domain>\\<username>.");
                }
            }
            else
            {
                logger.Debug("Authenicating as current user");
            }
        }
    }
}
