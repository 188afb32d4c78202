using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using Castle.Facilities.TypedFactory;
using Castle.MicroKernel.ModelBuilder.Inspectors;
using Castle.MicroKernel.Resolvers.SpecializedResolvers;
using Castle.Windsor;
using Client.Cli.Enums;
using Client.Cli.Factory.Dto;
using Client.Cli.Services;
using Core.Utility;
using NLog;
using Xunit;

namespace Client.Cli.Tests
{
    public class CommandLineTests
    {
        // The container as Program.Main builds it, then the parse-and-dispatch service it resolves.
        private static CommandResultDto Run(params string[] args)
        {
            LogManager.DisableLogging();
            var container = new WindsorContainer();
            container.AddFacility<TypedFactoryFacility>();
            container.Kernel.Resolver.AddSubResolver(new ArrayResolver(container.Kernel, true));
            var inspector = container.Kernel.ComponentModelBuilder.Contributors.OfType<PropertiesDependenciesModelInspector>().Single();
            container.Kernel.ComponentModelBuilder.RemoveContributor(inspector);
            container.Install(new CliWindsorInstaller(), new CoreUtilityWindsorInstaller());

            return container.Resolve<ICommandLineBuilderService>().ParseAsync(args.ToList()).GetAwaiter().GetResult();
        }

        private static int FreePort()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        [Fact]
        public void HelpListsTheCommands()
        {
            var result = Run("-?");

            Assert.Equal(0, result.ExitCode);
            Assert.Contains("-layouts", result.Message);
            Assert.Contains("-exitcodes", result.Message);
        }

        [Fact]
        public void NoArgumentsShowsTheHelp()
        {
            Assert.Contains("For general list of examples use -examples", Run().Message);
        }

        [Fact]
        public void HelpForOneCommandShowsItsUsage()
        {
            var result = Run("-help=-layouts");

            Assert.Equal(0, result.ExitCode);
            Assert.Contains("Gets a list of all layouts available on the server", result.Message);
            Assert.DoesNotContain("-exitcodes", result.Message);
        }

        [Fact]
        public void HelpForAnUnknownSwitchFails()
        {
            var result = Run("-help=-nosuchswitch");

            Assert.Equal((int)ExitCodes.CommandFailed, result.ExitCode);
            Assert.Contains("-help=-<switch>", result.Message);
        }

        [Fact]
        public void ExamplesAreListed()
        {
            var result = Run("-examples");

            Assert.Equal(0, result.ExitCode);
            Assert.Contains("Opening a capture Window", result.Message);
        }

        [Fact]
        public void ExitCodesAreListedWithTheirNumbers()
        {
            var result = Run("-ec");

            Assert.Equal(0, result.ExitCode);
            Assert.Contains("UnableToConnectToServer", result.Message);
            Assert.Contains("23 ", result.Message);
        }

        [Fact]
        public void UnreachableWallServerEndsWithItsExitCode()
        {
            var result = Run("-machine=127.0.0.1:" + FreePort(), "-layouts");

            Assert.Equal((int)ExitCodes.UnableToConnectToServer, result.ExitCode);
            Assert.Contains("Unable to connect to the server", result.Message);
            Assert.False(result.EchoResult);
        }

        [Fact]
        public void ServerPortTakesDesktopServerCommandsToThatPort()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            Task.Run(() =>
            {
                using (var client = listener.AcceptTcpClient())
                {
                    var reader = new StreamReader(client.GetStream());
                    while (!string.IsNullOrEmpty(reader.ReadLine()))
                    {
                    }

                    var reply = Encoding.ASCII.GetBytes("HTTP/1.1 200 OK\r\nContent-Type: application/json\r\nContent-Length: 2\r\nConnection: close\r\n\r\n[]");
                    client.GetStream().Write(reply, 0, reply.Length);
                }
            });

            var result = Run("-machine=127.0.0.1:" + FreePort(), "-serverport=" + ((IPEndPoint)listener.LocalEndpoint).Port, "-wallstate");
            listener.Stop();

            Assert.Equal(0, result.ExitCode);
        }

        [Fact]
        public void EchoAsksForTheExitCodeToBePrinted()
        {
            var result = Run("-machine=127.0.0.1:" + FreePort(), "-layouts", "-echo");

            Assert.Equal((int)ExitCodes.UnableToConnectToServer, result.ExitCode);
            Assert.True(result.EchoResult);
        }

        [Fact]
        public void UnknownSwitchIsRefused()
        {
            var result = Run("-machine=127.0.0.1:" + FreePort(), "-nosuchswitch");

            Assert.Equal((int)ExitCodes.UnknownCommandSwitch, result.ExitCode);
            Assert.Equal("Unknown command provided", result.Message);
        }

        [Fact]
        public void ScheduleWithoutAValidTimeIsRefused()
        {
            var result = Run("-machine=127.0.0.1:" + FreePort(), "-layouts", "-schedule=notatime");

            Assert.Equal((int)ExitCodes.CommandFailed, result.ExitCode);
            Assert.Equal("Schedule value is incorrect", result.Message);
        }

        [Fact]
        public void MachineWithoutANumericPortIsAnInvalidAddress()
        {
            var result = Run("-machine=127.0.0.1:port", "-layouts");

            Assert.Equal((int)ExitCodes.InvalidMachineAddress, result.ExitCode);
        }
    }
}
