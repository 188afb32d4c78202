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

        private const string Schedule = "\"sourceScheduleId\":\"00000000-0000-0000-0000-000000000000\",\"buffer\":\"00:00:00\",\"startTime\":\"00:00:00\",\"endTime\":\"00:00:00\",\"duration\":\"00:00:00\",\"sourceInstanceId\":\"00000000-0000-0000-0000-000000000000\"";

        // A wall server on this machine with window 1 open on a source and window 2 open without one; it knows no source
        // definition and has banner 1 open. Gives the request lines that it answered.
        private static List<string> ServeWall(TcpListener listener)
        {
            var requests = new List<string>();
            var source = "{" + Schedule + ",\"sourceDefinitionId\":\"22222222-2222-2222-2222-222222222222\"}";
            var none = "{" + Schedule + ",\"sourceDefinitionId\":\"00000000-0000-0000-0000-000000000000\"}";
            var windows = "[{\"windowHandle\":\"h1\",\"sources\":[" + source + "],\"currentSource\":" + source + ",\"regions\":[],\"windowRect\":{\"x\":0,\"y\":0,\"width\":0,\"height\":0},\"windowPropertiesDto\":{\"commandLineWindowNumber\":1}},"
                          + "{\"windowHandle\":\"h2\",\"sources\":[],\"currentSource\":" + none + ",\"regions\":[],\"windowRect\":{\"x\":0,\"y\":0,\"width\":0,\"height\":0},\"windowPropertiesDto\":{\"commandLineWindowNumber\":2}}]";
            Task.Run(() =>
            {
                while (true)
                {
                    using (var client = listener.AcceptTcpClient())
                    {
                        var reader = new StreamReader(client.GetStream());
                        var request = reader.ReadLine();
                        var length = 0;
                        for (var header = reader.ReadLine(); !string.IsNullOrEmpty(header); header = reader.ReadLine())
                        {
                            if (header.StartsWith("Content-Length:"))
                            {
                                length = int.Parse(header.Substring(15));
                            }
                        }

                        reader.ReadBlock(new char[length], 0, length);
                        lock (requests)
                        {
                            requests.Add(request);
                        }

                        var path = request.Split(' ')[1];
                        var body = path == "/api/v1/windows" ? windows
                                   : path == "/api/v1/bannerregions" ? "[{\"bannerRegionId\":\"44444444-4444-4444-4444-444444444444\",\"cliReferenceId\":1}]"
                                   : path.StartsWith("/api/v1/sources/definitions/") ? null
                                   : path.EndsWith("/supported") ? "true" : string.Empty;
                        var reply = Encoding.ASCII.GetBytes((body == null ? "HTTP/1.1 404 Not Found" : "HTTP/1.1 200 OK") + "\r\nContent-Type: application/json\r\nContent-Length: " + (body ?? string.Empty).Length + "\r\nConnection: close\r\n\r\n" + body);
                        client.GetStream().Write(reply, 0, reply.Length);
                    }
                }
            });

            return requests;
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
        public void AnIdAloneClosesNeitherWindowNorBanner()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var requests = ServeWall(listener);
            var machine = "-machine=127.0.0.1:" + ((IPEndPoint)listener.LocalEndpoint).Port;

            Run(machine, "-id=1");
            Run(machine, "-bannerid=1");
            var closedBefore = requests.Count(r => r.Contains("/close"));
            Run(machine, "-id=1", "-closewindow");
            Run(machine, "-bannerid=1", "-bannerclose");
            listener.Stop();

            Assert.Equal(0, closedBefore);
            Assert.Contains("POST /api/v1/windows/h1/close HTTP/1.1", requests);
            Assert.Contains("POST /api/v1/bannerregions/44444444-4444-4444-4444-444444444444/close HTTP/1.1", requests);
        }

        [Fact]
        public void OpenWindowsListsWindowsWhoseSourceIsUnknownOrMissing()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            ServeWall(listener);

            var result = Run("-machine=127.0.0.1:" + ((IPEndPoint)listener.LocalEndpoint).Port, "-openwindows");
            listener.Stop();

            Assert.Equal(0, result.ExitCode);
            Assert.Contains("Window                  :1", result.Message);
            Assert.Contains("Window                  :2", result.Message);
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
