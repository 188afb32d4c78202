/*
 * Builds database file paths as program-data root, then brand folder, then file name, and creates
 * the folder for such a path. The brand comes from the branding OEM strings under a fixed tag. On
 * first creation of that folder, for one fixed brand name, a database at a fixed legacy location
 * is copied into the new path and the legacy file is renamed.
 */
using System.IO.Abstractions;
using Core.Utility;
using Core.Utility.Interfaces;
using Shared.Branding.Infrastructure;

namespace Server.DBConnector
{
    public class ProgramDataFileHelper : IProgramDataFileHelper
    {
        /// <summary>
        /// File system for handling files.
        /// </summary>
        private readonly IFileSystem fileSystem;

        /// <summary>
        /// For getting common application data.
        /// </summary>
        private readonly IEnvironmentWrapper environmentWrapper;

        private readonly IBrandingBootstrapper branding;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="fileSystem"></param>
        /// <param name="environmentWrapper"></param>
        /// <param name="branding"></param>
        public ProgramDataFileHelper(IFileSystem fileSystem,IEnvironmentWrapper environmentWrapper, IBrandingBootstrapper branding)
        {
            ValueGuard.ThrowIfNull(fileSystem, nameof(fileSystem));
            ValueGuard.ThrowIfNull(environmentWrapper, nameof(environmentWrapper));
            ValueGuard.ThrowIfNull(branding, nameof(branding));

            this.fileSystem = fileSystem;
            this.environmentWrapper = environmentWrapper;
            this.branding = branding;
        }

        /// <summary>
        /// Combine the program data folder and the brand folder with the passed name.
        /// </summary>
        /// <param name="addToProgramData"></param>
        /// <returns></returns>
        public string CombineFileNameWithProgramData(string addToProgramData)
        {
            ValueGuard.ThrowIfNullEmptyOrWhitespace(addToProgramData, nameof(addToProgramData));
            var programData = GetProgramData();

            // The lookup result is ignored, so a missing tag leaves brand at its default value and
            // the brand match in GenerateFolder cannot succeed.
            branding.OEMStrings.TryGetValue(OemAppicationTag, out var brand);
            // For a name such as security.db the result is programdata\brand\security.db, the path
            // that GenerateFolder later receives.
            return fileSystem.Path.Combine(programData, brand, addToProgramData);
        }


        /// <summary>
        /// Generate all the programs data and file
        /// </summary>
        /// <param name="fullFilePath"></param>
        public void GenerateFolder(string fullFilePath)
        {
            ValueGuard.ThrowIfNullEmptyOrWhitespace(fullFilePath, nameof(fullFilePath));
            var folder = fileSystem.Path.GetDirectoryName(fullFilePath);
            // The legacy migration below runs only when this folder does not exist yet, so it
            // happens on first creation only.
            if (fileSystem.Directory.Exists(folder) == false)
            {
                fileSystem.Directory.CreateDirectory(folder);

                this.branding.OEMStrings.TryGetValue(OemAppicationTag, out var brand);

                if (brand == WallControlOemName && fileSystem.File.Exists(OldFileLocation))
                {
                    // Copy runs before Move so the source still exists, and the destination cannot
                    // already exist because its folder was just created.
                    fileSystem.File.Copy(OldFileLocation, fullFilePath);
                    // Renaming keeps the legacy content as a backup and takes it away from the
                    // legacy location.
                    fileSystem.File.Move(OldFileLocation, AchievedFileNameLocation);
                }
            }
        }

        /// <summary>
        /// Get the program data.
        /// </summary>
        /// <returns></returns>
        private string GetProgramData()
        {
            return environmentWrapper.GetFolderPath(environmentWrapper.GetCommonApplicationData);
        }
        
        private static readonly string OldFileLocation = "c:\\db\\security.db";
        private static readonly string AchievedFileNameLocation = "c:\\db\\security_back.db";
        private static readonly string WallControlOemName = "WallControl 10";
        private static readonly string OemAppicationTag = "OEM_APPLICATION_TAG";
    }
}
