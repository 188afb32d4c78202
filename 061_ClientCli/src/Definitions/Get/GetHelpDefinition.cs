/*
 * Produces the CLI help text. With no value, or the blank key, for -? / -help, it builds a general
 * listing. This starts with a fixed header, then reflects over every registered request
 * definition's CliOptionAttribute properties and groups them into connection, authentication,
 * local and remote sections. With a switch value such as -?=-providers, it asks the request
 * definition service for that switch's attribute and returns its help text and example usage.
 * Validation always succeeds, so the help definition is always eligible to run.
 */
using Client.Cli.Attributes;
using Client.Cli.Enums;
using Client.Cli.Exceptions;
using Client.Cli.Factory;
using Client.Cli.Repository;
using Client.Cli.Services;
using System;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading.Tasks;

namespace Client.Cli.Definitions.Get
{
    public class GetHelpDefinition : RequestDefinition
    {
        private readonly IRequestDefinitionRepository definitionRepository;
        private readonly IRequestDefinitionService requestDefinitionService;

        public GetHelpDefinition(IDtoRequestFactory requestFactory, IRequestDefinitionRepository definitionRepository, IRequestDefinitionService requestDefinitionService, ISourceDefinitionService sourceDefinitionService) : base(requestFactory, sourceDefinitionService)
        {
            this.definitionRepository = definitionRepository;
            this.requestDefinitionService = requestDefinitionService;
            // Zero is the lowest ProcessingOrder among the definitions here.
            ProcessingOrder = 0;
            Target = UsageTarget.Help;
            Category = Category.Get;
        }

        [CliOption("-?", "-help", "Shows this list of available commands", @"
-? or -help will show you a general list of commands
If you provide the specific command switch like this -?=-providers it will give you specific usage details")]
        public string HelpMe { get; set; }

        public async override Task<string> ExecuteAsync()
        {
            return await Task.Run(() =>
            {
                // Both paths are synchronous; Task.Run only wraps them to fit the async contract.
                // An absent value and FieldBlank.GetKey both count as a request for the general
                // list.
                return HelpMe == null || HelpMe.Equals(FieldBlank.GetKey) ? GetHelp() : GetCommandUsage();
            });
        }

        public string GetHelp()
        {
            var options = new System.Collections.Generic.List<string>();
            var connectionDetails = new StringBuilder();
            var connectionParams = new StringBuilder();
            var authenticationParams = new StringBuilder();
            var localCommands = new StringBuilder();
            var remoteCommands = new StringBuilder();
            var commandUsage = new StringBuilder();
            
            commandUsage.AppendLine(
                $@"
WCmd.exe
Executes remote commands against a wall
Target: WCmd.exe  [machine] [credentials] [options]

Machine:
   -machine=<MACHINE:PORT>
   If this is not supplied the default localhost:<blueprint port> is assumed.
   It is also possible to target a wall based on its name rather than its port number using the following convention

   -machine=<MACHINE> -wall=<WALLNAME>

Credentials:
   -username=<DOMAIN\\USERNAME> -password=<PASSWORD>

For specific command queries and example use -help=-<command>

Options:
");

            // Definitions are visited in Category then Target order, which decides which
            // definition's attribute text wins when several share a switch.
            foreach (var item in definitionRepository.Items.OrderBy(s => s.Category).ThenBy(s => s.Target))
            {
                foreach (var prop in item.GetType().GetProperties().ToList())
                {
                    // Only the first CliOptionAttribute on a property is used; properties without
                    // one, such as injected services, are skipped.
                    var attributes = prop.GetCustomAttributes(typeof(CliOptionAttribute), false);

                    if (attributes.Any())
                    {
                        if (attributes[0] is CliOptionAttribute cliOption)
                        {
                            // Switches are de-duplicated by short switch, so an option like -id
                            // declared on many definitions is printed once, using the first
                            // definition's help text.
                            if (!options.Contains(cliOption.ShortSwitch))
                            {
                                options.Add(cliOption.ShortSwitch);
                                StringBuilder cliTargetBuilder = null;

                                // LocalQuery, ConnectionParameter and AuthenticationParameter each
                                // get their own section; every other target, including
                                // RemoteCommand, RemoteQuery and Help, falls into the remote
                                // section.
                                switch (item.Target)
                                {
                                    case UsageTarget.LocalQuery:
                                        cliTargetBuilder = localCommands;
                                        break;
                                    case UsageTarget.ConnectionParameter:
                                        cliTargetBuilder = connectionParams;
                                        break;
                                    case UsageTarget.AuthenticationParameter:
                                        cliTargetBuilder = authenticationParams;
                                        break;
                                    default:
                                        cliTargetBuilder = remoteCommands;
                                        break;
                                }

                                // The short switch is left-aligned in 12 columns and the long
                                // switch in 15. For example, "-l" is padded to 12 characters
                                // before the "|" separator.
                                cliTargetBuilder.AppendLine(string.Format("\t {0,-12}| {1,-15}\t{2}", cliOption.ShortSwitch,
                                    cliOption.LongSwitch, cliOption.HelpText));
                            }
                        }
                    }
                }
            }

            // Sections are appended in a fixed order — connection, authentication, local, remote —
            // regardless of the category order used when collecting them.
            commandUsage.AppendLine(connectionParams.ToString());
            commandUsage.AppendLine(authenticationParams.ToString());
            commandUsage.AppendLine(localCommands.ToString());
            commandUsage.AppendLine(remoteCommands.ToString());
            commandUsage.AppendLine($@"

An example for open window:
Wcmd.exe -machine=demo-machine:8081 -id=1 -provider=Capture -input=1 -window=0,0,1920,1080

For specific command queries and example use -help=-<command>
For general list of examples use -examples
");
            return commandUsage.ToString();
        }

        public string GetCommandUsage()
        {
            var requestUsage = new StringBuilder();

            try
            {
                // The raw HelpMe value, for example "-providers", is passed as both arguments, so
                // either the short or the long form of a switch can be looked up.
                var cliOptionAttribute = requestDefinitionService.GetAttributeByCommandSwitch(HelpMe, HelpMe);

                if (cliOptionAttribute == null)
                {
                    throw new CommandException(ExitCodes.CommandFailed, "Unknown request. Please ensure that the command switch you require help with is specified in the format -help=-<switch>");
                }

                requestUsage.AppendLine(cliOptionAttribute.HelpText);
                requestUsage.AppendLine(cliOptionAttribute.ExampleUsage ?? "");
            }
            catch (Exception ex)
            {
                // Every failure, including the unknown-switch exception thrown just above, is
                // rewrapped as CommandFailed carrying the original message.
                throw new CommandException(ExitCodes.CommandFailed, ex.Message);
            }

            Logger.Debug($"Executing: {GetType()}");
            return requestUsage.ToString();
        }

        public override void ValidateContent()
        {
            // Always true, so no option combination stops help from being produced.
            AllCriteriaSatisfied = true;
        }
    }
}
