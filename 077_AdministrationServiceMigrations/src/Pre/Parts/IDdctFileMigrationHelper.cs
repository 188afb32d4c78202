using System.IO.Abstractions;

namespace Administration.Service.Migrations.Pre.Parts
{
    public interface IDdctFileMigrationHelper
    {
        IDirectoryInfo ProgramData { get; }

        string ProgramData32 { get; }

        string ProgramData64 { get; }

        string OldVirtualBundleLocation { get; }

        string OemInstallationKey { get; }

        string GraphDllValueName { get; }

        string GraphProgIdValueName { get; }

        string IsolatedValueName { get; }

        string DirectShowClsid { get; }

        string DirectShowLegacyClsid { get; }

        string DirectShowLegacyProgId { get; }

        string RegistryProgIdUpperLevel { get; }

        string RegistryProgIdLowerLevel { get; }

        string OldInProcServerUpperLevel { get; }
    }
}
