/*
 * Entry point of the executable. It builds and initialises the Bootstrapper, then runs in one of
 * two modes. With no arguments it runs as a Windows service. With arguments it performs each
 * recognised command in turn, such as install, uninstall, upgrade, start or stop, through the
 * bootstrapper's service installer. The exit code of the last installer call is returned, and a
 * later start or stop is skipped once an earlier command has produced a nonzero code. Any
 * exception is logged and gives exit code 1.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.ServiceProcess;
using System.Text;
using NLog;

namespace Administration.Service
{
    public static class Program
    {
        private static readonly ILogger Logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Kept static so the whole of Main works on the one initialised bootstrapper.
        /// </summary>
        private static Bootstrapper bootstrapper;

        public static int Main(string[] args)
        {
            var argumentArray = PreProcessArgumentArray(args);
            bootstrapper = new Bootstrapper();
            // The install flag is computed from the preprocessed arguments, so "-mode:install"
            // also counts as install.
            bootstrapper.Initialise(argumentArray.Any(s => s.ToLower(CultureInfo.InvariantCulture) == "install"));

            bootstrapper.StopWatch.RecordTime("Main");

            try
            {
                var serviceExitCode = 0;

                // This checks the raw args, so only an empty command line runs the process as a
                // service; after the service stops, 0 is returned.
                if (args.Length == 0)
                {
                    bootstrapper.RegisterService();
                    return 0;
                }

                // Commands run in argument order and share serviceExitCode. For example, with
                // "install start", if Upgrade returns 1 then start is skipped and the process
                // exits with 1. Unknown arguments are ignored.
                foreach (var arg in argumentArray)
                {
                    switch (arg)
                    {
                        case "help":
                        case "-?":
                            bootstrapper.StopWatch.RecordTime("Begin Help Command");

                            var sb = new StringBuilder();
                            sb.AppendLine(bootstrapper.Service.DisplayName + @" Help");
                            sb.AppendLine("Usage:\n");
                            sb.AppendLine(bootstrapper.Service.DisplayName + @" [Options]");
                            sb.AppendLine(@" help - This help text");
                            sb.AppendLine(@" -? - This help text");
                            sb.AppendLine(@" status - Gets the current status of the service");
                            sb.AppendLine(@" install - Installs the service");
                            sb.AppendLine(@" uninstall - uninstall the service");
                            sb.AppendLine(@" upgrade - Performs a data migration");
                            sb.AppendLine(@" start - Starts the service");
                            sb.AppendLine(@" stop - Stops the service");

                            Console.WriteLine(sb.ToString());
                            Console.WriteLine(@"Press any key to continue");
                            Console.ReadKey();
                            break;
                        case "status":
                            bootstrapper.StopWatch.RecordTime("Begin Status Command");
                            // Reading Status throws if no service with that name is installed; the
                            // outer catch logs it and Main returns 1.
                            var status = new ServiceController(bootstrapper.Service.ServiceName);
                            Console.WriteLine($@"Service Status: {status.Status}");
                            Console.WriteLine(@"Press any key to continue");
                            Console.ReadKey();

                            break;
                        // Pauses so a debugger can be attached before any later arguments are
                        // processed.
                        case "hold":
                            Console.WriteLine(@"Holding for debugger, press any key to continue");
                            Console.ReadKey();
                            break;
                        case "install":
                            bootstrapper.StopWatch.RecordTime("Begin Install Command");
                            serviceExitCode = bootstrapper.Service.Install();

                            // A failed install returns 1 and skips the upgrade, leaving 1 as the
                            // exit code.
                            if (serviceExitCode != 0)
                            {
                                // The install failed
                                break;
                            }

                            bootstrapper.StopWatch.RecordTime("Begin Upgrade Command");
                            // A successful install is always followed by a data migration.
                            serviceExitCode = bootstrapper.Service.Upgrade();
                            break;
                        case "uninstall":
                            bootstrapper.StopWatch.RecordTime("Begin Uninstall Command");
                            serviceExitCode = bootstrapper.Service.Uninstall();
                            break;
                        case "upgrade":
                            bootstrapper.StopWatch.RecordTime("Begin Upgrade Command");
                            serviceExitCode = bootstrapper.Service.Upgrade();
                            break;
                        case "repair":
                            bootstrapper.StopWatch.RecordTime("Begin Repair Command");
                            serviceExitCode = bootstrapper.Service.Repair();
                            break;

                        case "start":
                            // Skipped when an earlier argument on the same command line produced a
                            // nonzero exit code.
                            if (serviceExitCode != 0)
                            {
                                break;
                            }

                            serviceExitCode = bootstrapper.Service.StartService();
                            Logger.Info("Service Running");
                            break;

                        case "stop":
                            // Like start, stop only runs while no earlier command has failed.
                            if (serviceExitCode == 0)
                            {
                                serviceExitCode = bootstrapper.Service.StopService();
                                Logger.Info("Service Stopped");
                            }

                            break;
                    }
                }

                Logger.Info($"Command Arg Process Result: {serviceExitCode}");

                bootstrapper.StopWatch.RecordTime("Main: Argument parse complete");
                return serviceExitCode;
            }
            catch (Exception e)
            {
                // Exceptions from the command loop end processing; the return below gives 1.
                Logger.Fatal(e);
            }

            return 1;
        }

        /// <summary>
        /// Lowercases each argument, removes "-mode:" wherever it appears and drops duplicates. For
        /// example, "-Mode:Install" becomes "install", and "start START" becomes one "start".
        /// </summary>
        private static List<string> PreProcessArgumentArray(string[] args)
        {
            var argumentArray = new List<string>();
            foreach (var argumentString in args)
            {
                var sanitizedArgumentString = argumentString.ToLowerInvariant();
                if (sanitizedArgumentString.Contains("-mode:"))
                {
                    sanitizedArgumentString = sanitizedArgumentString.Replace("-mode:", string.Empty);
                }

                argumentArray.Add(sanitizedArgumentString);
            }

            // Duplicates are removed so a command repeated on the command line runs once.
            return argumentArray.Distinct().ToList();
        }
    }
}
