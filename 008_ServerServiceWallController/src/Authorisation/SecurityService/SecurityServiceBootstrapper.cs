/*
 * Starts the separate security server executable if it is not already running, then polls until it
 * appears or a bounded wait runs out. Whether the server is running is decided by trying to open a
 * named mutex whose name is the GUID from ISecurityServerIdentification. That same check guards
 * the start, drives the polling loop and picks the final log message. The executable path comes
 * from the first command-line argument, taken two directory levels up plus a fixed folder, and the
 * file name comes from a translated application string.
 */
using Core.Language.Interface.Language;
using Core.Utility;
using Core.Utility.Abstractions;
using Core.Utility.Exceptions;
using Core.Utility.Interfaces;
using Core.Utility.Services;
using Diagnostics.Logging;
using SecurityInfrastructure;
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.IO.Abstractions;
using System.Threading;
using IPath = Core.Utility.Abstractions.IPath;

namespace Server.Service.WallController.Authorisation.SecurityService
{
    public class SecurityServiceBootstrapper : ISecurityServiceBootstrapper
    {
        private readonly IConfig config;
        private readonly IProcessService processService;
        private readonly IEventLogger eventLog;
        private readonly ISecurityServerIdentification securityServerIdentification;
        private readonly IFileSystem fileSystem;
        private readonly IPath pathUtility;
        private readonly IEnvironmentWrapper environment;
        private readonly IMutexWrapperFactory mutextFactory;

        /// <summary>
        /// Built once from the translated application name plus " Security"; the ".exe" extension
        /// is added when the path is formed.
        /// </summary>
        private readonly string securityServerExecutableName;
        private static readonly string SuccesfullyStartedSecurityServer = "Started Security Server";
        private static readonly string FailedToStartSecurityServer = "Failed to start Security Server";
        private static readonly string ExecutableExtension = ".exe";
        private static readonly string DefaultSecurityServiceDirectory = "Security Server";
        private static readonly string DirectorySeperator = "\\";

        /// <summary>
        /// Used both as the default and as the fallback for any configured delay outside 1 to
        /// MaxmimumStartupDelayInSeconds. So an out-of-range setting such as 45 gives a 60-second
        /// wait.
        /// </summary>
        private static readonly int DefaultStartupDelayInSeconds = 60;
        private static readonly int MaxmimumStartupDelayInSeconds = 30;

        /// <summary>
        /// Poll counter for the current wait; it is reset to zero at the start of each
        /// WaitForSecurityServerToInitialise call.
        /// </summary>
        private int timeoutCount;

        public SecurityServiceBootstrapper(IConfig config, IProcessService processService, IEventLogger eventLog,
            ISecurityServerIdentification securityServerIdentification, IFileSystem fileSystem, IPath pathUtility, IEnvironmentWrapper environment, ITranslate language, IMutexWrapperFactory mutextFactory)
        {
            this.config = config;
            this.processService = processService;
            this.eventLog = eventLog;
            this.securityServerIdentification = securityServerIdentification;
            this.fileSystem = fileSystem;
            this.pathUtility = pathUtility;
            this.environment = environment;
            this.mutextFactory = mutextFactory;

            // The translated name falls back to the given default text. The language service is
            // used only here and is not kept as a field.
            string wallControl = language.Application("0001", "WallControl 10");
            securityServerExecutableName = wallControl + " Security";
        }

        /// <summary>
        /// Start up security server. Does nothing if security server is already running.
        /// </summary>
        public void StartSecurityServer()
        {
            NativeDiagnostics.TraceEnter();


            // Skips the launch when another holder already owns the server's mutex, so calling
            // this repeatedly does not start a second server.
            if (IsSecurityServerAlreadyRunning())
            {
                return;
            }

            try
            {
                LaunchServerProcess();
                WaitForSecurityServerToInitialise();
            }
            catch (Win32Exception w32Ex)
            {
                // A Win32Exception raised while starting or waiting is logged with its message and
                // replaced by SecurityServerInitialisationException, so callers see one exception
                // type for a failed launch.
                LogMessage(Process.GetCurrentProcess().ProcessName + " " + FailedToStartSecurityServer + ": " + w32Ex.Message);
                throw new SecurityServerInitialisationException();
            }

            // Running the check again after the wait is what separates success from timeout. A
            // timeout is only logged as a failure; it does not throw.
            string message = IsSecurityServerAlreadyRunning()
                ? Process.GetCurrentProcess().ProcessName + " " + SuccesfullyStartedSecurityServer
                : Process.GetCurrentProcess().ProcessName + " " + FailedToStartSecurityServer;

            LogMessage(message);
        }

        private void LogMessage(string message)
        {
            eventLog.InformationEvent(message);
            NativeDiagnostics.Log(message);
        }

        private void LaunchServerProcess()
        {
            string securityServerDirectoryPath = GetSecurityServiceDirectory();
            string securityServerPath = GetSecurityServicePath(securityServerDirectoryPath);

            // With UseShellExecute false the path is started directly, and the working directory
            // is set so the server runs from its own folder.
            ProcessStartInfo startInfo = new ProcessStartInfo
            {
                FileName = securityServerPath,
                WorkingDirectory = securityServerDirectoryPath,
                UseShellExecute = false,
            };

            // The debug switch is passed to the server only when native diagnostics debugging is
            // on in this process.
            if (NativeDiagnostics.IsDebugEnabled)
            {
                startInfo.Arguments = "-debug";
            }

            processService.StartProcess(startInfo, false);
        }

        private string GetSecurityServicePath(string securityServerDirectoryPath)
        {
            string securityServerPath = fileSystem.Path.Combine(
                
                securityServerDirectoryPath,
                securityServerExecutableName + ExecutableExtension);
            ValueGuard.ThrowIfNull(securityServerPath, "targetPath");

            return securityServerPath;
        }

        private string GetSecurityServiceDirectory()
        {
            // The first command-line argument is taken as this program's executable path. For
            // example, Install\Bin\App.exe goes up two levels to Install, which gives
            // Install\Security Server.
            string currentExecutableName = environment.GetFirstCommandLineArgument();
            ValueGuard.ThrowIfNull(currentExecutableName, nameof(currentExecutableName));

            string wallControlInstallPath = GetDirectoryNameFromPath(GetDirectoryNameFromPath(currentExecutableName));
            ValueGuard.ThrowIfNull(wallControlInstallPath, nameof(wallControlInstallPath));

            string securityServerDirectoryPath = wallControlInstallPath + DirectorySeperator + DefaultSecurityServiceDirectory;
            return securityServerDirectoryPath;
        }

        private void WaitForSecurityServerToInitialise()
        {
            // Example: a setting of 10 gives 10000 ms, or 20 iterations of 500 ms. A setting of 0,
            // a negative value or anything above 30 falls back to 60, which gives 120 iterations.
            var waitDurationInSeconds = config.GetSetting(AppSettings.SecurityServerStartupDelay, DefaultStartupDelayInSeconds);

            if (waitDurationInSeconds <= 0 || waitDurationInSeconds > MaxmimumStartupDelayInSeconds)
            {
                waitDurationInSeconds = DefaultStartupDelayInSeconds;
            }

            var totalDurationMilliseconds = waitDurationInSeconds * 1000;
            var totalIterations = totalDurationMilliseconds / 500;
            // This always comes out at 500 ms, because totalIterations was found by dividing by
            // 500. The smallest accepted delay is 1 second, so totalIterations is at least 2 and
            // never zero.
            var sleepTimeMilliseconds = totalDurationMilliseconds / totalIterations;
            timeoutCount = 0;

            // Stops as soon as the server's mutex is seen or the iteration limit is reached. The
            // total wait is therefore about the configured seconds plus the time spent on checks.
            while (!IsSecurityServerAlreadyRunning() && timeoutCount < totalIterations)
            {
                Thread.Sleep(sleepTimeMilliseconds);
                timeoutCount++;
            }
        }

        private bool IsSecurityServerAlreadyRunning()
        {
            try
            {
                string guid = securityServerIdentification.Guid;
                // A zero timeout makes this a non-blocking probe. If WaitOne(0) fails, another
                // holder owns the mutex and the server counts as running; if it succeeds, the
                // server counts as not running.
                return !mutextFactory.OpenExisting(guid).WaitOne(0);
            }
            catch (WaitHandleCannotBeOpenedException)
            {
                // No mutex with that name exists at all, which is read as the server not running.
                return false;
            }
        }

        private string GetDirectoryNameFromPath(string path)
        {
            return pathUtility.GetDirectoryNameFromPath(path);
        }
    }
}
