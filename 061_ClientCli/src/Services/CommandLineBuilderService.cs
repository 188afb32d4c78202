/*
 * Turns raw command-line arguments into a result with an exit code and output text. ParseAsync
 * fills the definition repository and converts the arguments into a dictionary with lower-case
 * keys. It then chooses one of several paths: scheduling, echo handling, built-in help and info
 * switches, or normal execution. Before normal execution and scheduling, ConfigureServiceProxy
 * removes the connection switches from the dictionary and sets up the proxy. The remaining
 * switches are then matched to the single definition that consumes all of them, and that
 * definition is executed. The dictionary is mutated in place along the way, so each step sees the
 * keys that earlier steps left behind.
 */
namespace Client.Cli.Services
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Reflection;
    using System.Text;
    using System.Threading.Tasks;
    using Client.Cli.Attributes;
    using Client.Cli.Definitions;
    using Client.Cli.Definitions.Authentication;
    using Client.Cli.Definitions.Connection;
    using Client.Cli.Definitions.Get;
    using Client.Cli.Enums;
    using Client.Cli.Exceptions;
    using Client.Cli.Factory.Dto;
    using Client.Cli.Repository;
    using NLog;

    public class CommandLineBuilderService : ICommandLineBuilderService
    {
        /// <summary>
        /// Falls back to a null logger when NLog logging is disabled, so the Debug and Info calls
        /// below are always safe to make.
        /// </summary>
        private readonly ILogger logger = LogManager.IsLoggingEnabled() ? LogManager.GetCurrentClassLogger() : LogManager.CreateNullLogger();
        private readonly IRequestDefinition[] requestDefinitions;
        private readonly ICommandDefinitionService commandService;
        private readonly IRequestDefinitionRepository definitionRepository;
        private readonly IScheduleService scheduleService;
        /// <summary>
        /// Set only by UserRequiresEcho and never set back to false in this class, so once echo is
        /// seen it stays on for later ParseAsync calls on the same instance.
        /// </summary>
        private bool echoErrorLevelToConsole;

        public CommandLineBuilderService(IRequestDefinition[] requestDefinitions, ICommandDefinitionService commandService, IRequestDefinitionRepository definitionRepository, IScheduleService scheduleService)
        {
            this.definitionRepository = definitionRepository;
            this.requestDefinitions = requestDefinitions;
            this.commandService = commandService;
            this.scheduleService = scheduleService;
        }

        /// <summary>
        /// Adds every injected definition to the repository on each call. The as-cast passes null
        /// into Add for any injected item that is not a RequestDefinition.
        /// </summary>
        public void InitialiseDefinitions()
        {
            foreach (var d in requestDefinitions)
            {
                this.definitionRepository.Add(d as RequestDefinition);
            }

            this.logger.Debug($"Populated definition repository with {this.definitionRepository.Items.Count} definitions");
        }

        public async Task<CommandResultDto> ParseAsync(List<string> args)
        {
            string output;

            try
            {
                this.InitialiseDefinitions();

                // Converting a list where two arguments differ only in case, such as -Wall and
                // -wall, makes Dictionary.Add throw. The general catch below turns that into
                // UnknownError.
                var dictionaryOfArguments = ConvertCommandLineArgsToDictionary(args);

                if (this.IsScheduleCommand(dictionaryOfArguments))
                {
                    // The arguments are converted a second time with forSchedule set, so switches
                    // without a value map to an empty string. That lets ScheduleCommand write them
                    // back without a value.
                    return await this.ScheduleCommand(ConvertCommandLineArgsToDictionary(args, true));
                }

                // Runs before the empty check, so a command line holding only -echo leaves an
                // empty dictionary and falls through to the help default.
                this.UserRequiresEcho(dictionaryOfArguments);

                this.SetHelpIfNoArgumentsFound(dictionaryOfArguments);

                output = await this.ProcessHelpRequestAsync(dictionaryOfArguments);
                if (!string.IsNullOrEmpty(output))
                {
                    return new CommandResultDto((int)ExitCodes.Success, output, this.echoErrorLevelToConsole);
                }

                // Must run before GetDefinitions, because it removes machine, wall, server port
                // and credential switches that would otherwise count as unmatched arguments.
                await this.ConfigureServiceProxy(dictionaryOfArguments);

                var definitions = this.GetDefinitions(dictionaryOfArguments);

                output = await this.MatchArgsToDefinitionProperties(dictionaryOfArguments, definitions).ExecuteAsync();
            }
            catch (CommandException cex)
            {
                // A CommandException carries its own exit code and message, and honours the echo
                // flag.
                return new CommandResultDto(cex.ExitCode, cex.Message, this.echoErrorLevelToConsole);
            }
            catch (Exception ex)
            {
                // Any other exception is written to the console and reported as UnknownError, with
                // echo always off.
                Console.WriteLine(ex.Message);
                return new CommandResultDto((int)ExitCodes.UnknownError, ex.Message, false);
            }

            return new CommandResultDto((int)ExitCodes.Success, output, this.echoErrorLevelToConsole);
        }

        /// <summary>
        /// Returns an empty string when no help or info switch applies, which tells ParseAsync to
        /// continue with normal execution. When echo is on, none of these switches produce output
        /// here and they fall through to normal matching.
        /// </summary>
        private async Task<string> ProcessHelpRequestAsync(Dictionary<string, string> dictionaryOfArguments)
        {
            if (dictionaryOfArguments.ContainsKey("-help") || dictionaryOfArguments.ContainsKey("-?"))
            {
                var request = this.commandService.UserRequestingHelp(dictionaryOfArguments);

                // When both -help and -? are given, the value of -help is the one passed to the
                // help definition.
                var key = dictionaryOfArguments.ContainsKey("-help") ? "-help" : "-?";

                if (!this.echoErrorLevelToConsole)
                {
                    (this.definitionRepository.Items.FirstOrDefault(d => d is GetHelpDefinition) as GetHelpDefinition).HelpMe = dictionaryOfArguments[key];
                    // The definition returned by UserRequestingHelp is executed, so this path
                    // depends on some Help or LocalQuery definition declaring -help or -? as a
                    // switch; a null result would throw.
                    return await request.ExecuteAsync();
                }
            }

            if (dictionaryOfArguments.ContainsKey("-ec") || dictionaryOfArguments.ContainsKey("-exitcodes"))
            {
                if (!this.echoErrorLevelToConsole)
                {
                    return await (this.definitionRepository.Items.FirstOrDefault(d => d is GetExitCodesDefinition) as GetExitCodesDefinition).ExecuteAsync();
                }
            }

            if (dictionaryOfArguments.ContainsKey("-examples"))
            {
                if (!this.echoErrorLevelToConsole)
                {
                    return await (this.definitionRepository.Items.FirstOrDefault(d => d is GetExampleDefinition) as GetExampleDefinition).ExecuteAsync();
                }
            }

            return string.Empty;
        }

        public void UserRequiresEcho(Dictionary<string, string> dictionaryOfArguments)
        {
            if (dictionaryOfArguments.ContainsKey("-echo"))
            {
                this.logger.Debug($"User enabled echo mode");

                var definition = this.definitionRepository.Items.FirstOrDefault(d => d is GetEchoDefinition) as GetEchoDefinition;

                this.echoErrorLevelToConsole = true;

                // Removing the switch keeps -echo out of the argument count that
                // MatchArgsToDefinitionProperties compares against. If it stayed, no definition
                // could consume every argument unless one declared -echo.
                dictionaryOfArguments.Remove("-echo");
            }
        }

        private void SetHelpIfNoArgumentsFound(Dictionary<string, string> dictionaryOfArguments)
        {
            if (dictionaryOfArguments.Count == 0)
            {
                this.logger.Debug($"No user defined arguments provided, setting default argument to -help");

                // The value is the same placeholder ConvertCommandLineArgsToDictionary uses for
                // switches given without a value.
                dictionaryOfArguments.Add("-help", FieldBlank.GetKey);
            }
        }

        private bool IsScheduleCommand(Dictionary<string, string> args)
        {
            return args.ContainsKey("-schedule") || args.ContainsKey("-s");
        }

        /// <summary>
        /// Prefers -schedule over -s and removes only the one it reads, so if both are given, -s
        /// stays in the dictionary and ends up in the scheduled command text.
        /// </summary>
        private string GetScheduleValue(Dictionary<string, string> args)
        {
            var scheduleTime = string.Empty;
            if (args.ContainsKey("-schedule"))
            {
                scheduleTime = args["-schedule"];
                args.Remove("-schedule");
            }
            else if (args.ContainsKey("-s"))
            {
                scheduleTime = args["-s"];
                args.Remove("-s");
            }

            return scheduleTime;
        }

        private async Task<CommandResultDto> ScheduleCommand(Dictionary<string, string> args)
        {
            var scheduleTime = this.GetScheduleValue(args);

            // DateTime.TryParse uses the current culture, so the accepted date formats depend on
            // the machine's settings.
            if (string.IsNullOrEmpty(scheduleTime) || !DateTime.TryParse(scheduleTime, out var time))
            {
                return new CommandResultDto((int)ExitCodes.CommandFailed, "Schedule value is incorrect", this.echoErrorLevelToConsole);
            }

            var command = new StringBuilder();

            // Rebuilds the command as key="value" pairs and bare keys, separated by spaces. For
            // example, {-wall: Main, -x: ""} becomes -wall="Main" -x. Keys appear in lower case
            // because the dictionary keys were lowercased.
            foreach (var argument in args)
            {
                command.Append(argument.Key);
                if (!string.IsNullOrEmpty(argument.Value))
                {
                    command.Append("=\"" + argument.Value + "\"");
                }

                command.Append(" ");
            }

            // The command text is built before this call, so the connection switches that
            // ConfigureServiceProxy removes are still part of the scheduled command.
            await this.ConfigureServiceProxy(args);

            var output = await this.scheduleService.ScheduleCommand(command.ToString().TrimEnd(), time);

            return new CommandResultDto((int)ExitCodes.Success, output, this.echoErrorLevelToConsole);
        }

        /// <summary>
        /// Copies the connection switches into a separate dictionary under their long names and
        /// removes them from the caller's dictionary. Definitions are then filled from that copy
        /// before the proxy is set up.
        /// </summary>
        private async Task ConfigureServiceProxy(Dictionary<string, string> dictionaryOfArguments)
        {
            var serviceProxyArgs = new Dictionary<string, string>();

            if (!dictionaryOfArguments.ContainsKey("-machine") && !dictionaryOfArguments.ContainsKey("-m"))
            {
                // With no machine switch given, the proxy gets a built-in default address.
                serviceProxyArgs.Add("-machine", "localhost:8081");
            }
            else
            {
                // If both -m and -machine are given, -machine wins and only it is removed; -m
                // stays in the caller's dictionary.
                string machineCommand = "-m";
                if (dictionaryOfArguments.ContainsKey("-machine"))
                {
                    machineCommand = "-machine";
                }

                serviceProxyArgs.Add("-machine", dictionaryOfArguments[machineCommand]);
                dictionaryOfArguments.Remove(machineCommand);
            }

            string cmd;

            cmd = "-wn";

            if (dictionaryOfArguments.ContainsKey(cmd))
            {
                serviceProxyArgs.Add("-wall", dictionaryOfArguments[cmd]);
                dictionaryOfArguments.Remove(cmd);
            }

            // An explicit -wall overrides a -wn value already copied. The Remove after this block
            // then deletes whichever of the two switches was read last. For example, -wn=A -wall=B
            // ends with -wall=B, and both keys are gone.
            if (dictionaryOfArguments.ContainsKey("-wall"))
            {
                cmd = "-wall";
                serviceProxyArgs["-wall"] = dictionaryOfArguments[cmd];
            }

            dictionaryOfArguments.Remove(cmd);

            cmd = dictionaryOfArguments.ContainsKey("-sp") ? "-sp" : "-serverport";

            if (dictionaryOfArguments.ContainsKey(cmd))
            {
                serviceProxyArgs.Add("-serverport", dictionaryOfArguments[cmd]);
                dictionaryOfArguments.Remove(cmd);
            }

            // Credentials are taken only as a pair; a username without a password, or the reverse,
            // is left in the dictionary for normal matching.
            if (dictionaryOfArguments.ContainsKey("-un") || dictionaryOfArguments.ContainsKey("-username"))
            {
                if (dictionaryOfArguments.ContainsKey("-pwd") || dictionaryOfArguments.ContainsKey("-password"))
                {
                    var userCommand = dictionaryOfArguments.ContainsKey("-un") ? "-un" : "-username";
                    var pwdCommand = dictionaryOfArguments.ContainsKey("-pwd") ? "-pwd" : "-password";
                    serviceProxyArgs.Add("-username", dictionaryOfArguments[userCommand]);
                    serviceProxyArgs.Add("-password", dictionaryOfArguments[pwdCommand]);

                    dictionaryOfArguments.Remove(userCommand);
                    dictionaryOfArguments.Remove(pwdCommand);
                }
            }

            var definitions = this.GetDefinitions(serviceProxyArgs);

            definitions.Where(d => d is ConnectionWallDefinition || d is ConnectionDesktopDefinition || d is AuthenticationCredentialDefinition).ToList();
            // The ignoreOutput flag stops a missing match from throwing. The call still sets the
            // properties of the definitions it visits, which stay in the repository for
            // SetServiceProxy to read.
            this.MatchArgsToDefinitionProperties(serviceProxyArgs, definitions, true);

            this.logger.Debug("Setting up ServiceProxy");
            await this.commandService.SetServiceProxy();
        }

        /// <summary>
        /// Keeps every definition that has at least one property, inherited attributes included,
        /// whose short or long switch is an exact key in the arguments.
        /// </summary>
        public List<RequestDefinition> GetDefinitions(Dictionary<string, string> arguments)
        {
            return this.definitionRepository.Items.Where(o =>

                o.GetType().GetProperties().Any(p =>

                p.GetCustomAttributes(typeof(CliOptionAttribute), true).Any(x =>
                    arguments.ContainsKey(((CliOptionAttribute)x).ShortSwitch)
                    || arguments.ContainsKey(((CliOptionAttribute)x).LongSwitch)))).ToList();
        }

        /// <summary>
        /// A definition matches only when its attributed properties consume at least as many
        /// arguments as the dictionary holds and it reports AllCriteriaSatisfied. Definitions are
        /// tried in order, and properties are set on each one visited, even those that do not
        /// match.
        /// </summary>
        public RequestDefinition MatchArgsToDefinitionProperties(Dictionary<string, string> arguments, List<RequestDefinition> definitions, bool ignoreOutput = false)
        {
            RequestDefinition matchedDefinition = null;
            foreach (var d in definitions)
            {
                int argumentCount = 0;

                foreach (var p in d.GetType().GetProperties())
                {
                    var attributes = p.GetCustomAttributes(typeof(CliOptionAttribute), false);

                    if (attributes.Any())
                    {
                        // Only the first CliOptionAttribute on each property is used.
                        var attr = attributes[0] as CliOptionAttribute;

                        if (arguments.ContainsKey(attr.ShortSwitch.ToLower()) || arguments.ContainsKey(attr.LongSwitch.ToLower()))
                        {
                            var key = string.Empty;
                            if (arguments.ContainsKey(attr.ShortSwitch.ToLower()))
                            {
                                key = attr.ShortSwitch.ToLower();
                            }

                            // When both the short and the long switch are present, the long
                            // switch's value is the one assigned.
                            if (arguments.ContainsKey(attr.LongSwitch.ToLower()))
                            {
                                key = attr.LongSwitch.ToLower();
                            }

                            if (string.IsNullOrEmpty(key))
                            {
                                break;
                            }

                            var value = arguments[key];

                            // The count resets for each definition. With arguments {-a, -b}, a
                            // definition declaring only -a reaches 1, below 2, and is skipped.
                            if (value != null)
                            {
                                argumentCount++;
                                p.SetValue(d, value);
                            }
                        }
                    }

                    // Validation and the match test run after every property, including properties
                    // without attributes, so a definition can match before all of its properties
                    // have been visited.
                    d.ValidateContent();

                    if (argumentCount >= arguments.Count && d.AllCriteriaSatisfied)
                    {
                        matchedDefinition = d;
                        break;
                    }
                }

                if (matchedDefinition != null)
                {
                    this.logger.Debug($"Resolved [{matchedDefinition.ToString()}] from user provided input arguments");
                    break;
                }
            }

            // Without ignoreOutput, arguments that no single definition fully consumes end the
            // command with UnknownCommandSwitch.
            if (matchedDefinition == null && !ignoreOutput)
            {
                throw new CommandException(ExitCodes.UnknownCommandSwitch, "Unknown command provided");
            }

            return matchedDefinition;
        }

        private Dictionary<string, string> ConvertCommandLineArgsToDictionary(List<string> args, bool forSchedule = false)
        {
            var dictionaryOfArguments = new Dictionary<string, string>();
            var dictionaryOfLowerCaseArguments = new Dictionary<string, string>();

            foreach (var arg in args)
            {
                // Splits on the first '=' only, so -wall=Main=2 gives the key -wall and the value
                // Main=2.
                var index = arg.IndexOf('=');
                var key = arg;
                // A switch without '=' gets the placeholder value normally, or an empty string
                // when building for scheduling.
                var value = forSchedule ? string.Empty : FieldBlank.GetKey;

                if (index != -1)
                {
                    key = arg.Substring(0, index);
                    value = arg.Substring(index + 1, arg.Length - (key.Length + 1));
                }

                // Keys are lowercased and values are kept as typed; Add throws when two arguments
                // have the same lower-case key.
                dictionaryOfLowerCaseArguments.Add(key.ToLower(), value);
            }

            foreach (var kvp in dictionaryOfLowerCaseArguments)
            {
                dictionaryOfArguments.Add(kvp.Key, kvp.Value);
                // Password values are masked in the Info log, and every other value is logged as
                // given.
                if (kvp.Key.Equals("-pwd", StringComparison.InvariantCultureIgnoreCase) || kvp.Key.Equals("-password", StringComparison.InvariantCultureIgnoreCase))
                {
                    this.logger.Info("Key:" + kvp.Key + ", Value: ****************");
                }
                else
                {
                    this.logger.Info("Key:" + kvp.Key + ", Value: " + dictionaryOfArguments[kvp.Key]);
                }
            }

            return dictionaryOfArguments;
        }
    }
}
