/*
 * Supplies the shared names, registry paths and folder locations that the migration parts build
 * on, most of them derived from the two branding strings read once in the constructor. Registry
 * paths are plain strings with no hive, so each caller picks the hive and view. Folder paths are
 * worked out on each read, from the entry assembly location or the common application data folder.
 */
using System;
using System.IO;
using System.IO.Abstractions;
using System.Reflection;
using Administration.Service.Migrations.Abstraction;
using Core.Utility;
using Shared.Branding.Infrastructure;

namespace Administration.Service.Migrations
{
    public class MigrationHelper : IMigrationHelper
    {
        /// <summary>
        /// Order in which MigrationService assembles each cycle's steps: Preprocess first, then
        /// recurrent and Main, then Postprocess.
        /// </summary>
        public enum MigrationStages
        {
            Preprocess,
            Main,
            Postprocess
        }

        private readonly IFileSystem fileSystem;
        private readonly string oemName;
        private readonly string oemApplicationName;

        public MigrationHelper(IBrandingBootstrapper brandingBootstrapper, IFileSystem fileSystem)
        {
            this.fileSystem = fileSystem;
            oemName = brandingBootstrapper.OEMStrings["OEM_NAME"];
            oemApplicationName = brandingBootstrapper.OEMStrings["OEM_APPLICATION_TAG"];
        }

        public string OemApplicationName => oemApplicationName;

        public string OemName => oemName;

        public string DatabaseServiceName => $"{oemApplicationName} Database Service";

        public string RunKey => "SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Run";

        public string GuidKey => "CLSID\\{5E8C9AB7-A184-43fb-BBEC-763403234651}";

        public string LegacyQuantKey => "SOFTWARE\\Nordevia\\WallControl10";

        /// <summary>
        /// Example: OEM_NAME Oem and OEM_APPLICATION_TAG App give SOFTWARE\Oem\App.
        /// </summary>
        public string InstallKey => "SOFTWARE\\" + oemName + "\\" + oemApplicationName;

        /// <summary>
        /// Goes one level above the entry executable's folder: an entry assembly at
        /// C:\P\App\Service\x.exe gives C:\P\App. A missing directory or parent yields an empty
        /// string, not null.
        /// </summary>
        public string InstallPath => GetEntryAssemblyInfo()?.Directory?.Parent?.FullName ?? string.Empty;

        public string WallInstallPath => Path.Combine(InstallPath, "Wall");

        /// <summary>
        /// With the tags above, ProgramData is &lt;CommonApplicationData&gt;\App, while
        /// ProgramData32 adds the OEM level as &lt;CommonApplicationData&gt;\Oem\App. ProgramData64
        /// returns the same path as ProgramData.
        /// </summary>
        public string ProgramData => fileSystem.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), oemApplicationName);

        public string ProgramData32 => fileSystem.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), oemName, oemApplicationName);

        public string ProgramData64 => ProgramData;

        public string WallExeName => $"{oemApplicationName} Wall.exe";

        public string ServerExeName => $"{oemApplicationName} Server.exe";

        public string WallConfigName => $"{WallExeName}.config";

        public string ServerConfigName => $"{ServerExeName}.config";

        public string InstalledExe => fileSystem.Path.Combine(WallInstallPath, WallExeName);

        public string IsMasterWallValueName => "IsMasterWall";

        public string UrmStatusValueName => "URMStatus";

        public string WallIdValueName => "WallId";

        public string WallNameValueName => "WallName";

        public string WorkingDirValueName => "WorkingDir";

        public string ServerPortValueName => "ServerPort";

        public string CliPortValueName => "CliPort";

        public string QuantPortValueName => "QuantPort";

        public string CollaborationPortValueName => "CollaborationPort";

        public string MachineConfigName => "machine.config";

        public string Blueprint => "Blueprint";

        public Version MinVersion => new Version(1, 0, 0);

        public Version MaxVersion => new Version(int.MaxValue, 0, 0);

        private IFileInfo GetEntryAssemblyInfo()
        {
            return fileSystem.FileInfo.FromFileName(Assembly.GetEntryAssembly().Location);
        }
    }
}
