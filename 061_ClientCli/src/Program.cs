/*
 * Entry point of the command-line client. It strips its own -debug and -log switches from the
 * arguments, builds a Castle Windsor container from two installers, hands the remaining arguments
 * to the resolved command-line builder, and exits with the code that comes back. The container and
 * logger are static fields set once in Main and then read by the helper methods, so ExitCli,
 * GetCommandBuilder and GetEnvironment only work after Main has filled them. A static stopwatch
 * times the run from just before parsing until just before exit.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Castle.Facilities.TypedFactory;
using Castle.MicroKernel.Registration;
using Castle.MicroKernel.Resolvers.SpecializedResolvers;
using Castle.Windsor;
using Client.Cli.Factory.Dto;
using Client.Cli.Services;
using Core.Utility;
using NLog;
using NLog.Layouts;


namespace Client.Cli
{
    public class Program
    {
        private static IWindsorContainer container;
        private static List<string> argsList;

        private static ILogger logger;
        private static Stopwatch stopwatch = new Stopwatch();

        public static void Main(string[] args)
        {
            // Copied into a mutable list because the switch handling below removes entries before
            // the rest reach the parser.
            argsList = args.ToList();

            // Runs first so that -debug is gone before the -log check and before parsing; it
            // blocks on a key press so a debugger can be attached.
            CheckForDebug();

            // Matching ignores case, so -LOG also turns logging on and is then removed; for
            // example, args "-LOG open" leave only "open" for the parser.
            if (!argsList.Contains("-log", StringComparer.InvariantCultureIgnoreCase))
            {
                LogManager.DisableLogging();
            }
            else
            {
                //Remove log for future use
                argsList.RemoveAll(s => s.Equals("-log", StringComparison.InvariantCultureIgnoreCase));
            }

            // Must come after the logging decision, because it writes to the NLog configuration
            // only while logging is enabled.
            SetBranding();
            container = new WindsorContainer();
            // The array resolver added next is created with empty arrays allowed, so a dependency
            // on an array of a service gets an empty array instead of a resolution failure when
            // nothing is registered.
            container.AddFacility<TypedFactoryFacility>();
            //Add this resolver so that command CloseWindow can take the array as parameter instead of just one
            container.Kernel.Resolver.AddSubResolver(new ArrayResolver(container.Kernel, true));

            //Needed to turn this off, otherwise properties like "Window.Kernel" or "IWindow.kernel" needed to be registered in the container, which we dont support in the cli
            // https://stackoverflow.com/questions/51529565/castle-windsor-complains-that-some-properties-are-unresolved-and-that-there-is/51556552#51556552
            // Other Options at the link above instead of disabling the contributor like below
            var inspector = container.Kernel.ComponentModelBuilder.Contributors
                .OfType<Castle.MicroKernel.ModelBuilder.Inspectors.PropertiesDependenciesModelInspector>().Single();
            // Removed before Install so that the components registered afterwards are modelled
            // without settable-property dependencies.
            container.Kernel.ComponentModelBuilder.RemoveContributor(inspector);

            container.Install(new CliWindsorInstaller(), new CoreUtilityWindsorInstaller());

            //Makes logging optional, turning LogManager.Configuration to null on load and this would break NLog even for the CLI's lib
            logger = LogManager.IsLoggingEnabled() ? LogManager.GetCurrentClassLogger() : LogManager.CreateNullLogger();

            // Started after the container is set up, so the logged duration covers only parsing
            // and command execution.
            stopwatch.Start();
            logger.Info("=== WCMD (Start) ===");
            var commandBuilder = GetCommandBuilder();

            CommandResultDto commandResult = null;
            // Main is synchronous, so this blocks until ParseAsync finishes;
            // GetAwaiter().GetResult() rethrows the task's own exception instead of an
            // AggregateException.
            Task.Run(async () =>
            {
                commandResult = await commandBuilder.ParseAsync(argsList);
            }).GetAwaiter().GetResult();
            ExitCli(commandResult);


        }

        private static void SetBranding()
        {
            // Uses the parent of the current working directory, not of the executable; for
            // example, a working directory /opt/X/bin gives X.
            var dirInfo = Directory.GetParent(Directory.GetCurrentDirectory());
            var branding = dirInfo.Name;

            if (LogManager.IsLoggingEnabled())
            {
                LogManager.Configuration.Variables["OEM_APPLICATION_TAG"] = new SimpleLayout(branding);
            }

        }

        private static void CheckForDebug()
        {
            if (argsList.Exists(s => s.Equals("-debug", StringComparison.InvariantCultureIgnoreCase)))
            {
                argsList.RemoveAll(s => s.Equals("-debug", StringComparison.InvariantCultureIgnoreCase));
                Console.WriteLine("Waiting For Debugger...");
                Console.ReadKey();
            }
        }

        private static void ExitCli(CommandResultDto result)
        {
            var envService = GetEnvironment();
            // Echo is opt-in through the result: a zero exit code prints in green, any other code
            // in red, and ResetColor restores the console colours afterwards.
            if (result.EchoResult)
            {
                Console.ForegroundColor = ConsoleColor.Green;
                if (result.ExitCode != 0)
                {
                    Console.ForegroundColor = ConsoleColor.Red;
                }
                Console.WriteLine($"ExitCode:{result.ExitCode}");
                Console.ResetColor();
            }
            if (!string.IsNullOrEmpty(result.Message))
            {
                Console.WriteLine(result.Message);
                logger.Debug("Server Response: " + result.Message);
            }
            logger.Debug($"ExitCode:{result.ExitCode}");
            stopwatch.Stop();
            logger.Info($"=== WCMD (End) CompleteIn:{stopwatch.ElapsedMilliseconds}ms ===");
            // Exits through the resolved environment service, so the process ends with the
            // command's exit code.
            envService.Exit(result.ExitCode);
        }
        private static ICommandLineBuilderService GetCommandBuilder()
        {
            return container.Resolve<ICommandLineBuilderService>();
        }

        private static IEnvironmentService GetEnvironment()
        {
            return container.Resolve<IEnvironmentService>();
        }
    }
}
