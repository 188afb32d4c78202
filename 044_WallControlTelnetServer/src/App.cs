using System;
using System.Reflection;
using System.Windows;
using NLog;
using WallControl.Telnet.Server.Commands;
using System.Net.Sockets;
using System.Drawing;
using System.Windows.Forms;
using Application = System.Windows.Application;
using ContextMenu = System.Windows.Forms.ContextMenu;
using MessageBox = System.Windows.MessageBox;
using Options = WallControl.Telnet.Server.Properties;

namespace WallControl.Telnet.Server
{
    /// <summary>
    /// Interaction logic for App.xaml
    /// </summary>
    public partial class App : Application
    {
        private static readonly string StartServerText = "Start Server";
        private static readonly string StopServerText = "Stop Server";
        private static readonly string ExitText = "Exit";

        private const int StartServerIndex = 0;
        private const int StopServerIndex = 1;

        private NLog.ILogger logger = LogManager.GetCurrentClassLogger();
        private NotifyIcon trayIcon;
        private ContextMenu trayMenu;
        private Bootstrapper bootStrapper;

        protected override void OnStartup(StartupEventArgs e)
        {
            Environment.CurrentDirectory = AppDomain.CurrentDomain.BaseDirectory;
            HandleStartupArgs(e.Args);
            bootStrapper = new Bootstrapper();
            bootStrapper.Initialise();

            // Create a simple tray menu with three items.
            trayMenu = new ContextMenu();
            trayMenu.MenuItems.Add(StartServerText, OnStartServer);
            trayMenu.MenuItems.Add(StopServerText, OnStopServer);
            trayMenu.MenuItems.Add(ExitText, OnExit);
            trayMenu.MenuItems[StartServerIndex].Enabled = false;
            trayMenu.MenuItems[StopServerIndex].Enabled = true;

            trayIcon = new NotifyIcon
            {
                Text = "Telnet Server",
                Icon = new System.Drawing.Icon(GetIcon(), 40, 40),

                ContextMenu = trayMenu,
                Visible = true
            };

            logger.Info("**** Telnet Server Starting ****");
            base.OnStartup(e);
        }

        private void HandleStartupArgs(string[] args)
        {
            foreach (var arg in args)
            {
                if (arg.Equals("-hold", StringComparison.InvariantCultureIgnoreCase))
                {
                    MessageBox.Show("Holding Telnet Server. Attach Debugger");
                }
            }
        }

        private System.Drawing.Icon GetIcon()
        {
            using (var stream = System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream("WallControl.Telnet.Server.WC10_Telnet_2.ico"))
            {
                return new System.Drawing.Icon(stream);
            }
        }

        private void OnStartServer(object sender, EventArgs e)
        {
            trayMenu.MenuItems[StartServerIndex].Enabled = false;
            trayMenu.MenuItems[StopServerIndex].Enabled = true;

            bootStrapper.Start();
        }

        private void OnStopServer(object sender, EventArgs e)
        {
            trayMenu.MenuItems[StartServerIndex].Enabled = true;
            trayMenu.MenuItems[StopServerIndex].Enabled = false;

            bootStrapper.Stop();
        }

        private void OnExit(object sender, EventArgs e)
        {
            logger.Info("**** Telnet Server Exiting ****");
            if (trayMenu.MenuItems[StopServerIndex].Enabled)
            {
                bootStrapper.Stop();
            }
            trayIcon.Visible = false;
            trayIcon.Dispose();
            System.Diagnostics.Process.GetCurrentProcess().Kill();
        }
    }
}
