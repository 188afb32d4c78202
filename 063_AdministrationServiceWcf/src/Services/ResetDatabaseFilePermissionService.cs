/*
 * Resets the access control list of one file in the install's Database folder to its inherited
 * defaults by running icacls.exe. PerformReset builds the path and rejects anything that resolves
 * outside that folder or does not exist. Otherwise it runs icacls and logs the outcome. Every
 * failure is logged rather than thrown, so callers get no result back.
 */
namespace Administration.Service.Wcf.Services
{
    using System;
    using System.Diagnostics;
    using System.IO;
    using Administration.Service.Migrations.Abstraction;
    using Core.Utility.Abstractions;
    using Core.Utility.Interfaces;
    using Core.Utility.Services;

    /// <inheritdoc />
    public class ResetDatabaseFilePermissionService : IResetDatabaseFilePermissionService
    {
        private readonly NLog.ILogger logger;
        private readonly IMigrationHelper migrationHelper;
        private readonly System.IO.Abstractions.IFileSystem fileSystem;
        private readonly IPath path;
        private readonly IEnvironmentWrapper environmentWrapper;
        private readonly IProcessService processService;

        public ResetDatabaseFilePermissionService(
            System.IO.Abstractions.IFileSystem fileSystem,
            IMigrationHelper migrationHelper,
            IPath path,
            IEnvironmentWrapper environmentWrapper,
            IProcessService processService)
        {
            this.fileSystem = fileSystem;
            this.migrationHelper = migrationHelper;
            this.path = path;
            this.environmentWrapper = environmentWrapper;
            this.processService = processService;
            logger = NLog.LogManager.GetCurrentClassLogger();
        }
        
        public void PerformReset(string fileName)
        {
            var databaseFolder = fileSystem.Path.Combine(migrationHelper.InstallPath, "Database");
            // The file name comes from the caller and may contain ".." or be rooted, which is why
            // the folder check follows.
            var targetDbFilepath = fileSystem.Path.Combine(databaseFolder, fileName);
            try
            {
                // With a folder of C:\App\Database, the name "..\x.mdf" resolves to C:\App\x.mdf.
                // That path does not start with "C:\App\Database\", so it is rejected.
                if (!IsInsideFolder(databaseFolder, targetDbFilepath))
                {
                    logger.Error($"Target DB file '{targetDbFilepath}' is not located in the database folder");
                    return;
                }

                if (!fileSystem.File.Exists(targetDbFilepath))
                {
                    logger.Error($"Could not find target DB file '{targetDbFilepath}' to reset file permissions");
                    return;
                }
                
                ExecuteIcaclsCommand(targetDbFilepath);
                logger.Debug($"Successfully reset database file permissions for file '{targetDbFilepath}'");
            }
            catch (Exception e)
            {
                logger.Error(e);
            }
        }

        private bool IsInsideFolder(string folder, string filePath)
        {
            // Appending one separator after trimming stops a sibling such as
            // C:\App\DatabaseOld\x.mdf from matching the prefix C:\App\Database. The comparison
            // ignores case.
            var folderPath = fileSystem.Path.GetFullPath(folder)
                .TrimEnd(fileSystem.Path.DirectorySeparatorChar, fileSystem.Path.AltDirectorySeparatorChar)
                + fileSystem.Path.DirectorySeparatorChar;
            return fileSystem.Path.GetFullPath(filePath).StartsWith(folderPath, StringComparison.OrdinalIgnoreCase);
        }

        private void ExecuteIcaclsCommand(string targetFilepath)
        {
            var pathname = path.Combine(environmentWrapper.GetFolderPath(Environment.SpecialFolder.System), "icacls.exe");
            // The path is quoted so spaces survive. /C makes icacls continue past errors, and
            // /reset replaces the file's ACL with inherited entries.
            var arguments = '"' + targetFilepath + '"' + " /C /reset";
            logger.Debug($"Executing icacls.exe with pathname: '{pathname}' and arguments: '{arguments}'");

            var startInfo = new ProcessStartInfo(pathname)
            {
                Arguments = arguments,
                UseShellExecute = true,
            };
            var process = processService.StartProcess(startInfo, false);
            // icacls gets up to 2000 ms. If it is still running, it is left running and only a
            // warning is logged.
            if (process.WaitForExit(2000))
            {
                logger.Debug($"icacls.exe returned {process.ExitCode}");
            }
            else
            {
                logger.Warn("icacls.exe has not exited yet; continuing without its exit code");
            }
        }
    }
}
