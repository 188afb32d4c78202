using System;
using System.IO.Abstractions;
using Administration.Service.Migrations.Abstraction;
using Core.Utility.Interfaces;

namespace Administration.Service.Migrations.Pre.Parts
{
    /// <summary>
    /// The folders and registry names of the DirectShow capture filter (DDCT) that older walls installed.
    /// The identifiers the filter registered are read from the appSettings (DdctDirectShowClsid, DdctDirectShowLegacyClsid,
    /// DdctDirectShowLegacyProgId, DdctProgIdUpperLevel, DdctProgIdLowerLevel); unset, they name no key that exists.
    /// </summary>
    public class DdctFileMigrationHelper : IDdctFileMigrationHelper
    {
        private static readonly string UnsetClsid = Guid.Empty.ToString("B");

        private readonly IMigrationHelper migrationHelper;
        private readonly IFileSystem fileSystem;
        private readonly IConfig config;

        public DdctFileMigrationHelper(IMigrationHelper migrationHelper, IFileSystem fileSystem, IConfig config)
        {
            this.migrationHelper = migrationHelper;
            this.fileSystem = fileSystem;
            this.config = config;
        }

        public IDirectoryInfo ProgramData => fileSystem.DirectoryInfo.FromDirectoryName(migrationHelper.ProgramData);

        public string ProgramData32 => migrationHelper.ProgramData32;

        public string ProgramData64 => migrationHelper.ProgramData64;

        public string OldVirtualBundleLocation => fileSystem.Path.Combine(ProgramData64, "Data");

        public string OemInstallationKey => migrationHelper.InstallKey;

        public string GraphDllValueName => "GraphDll";

        public string GraphProgIdValueName => "GraphProgId";

        public string IsolatedValueName => "Isolated";

        public string DirectShowClsid => config.GetSetting("DdctDirectShowClsid", UnsetClsid);

        public string DirectShowLegacyClsid => config.GetSetting("DdctDirectShowLegacyClsid", UnsetClsid);

        public string DirectShowLegacyProgId => config.GetSetting("DdctDirectShowLegacyProgId", $"{migrationHelper.OemName}.{GraphDllValueName}.Legacy");

        public string RegistryProgIdUpperLevel => config.GetSetting("DdctProgIdUpperLevel", $"{migrationHelper.OemName}.{GraphDllValueName}");

        public string RegistryProgIdLowerLevel => config.GetSetting("DdctProgIdLowerLevel", $"{RegistryProgIdUpperLevel}.1");

        public string OldInProcServerUpperLevel => $"CLSID\\{DirectShowLegacyClsid}\\InprocServer32";
    }
}
