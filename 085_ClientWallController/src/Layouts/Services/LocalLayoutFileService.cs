/*
 * Writes layout XML to a given path and reads it back. Writing first puts the text into a new temp
 * file, then makes sure the target directory exists, deletes any existing target and moves the
 * temp file into place. Reading returns null when the file is missing or when reading fails with
 * an IO, access or security exception.
 */
using System;
using System.IO.Abstractions;
using System.Security;
using SystemWrapper.IO;

namespace Client.WallController.Layouts.Services
{
    public class LocalLayoutFileService : ILocalLayoutFileService
    {
        private readonly IFileSystem fileSystem;

        public LocalLayoutFileService(IFileSystem fileSystem)
        {
            this.fileSystem = fileSystem;
        }

        public void WriteLayoutToFile(string fullFilePath, string xml)
        {
            // A null or empty path or XML is a silent no-op, so no temp file is created and
            // nothing on disk changes.
            if (string.IsNullOrEmpty(fullFilePath) || string.IsNullOrEmpty(xml))
            {
                return;
            }

            var existingFile = new FileInfoWrap(fullFilePath);
            var tempFilePath = System.IO.Path.GetTempFileName();

            fileSystem.File.WriteAllText(tempFilePath, xml);

            if (!fileSystem.Directory.Exists(existingFile?.Directory?.FullName))
            {
                fileSystem.Directory.CreateDirectory(existingFile?.Directory?.FullName);
            }

            // File.Move does not overwrite an existing destination, so the old layout file is
            // deleted before the temp file is moved onto its name.
            if (existingFile.Exists)
            {
                existingFile.Delete();
            }

            fileSystem.File.Move(tempFilePath, existingFile.FullName);
        }

        public string ReadLayoutFromFile(string fullFilePath)
        {
            // A missing file and a failed read both give null, so callers cannot tell the two
            // apart.
            if (!fileSystem.File.Exists(fullFilePath))
            {
                return null;
            }

            try
            {
                return fileSystem.File.ReadAllText(fullFilePath);
            }
            catch (Exception e) when (e is System.IO.IOException || e is UnauthorizedAccessException || e is SecurityException)
            {
                return null;
            }
        }
    }
}
