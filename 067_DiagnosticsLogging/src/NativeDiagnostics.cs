/*
 * Static helpers that send messages and exceptions to an NLog logger, log machine, user and
 * process details, and read debug switches from command-line arguments into two process-wide
 * flags. The flags are only ever set to true here, so callers should read them after
 * ProcessCommandLineArguments has run.
 */
using NLog;
using System;
using System.Diagnostics;
using System.Globalization;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Windows;

namespace Diagnostics.Logging
{
    public static class NativeDiagnostics
    {
        private static readonly ILogger Logger = LogManager.GetCurrentClassLogger();

        public static bool IsDebugEnabled { get; set; }
        public static bool IsTestCrashEnabled { get; set; }

        /// <summary>
        /// DebuggerStepThrough makes the debugger step over these helpers instead of into them.
        /// </summary>
        [DebuggerStepThrough]
        public static void Log(string message)
        {
            Logger.Info(message);
        }

        [DebuggerStepThrough]
        public static void Exception(Exception exception, [CallerMemberName]string name = "")
        { 
            Logger.Error(string.Format("{0}: {1}", name, exception));
        }

        /// <summary>
        /// Arguments are compared in lower case, so -DEBUG also works; -debug and -dptestcrash must
        /// match exactly, but any argument containing -hold, such as -holdnow, shows a blocking
        /// message box with the process id so a debugger can be attached before startup goes on.
        /// The result is always true.
        /// </summary>
        public static bool ProcessCommandLineArguments(string[] args)
        {
            foreach (string arg in args)
            {
                var lowerCaseArgument = arg.ToLower();

                switch (lowerCaseArgument)
                {
                    case "-debug":
                        IsDebugEnabled = true;
                        break;
                    case "-dptestcrash":
                        IsTestCrashEnabled = true;
                        break;
                }

                if (lowerCaseArgument.Contains("-hold"))
                {
                    MessageBox.Show(string.Format("Application Paused: Attach Debugger to PID: [ {0} ]", Process.GetCurrentProcess().Id), AppDomain.CurrentDomain.FriendlyName);
                }
            }

            return true;
        }

        [DebuggerStepThrough]
        public static void LogEnvironmentalData()
        {
            // The version logged is the file version of the assembly holding this class, not of
            // the process's entry executable.
            string version = FileVersionInfo.GetVersionInfo(Assembly.GetExecutingAssembly().Location).FileVersion;

            Logger.Info("Culture DisplayName     : " + CultureInfo.CurrentCulture.DisplayName);
            Logger.Info(string.Format("Culture LCID            : {0}", CultureInfo.CurrentCulture.LCID));
            Logger.Info("CurrentDirectory        : " + Environment.CurrentDirectory);
            Logger.Info("MachineName             : " + Environment.MachineName);
            Logger.Info(string.Format("Is64BitOperatingSystem  : {0}", Environment.Is64BitOperatingSystem));
            Logger.Info(string.Format("ProcessorCount          : {0}", Environment.ProcessorCount));
            Logger.Info(string.Format("OSVersion.Platform      : {0}", Environment.OSVersion.Platform));
            Logger.Info("OSVersion.ServicePack   : " + Environment.OSVersion.ServicePack);
            Logger.Info("OSVersion.VersionString : " + Environment.OSVersion.VersionString);
            Logger.Info("UserDomainName          : " + Environment.UserDomainName);
            Logger.Info("UserName                : " + Environment.UserName);
            Logger.Info(string.Format("PID                     : {0}", Process.GetCurrentProcess().Id ));
            Logger.Info("WallControl 10 Version  : " + version);
        }

        [DebuggerStepThrough]
        public static void TraceEnter()
        {
        }
    }
}
