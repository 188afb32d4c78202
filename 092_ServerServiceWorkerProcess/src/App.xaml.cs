/*
 * Boots the worker process. It sets the working directory, takes a Windsor container from
 * ServerApplicationStartup, adds this assembly's window and view-model registrations, then starts
 * the server with the command-line arguments. Exit is passed to the same startup object.
 */
using System;
using System.Windows;
using Castle.MicroKernel.Registration;
using Castle.Windsor;
using Core.Utility;
using Server.Core.Interfaces;
using Server.Core.Services;

namespace Server.Service.WorkerProcess
{
    /// <summary>
    /// Interaction logic for App.xaml
    /// </summary>
    public partial class App : Application
    {
        private ServerApplicationStartup serverApplicationStartup;

        protected override async void OnStartup(StartupEventArgs e)
        {
            // Relative file paths now resolve against the executable's folder, whatever directory
            // the process was launched from.
            Environment.CurrentDirectory = AppDomain.CurrentDomain.BaseDirectory;

            serverApplicationStartup = new ServerApplicationStartup();
            // The local registrations go into the container before startup begins.
            RegisterLocalResources(serverApplicationStartup.Initialise());
            await serverApplicationStartup.StartApplicationWithCommandArguments(e.Args);
        }

        protected override void OnExit(ExitEventArgs e)
        {
            // This relies on OnStartup having assigned the field first.
            serverApplicationStartup.ExitApplication(e);
        }

        private static void RegisterLocalResources(IWindsorContainer container)
        {
            container.Register(Component.For<IMainWindow>().ImplementedBy<MainWindow>());
            container.Register(Component.For<IMainWindowViewModel>().ImplementedBy<MainWindowViewModel>());
        }
    }
}
