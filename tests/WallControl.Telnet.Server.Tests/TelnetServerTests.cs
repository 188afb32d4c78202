using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Castle.Windsor;
using Xunit;

namespace WallControl.Telnet.Server.Tests
{
    public class TelnetServerTests
    {
        // The server as the Bootstrapper resolves and starts it; a telnet client types a wcmd line and
        // gets back what WCmd.exe printed.
        [Fact]
        public void WcmdLineRunsWCmdAndAnswersWithItsOutput()
        {
            Environment.CurrentDirectory = AppDomain.CurrentDomain.BaseDirectory;
            var wcmdFolder = Path.GetFullPath(Path.Combine("..", "wcmd"));
            Environment.SetEnvironmentVariable("PATH", wcmdFolder + Path.PathSeparator + Environment.GetEnvironmentVariable("PATH"));
            var container = new WindsorContainer();
            container.Install(new TelnetWindsorInstaller());
            var server = container.Resolve<Server>();
            server.Start();
            try
            {
                using (var client = new TcpClient("localhost", 23))
                {
                    var stream = client.GetStream();
                    stream.ReadTimeout = 60000;
                    Assert.Contains(" =wcmd -?", Type(stream, "wcmd -?", "-machine=<MACHINE:PORT>"));

                    // Each verb's help line names its own program.
                    var help = Type(stream, "help", "Commands found");
                    Assert.Matches(@"(?m)^wcmd +- .*\[WCmd\.exe ", help);
                    Assert.Matches(@"(?m)^webcmd +- .*\[webcmd\.exe ", help);
                }
            }
            finally
            {
                server.Stop();
            }
        }

        // A session ends with exit; the next types help in two parts, as a terminal sends keys, and gets the help.
        [Fact]
        public void LineTypedInPartsAfterAnotherSessionExitedRunsAsTyped()
        {
            var container = new WindsorContainer();
            container.Install(new TelnetWindsorInstaller());
            var server = container.Resolve<Server>();
            server.Start();
            try
            {
                using (var first = new TcpClient("localhost", 23))
                {
                    var stream = first.GetStream();
                    stream.ReadTimeout = 60000;
                    var exit = Encoding.ASCII.GetBytes("exit\r\n");
                    stream.Write(exit, 0, exit.Length);
                    while (stream.Read(new byte[256], 0, 256) > 0)
                    {
                    }
                }

                using (var client = new TcpClient("localhost", 23))
                {
                    var stream = client.GetStream();
                    stream.ReadTimeout = 60000;
                    var he = Encoding.ASCII.GetBytes("he");
                    stream.Write(he, 0, he.Length);
                    Thread.Sleep(500);
                    var lp = Encoding.ASCII.GetBytes("lp\r\n");
                    stream.Write(lp, 0, lp.Length);

                    var answer = new StringBuilder();
                    var buffer = new byte[4096];
                    while (!answer.ToString().Contains("Commands found") && !answer.ToString().Contains("Unknown Commmand"))
                    {
                        var read = stream.Read(buffer, 0, buffer.Length);
                        Assert.NotEqual(0, read);
                        answer.Append(Encoding.ASCII.GetString(buffer, 0, read));
                    }

                    Assert.Contains(" =help", answer.ToString());
                    Assert.Contains("Commands found", answer.ToString());
                }
            }
            finally
            {
                server.Stop();
            }
        }

        // Started while port 23 was taken, the server is stopped and started again from the tray and then answers.
        [Fact]
        public void ServerStartedAgainAfterItsPortWasTakenAnswers()
        {
            var container = new WindsorContainer();
            container.Install(new TelnetWindsorInstaller());
            var server = container.Resolve<Server>();
            var taken = new TcpListener(IPAddress.Any, 23);
            taken.Start();
            server.Start();
            taken.Stop();
            server.Stop();

            server.Start();
            try
            {
                using (var client = new TcpClient("localhost", 23))
                {
                    var stream = client.GetStream();
                    stream.ReadTimeout = 60000;
                    Type(stream, "help", "Commands found");
                }
            }
            finally
            {
                server.Stop();
            }
        }

        // Types a line and reads the answer until it holds the given text.
        private static string Type(Stream stream, string typed, string last)
        {
            var line = Encoding.ASCII.GetBytes(typed + "\r\n");
            stream.Write(line, 0, line.Length);

            var answer = new StringBuilder();
            var buffer = new byte[4096];
            while (!answer.ToString().Contains(last))
            {
                var read = stream.Read(buffer, 0, buffer.Length);
                Assert.NotEqual(0, read);
                answer.Append(Encoding.ASCII.GetString(buffer, 0, read));
            }

            return answer.ToString();
        }
    }
}
