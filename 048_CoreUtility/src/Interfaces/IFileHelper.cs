/*
 * File and folder helpers: testing and combining paths, reading a whole text file, checking
 * existence, creating folders, copying directories, and getting the entry assembly's file name
 * without its extension.
 */
namespace Core.Utility.Interfaces
{
    public interface IFileHelper
    {
        bool IsFilePath(string value);
        string GetEntryAssemblyFileNameWithoutExtension();
        string CombinePath(params string[] args);
        string ReadAllText(string path);
        bool FileExists(string path);
        bool FolderExists(string path);
        void CreateFolder(string path);
        /// <summary>
        /// copySubDirs defaults to true, so subdirectories are included unless false is passed.
        /// </summary>
        void DirectoryCopy(string originPath, string destinationPath, bool copySubDirs = true);
    }
}
