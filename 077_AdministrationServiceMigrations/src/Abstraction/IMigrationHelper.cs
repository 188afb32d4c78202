/*
 * Exposes the shared settings that migration steps read: a supported version range (MinVersion to
 * MaxVersion), product and service names, registry key names, registry value names (the members
 * ending in ValueName), install and program-data paths, and configuration and executable file
 * names. The interface holds no behavior; an implementation decides every value.
 */
using System;

namespace Administration.Service.Migrations.Abstraction
{
    public interface IMigrationHelper
    {
        Version MinVersion { get; }

        Version MaxVersion { get; }

        string OemApplicationName { get; }

        string OemName { get; }

        string DatabaseServiceName { get; }

        string RunKey { get; }

        string InstallKey { get; }

        string LegacyQuantKey { get; }

        string WallInstallPath { get; }

        string InstallPath { get; }

        string ProgramData { get; }

        string ProgramData32 { get; }

        string ProgramData64 { get; }

        string WallConfigName { get; }

        string ServerConfigName { get; }

        string ServerExeName { get; }

        string WallExeName { get; }

        string InstalledExe { get; }

        string GuidKey { get; }

        string IsMasterWallValueName { get; }

        string UrmStatusValueName { get; }

        string WallIdValueName { get; }

        string WallNameValueName { get; }

        string WorkingDirValueName { get; }

        string ServerPortValueName { get; }
        
        string CliPortValueName { get; }

        string QuantPortValueName { get; }

        string CollaborationPortValueName { get; }

        string MachineConfigName { get; }

        string Blueprint { get; }
    }
}
