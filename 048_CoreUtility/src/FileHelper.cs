/*
 * File and folder helpers behind IFileHelper that mostly go through an injected
 * System.IO.Abstractions file system, so that tests can swap in a fake one. Path checks, existence
 * tests, reads and folder creation use that file system. DirectoryCopy instead works on the real
 * disk through System.IO types. An app setting can override the process name.
 */
using System;
using System.Configuration;
using System.IO;
using System.IO.Abstractions;
using System.Reflection;
using Core.Utility.Interfaces;

namespace Core.Utility
{
    public class FileHelper : IFileHelper
    {
        private const string AppSettingProcessName = "ProcessFileName";
        private readonly IFileSystem fileSystem;

        public FileHelper(IFileSystem fileSystem)
        {
            this.fileSystem = fileSystem;
        }

        public bool IsFilePath(string value)
        {
            // This is a text test only: "C:\data", ".\logs" and "\\server\share" count as paths,
            // while "logs\a.txt" and "/tmp" do not. A null value throws.
            if (value.Contains(":\\") || value.StartsWith(".\\") || value.StartsWith("\\\\"))
            {
                return true;
            }

            return false;
        }

        public string GetEntryAssemblyFileNameWithoutExtension()
        {
            // A non-empty ProcessFileName setting wins; otherwise the entry assembly's file name
            // is used, so "C:\apps\Tool.exe" gives "Tool".
            var processName = ConfigurationManager.AppSettings[AppSettingProcessName];
            if (!String.IsNullOrEmpty(processName))
            {
                return processName;
            }

            var entryAssembly = Assembly.GetEntryAssembly();
            processName = fileSystem.Path.GetFileNameWithoutExtension(entryAssembly.Location);
            return processName;
        }

        public string CombinePath(params string[] args)
        {
            return fileSystem.Path.Combine(args);
        }

        public bool FileExists(string path)
        {
            if (!fileSystem.File.Exists(path))
            {
                return false;
            }

            return true;
        }

        public string ReadAllText(string path)
        {
            if (FileExists(path))
            {
                var strResult = string.Empty;

                // FileShare.Read lets other readers open the file meanwhile, but not writers.
                using (var fs = fileSystem.File.Open(path, FileMode.Open, FileAccess.Read, FileShare.Read))
                {
                    using (var reader = new StreamReader(fs))
                    {
                        strResult = reader.ReadToEnd();
                    }
                }

                return strResult;
            }
            else
            {
                // The missing path is passed as the exception message.
                throw new FileNotFoundException(path);
            }
        }

        public bool FolderExists(string path)
        {
            if (String.IsNullOrEmpty(path))
            {
                // An empty string is reported with ArgumentNullException as well.
                throw new ArgumentNullException(nameof(path));
            }

            return fileSystem.Directory.Exists(path);
        }

        public void CreateFolder(string path)
        {
            if (String.IsNullOrEmpty(path))
            {
                throw new ArgumentNullException(nameof(path));
            }

            fileSystem.Directory.CreateDirectory(path);
        }

        public void DirectoryCopy(string sourceDirName, string destDirName, bool copySubDirs = true)
        {
            var dir = new DirectoryInfo(sourceDirName);

            if (!dir.Exists)
            {
                throw new DirectoryNotFoundException("Source directory does not exist or could not be found: " + sourceDirName);
            }

            var dirs = dir.GetDirectories();
            if (!Directory.Exists(destDirName))
            {
                // The destination is created if it is missing, including any missing parent
                // folders.
                Directory.CreateDirectory(destDirName);
            }

            var files = dir.GetFiles();
            foreach (var file in files)
            {
                var temppath = Path.Combine(destDirName, file.Name);
                // Copies never overwrite, so a file of the same name already in the destination
                // throws IOException.
                file.CopyTo(temppath, false);
            }

            if (copySubDirs)
            {
                // Subfolders are copied depth-first, after all files of this level.
                foreach (var subdir in dirs)
                {
                    var temppath = Path.Combine(destDirName, subdir.Name);
                    DirectoryCopy(subdir.FullName, temppath, copySubDirs);
                }
            }
        }
    }
}
