/*
 * Grants the Everyone group full control over the OEM-tagged folder under the common application
 * data folder, creating the folder if needed, and over the Wall application's config file.
 * PerformChange is the only entry point. It sets the shared SecurityIdentifier before either
 * helper runs, because both build their access rules from it. Failures while applying a rule are
 * logged, not thrown. Failures while creating the folder or reading existing ACLs propagate to the
 * caller.
 */
using System;
using System.IO;
using System.Reflection;
using System.Security.AccessControl;
using System.Security.Principal;
using NLog;
using Shared.Branding.Infrastructure;

namespace Administration.Service
{
    internal class ChangeDirectoryPermissionsOnStart : IChangeDirectoryPermissionsOnStart
    {
        private static readonly NLog.ILogger Logger = NLog.LogManager.GetCurrentClassLogger();
        private readonly IBrandingBootstrapper brandingBootstrapper;
        private readonly IStopWatchService stopWatchService;
        private SecurityIdentifier sid;

        public ChangeDirectoryPermissionsOnStart(IBrandingBootstrapper brandingBootstrapper, IStopWatchService stopWatchService)
        {
            this.brandingBootstrapper = brandingBootstrapper;
            this.stopWatchService = stopWatchService;
        }

        public void PerformChange()
        {
            this.stopWatchService.RecordTime("PerformChange");
            // The WorldSid is the Everyone group. It must be assigned before the helpers run,
            // since each one builds its rule from this field.
            this.sid = new SecurityIdentifier(WellKnownSidType.WorldSid, null);
            SetProgramDataPermissions();
            SetWallControlConfigPermissions();
        }

        private void SetFilePermission(string filePath)
        {
            this.stopWatchService.RecordTime("SetFilePermission");
            Logger.Debug("Attempting to set file permissions on: " + filePath);
            // A missing file is logged and skipped; no exception reaches the caller.
            if (!File.Exists(filePath))
            {
                Logger.Error("File does not exist: " + filePath + ", updated permissions cannot be applied");
                return;
            }

            // Reading the ACL is outside the try, so an access error here propagates rather than
            // being logged.
            var accessRights = File.GetAccessControl(filePath);
            try
            {
                this.stopWatchService.RecordTime("SetFilePermission");
                // No inheritance flags, since the rule applies to a single file.
                var rule = new FileSystemAccessRule(
                    this.sid,
                    FileSystemRights.FullControl,
                    InheritanceFlags.None,
                    PropagationFlags.None,
                    AccessControlType.Allow);

                // The rule is added to the existing ACL rather than replacing it.
                accessRights.AddAccessRule(rule);
                File.SetAccessControl(filePath, accessRights);
            }
            catch (Exception e)
            {
                Logger.Error(e);
            }
        }

        private void CreateFolderAndSetPermission(string folderPath)
        {
            this.stopWatchService.RecordTime("CreateFolderAndSetPermission");
            Logger.Debug("Attempting to set directory permissions on: " + folderPath);
            if (!Directory.Exists(folderPath))
            {
                Logger.Debug("Directory does not exist: " + folderPath + ", attempting to create");
                // CreateDirectory also creates any missing parent folders. Its exceptions are not
                // caught here.
                Directory.CreateDirectory(folderPath);
            }

            var dInfo = new DirectoryInfo(folderPath);

            DirectorySecurity directorySecurityAcl = dInfo.GetAccessControl();

            try
            {
                // ObjectInherit with ContainerInherit makes the grant flow to every file and
                // subfolder created under this folder.
                var directoryAccessRule = new FileSystemAccessRule(
                    this.sid,
                    FileSystemRights.FullControl,
                    InheritanceFlags.ObjectInherit | InheritanceFlags.ContainerInherit,
                    PropagationFlags.None,
                    AccessControlType.Allow);

                directorySecurityAcl.AddAccessRule(directoryAccessRule);

                dInfo.SetAccessControl(directorySecurityAcl);
            }
            catch (Exception e)
            {
                Logger.Error(e);
            }
        }

        private void SetWallControlConfigPermissions()
        {
            this.stopWatchService.RecordTime("SetWallControlConfigPermissions");
            var oemTag = this.brandingBootstrapper.OEMStrings["OEM_APPLICATION_TAG"];

            // The sibling Wall folder is found by text replacement on this executable's folder:
            // "...\Administration Service" becomes "...\Wall". When DirectoryName is null, uiPath
            // is empty and the file name below is used on its own.
            var uiPath = new FileInfo(Assembly.GetEntryAssembly().Location)?.DirectoryName?.Replace("Administration Service", "Wall") ?? string.Empty;
            // For an OEM tag "T", the target file is "T Wall.exe.config" in that folder.
            var filePath = Path.Combine(uiPath, oemTag + " Wall.exe.config");
            SetFilePermission(filePath);
        }

        private void SetProgramDataPermissions()
        {
            this.stopWatchService.RecordTime("SetProgramDataPermissions");
            var oemTag = this.brandingBootstrapper.OEMStrings["OEM_APPLICATION_TAG"];
            // For tag "T" this is typically "C:\ProgramData\T".
            var folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), oemTag);

            CreateFolderAndSetPermission(folder);
        }
    }
}
