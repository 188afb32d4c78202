/*
 * Redirects the process configuration file at run time. It stores the new path in the AppDomain
 * data slot, makes sure a log directory exists, and then clears private ConfigurationManager state
 * through reflection so the next settings read loads the new file. The log directory is the
 * override directory setting (or CommonApplicationData) combined with the root folder setting (or
 * the entry assembly name). SetRootDirectory only records a path under its own AppDomain data key.
 */
using System;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Reflection;
using Core.Windows.FileSystem;
using Diagnostics.Logging;

namespace Core.Utility.Services
{
    public class CustomConfigurationHelper : ICustomConfigurationHelper
    {
        private const string AppConfigFile = "APP_CONFIG_FILE";
        private const string RootDirectory = "APP_ROOT";
        /// <summary>
        /// The entry assembly name with every " Wall" removed, so "Sample Wall" becomes "Sample";
        /// it is computed once per instance.
        /// </summary>
        private readonly string wcRoot = Assembly.GetEntryAssembly().GetName().Name.Replace(" Wall", string.Empty);

        public void SetRootDirectory(string location)
        {
            AppDomain.CurrentDomain.SetData(RootDirectory, location);
            NativeDiagnostics.Log("Set Root to: APP_ROOT");
        }

        public string GetConfigurationFile()
        {
            string configurationFile = (string) AppDomain.CurrentDomain.GetData(AppConfigFile);
            return configurationFile;
        }

        public void SetConfigurationFile(string configurationFile)
        {
            NativeDiagnostics.TraceEnter();
            // If the file is missing, configuration is left untouched and the method returns
            // silently.
            if (File.Exists(configurationFile))
            {
                AppDomain.CurrentDomain.SetData(AppConfigFile, configurationFile);
                NativeDiagnostics.Log($"Set Configuration file to: {configurationFile}");

                // These settings are read before the reset below, so they come from whatever
                // configuration ConfigurationManager holds at this point.
                string overrideDirectory = GetOverrideDirectory();
                string rootFolder = GetRootFolder();
                string logDirectory = Path.Combine(overrideDirectory, rootFolder);
                if (!Directory.Exists(logDirectory))
                {
                    FileUtility.Instance.BuildPath(logDirectory);
                }

                // Must run after the path is stored, because it discards cached configuration so
                // that the next access re-initialises against APP_CONFIG_FILE.
                ResetConfigMechanism();
            }
        }

        /// <summary>
        /// Sets the private init state to 0 and clears the cached config system and
        /// ClientConfigPaths.s_current, so ConfigurationManager recomputes paths and reloads on
        /// next use. It depends on these private .NET Framework field names; if one is absent,
        /// GetField returns null and SetValue throws NullReferenceException.
        /// </summary>
        private static void ResetConfigMechanism()
        {
            FieldInfo field = typeof(ConfigurationManager).GetField("s_initState",
                BindingFlags.Static | BindingFlags.NonPublic);
            field.SetValue(null, 0);

            field = typeof(ConfigurationManager).GetField("s_configSystem",
                BindingFlags.Static | BindingFlags.NonPublic);
            field.SetValue(null, null);

            Type clientConfigPathsType =
                typeof(ConfigurationManager).Assembly.GetTypes().First(x => x.FullName == "System.Configuration.ClientConfigPaths");

            field = clientConfigPathsType.GetField("s_current", BindingFlags.Static | BindingFlags.NonPublic);
            field.SetValue(null, null);
        }

        /// <summary>
        /// Returns the WallDirectoryLocation app setting; a missing or empty setting falls back to
        /// the CommonApplicationData folder path.
        /// </summary>
        private string GetOverrideDirectory()
        {
            string overrideDirectory = ConfigurationManager.AppSettings["WallDirectoryLocation"];
            if (!string.IsNullOrEmpty(overrideDirectory))
            {
                NativeDiagnostics.Log($"Returning override directory '{overrideDirectory}'");
                return overrideDirectory;
            }

            NativeDiagnostics.Log($"Returning directory '{Environment.SpecialFolder.CommonApplicationData}'");
            return Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
        }

        /// <summary>
        /// Returns the WallRoot app setting; a missing or empty setting falls back to wcRoot.
        /// </summary>
        private string GetRootFolder()
        {
            string overrideRootFolder = ConfigurationManager.AppSettings["WallRoot"];
            if (!string.IsNullOrEmpty(overrideRootFolder))
            {
                NativeDiagnostics.Log($"Returning override root directory '{overrideRootFolder}'");
                return overrideRootFolder;
            }

            NativeDiagnostics.Log($"Returning root directory '{wcRoot}'");
            return wcRoot;
        }
    }
}
