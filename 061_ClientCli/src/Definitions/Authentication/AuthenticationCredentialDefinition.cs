/*
 * Holds the username and password switches used to authenticate to the server, as an
 * authentication parameter rather than a remote command. Validation only checks that both values
 * are present. Executing it logs its own type and returns an empty string, so it does no server
 * work itself.
 */
using System.Threading.Tasks;
using Client.Cli.Attributes;
using Client.Cli.Enums;
using Client.Cli.Factory;
using Client.Cli.Services;

namespace Client.Cli.Definitions.Authentication
{
    public class AuthenticationCredentialDefinition : RequestDefinition
    {
        public AuthenticationCredentialDefinition(IDtoRequestFactory requestFactory, ISourceDefinitionService sourceDefinitionService) : base(requestFactory, sourceDefinitionService)
        {
            // Marks this definition as an authentication parameter in the Authentication category.
            // ProcessingOrder is not set here, so it keeps the int default of zero.
            Target = UsageTarget.AuthenticationParameter;
            Category = Category.Authentication;
        }

        [CliOption("-un", "-username", "Specifies the fully qualified username for authentication to the server", "\r\nOnly used when attempting to authenticate to the server\r\n\r\nTarget:\r\nWcmd.exe -machine=demo-machine:8081 -username=\"MyDomain\\MyUserName\" -password=\"MyPassword1234\"")]
        public string UserName { get; set; }

        [CliOption("-pwd", "-password", "Specifies password to use when logging on to the server", "\r\nOnly used when attempting to authenticate to the server. Please note that the password will not be masked at the point of entry.\r\n\r\nTarget:\r\nWcmd.exe -machine=demo-machine:8081 -username=\"MyDomain\\MyUserName\" -password=\"MyPassword1234\"")]
        public string Password { get; set; }

        public override async Task<string> ExecuteAsync()
        {
            await Task.Run(() => { Logger.Debug($"Executing: {GetType()}"); });

            return string.Empty;
        }

        public override void ValidateContent()
        {
            // Both fields must be non-empty. A username without a password, or a password without
            // a username, leaves the definition unsatisfied.
            AllCriteriaSatisfied = !string.IsNullOrEmpty(UserName) && !string.IsNullOrEmpty(Password);
        }
    }
}
