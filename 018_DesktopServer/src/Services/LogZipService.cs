/*
 * Builds a zip of the .log files in a logs folder under the path the branding bootstrapper
 * returns. Only files whose last write time falls inside a given range are included. The archive
 * is built fully in memory and then copied to the output path in one write.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using Core.Infrastructure.File;
using Shared.Branding.Infrastructure;

namespace DesktopServer.Services
{
    public class LogZipService : ILogZipService
    {
        private readonly IBrandingBootstrapper brandingBootstrapper;
        private readonly IFileUtility fileUtility;

        public LogZipService(IBrandingBootstrapper brandingBootstrapper, IFileUtility fileUtility)
        {
            this.brandingBootstrapper = brandingBootstrapper;
            this.fileUtility = fileUtility;
        }
        
        public void GetZipArchiveForDateRange(DateTime startDate, DateTime endDate, string zipOutputPath)
        {
            var logsPath = Path.Combine(brandingBootstrapper.GetProgramNordeVia(), "logs");
            var directoryInfo = new DirectoryInfo(logsPath);

            // Both bounds are inclusive and are compared with the local LastWriteTime. The
            // extension test ignores case, so ".LOG" matches too. If no file matches, the result
            // is a valid but empty zip.
            var filesToArchive = directoryInfo.GetFiles().Where(file =>
                file.LastWriteTime >= startDate && file.LastWriteTime <= endDate &&
                String.Equals(file.Extension, ".log", StringComparison.InvariantCultureIgnoreCase));

            using (var memoryStream = new MemoryStream())
            {
                // leaveOpen is true, so disposing the archive writes the zip's central directory
                // without closing the memory stream that is copied below.
                using (var archive = new ZipArchive(memoryStream, ZipArchiveMode.Create, true))
                {
                    foreach (var file in filesToArchive)
                    {
                        archive.CreateEntryFromFile(file.FullName, file.Name);
                    }
                }

                // FileMode.Create overwrites any existing file at zipOutputPath.
                using (var fileStream = new FileStream(zipOutputPath, FileMode.Create))
                {
                    // Writing the archive leaves the stream position at its end. Without this
                    // rewind, CopyTo would copy nothing.
                    memoryStream.Seek(0, SeekOrigin.Begin);
                    memoryStream.CopyTo(fileStream);
                }
            }
        }
    }
}
