/*
 * Resolves paths under the wall storage directory reported by the server identity service, and
 * makes sure a named media directory exists there, building it through the file utility only when
 * it is missing.
 */
using System.IO;
using Core.Infrastructure.File;
using Server.Core.Interface.Services;

namespace Server.Provider.Utility.Helpers
{
    public class ProviderConfigHelper : IProviderConfigHelper
    {
        private readonly IFileUtility fileUtility;
        private readonly IServerIdentityService serverIdentityService;

        public ProviderConfigHelper(IFileUtility fileUtility, IServerIdentityService serverIdentityService)
        {
            this.serverIdentityService = serverIdentityService;
            this.fileUtility = fileUtility;
        }

        public void EnsureLocalMediaDirectoryExists(string directoryName)
        {
            string wallStorageMediaFilePath = Path.Combine(this.serverIdentityService.ServerIdentity.WallStorageDirectory, directoryName);
            // The existence check uses System.IO directly; only the creation goes through the
            // injected file utility.
            if (!Directory.Exists(wallStorageMediaFilePath))
            {
                this.fileUtility.BuildPath(wallStorageMediaFilePath);
            }
        }

        ///  <summary>
        /// Get the full path of the given file within the wall storage directory
        /// </summary>
        /// <param name="filename">file name</param>
        /// <returns>file path</returns>
        public string GetWallStorageRelativeFilePath(string filename)
        {
            if (this.serverIdentityService.ServerIdentity == null)
            {
                throw new System.Exception("Server Identity not available when requested.");
            }

            // Path.Combine joins the two, for example storage D:\Wall and Media give
            // D:\Wall\Media; a rooted filename replaces the storage directory entirely.
            var devicesDirPath = this.serverIdentityService.ServerIdentity.WallStorageDirectory;
            return Path.Combine(devicesDirPath, filename);
        }
    }
}
