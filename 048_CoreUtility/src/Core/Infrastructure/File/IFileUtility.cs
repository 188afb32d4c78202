/*
 * Contract for file and folder access: existence checks, text reads and writes, embedded resource
 * text, path building, file and directory listings, and deletion.
 */
using System;
using System.Collections.Generic;

namespace Core.Infrastructure.File
{
	public interface IFileUtility
	{
		string RootFileName(string value, string callingClass);
		bool FileExists(string path);
		string ReadAllText(string path);
		void WriteAllText(string path, string text);
		/// <summary>
		/// Takes the text before the path, unlike WriteAllText.
		/// </summary>
		void AppendAllText(string text, string path);
		string GetEmbeddedFile(string filename, string directory, Type currentAssemblyFromType = null);
		string BuildPath(string path);
		string CombinePath(params string[] args);
		FileInformation FileInfo(string file);
		bool FolderExists(string path);
		void CreateFolder(string path);
		bool TryDeleteFile(string layoutPath);
		bool TryGetFileList(string path, out List<string> files, string wildcardSearch = "*.*");
		bool TryDirectoryList(string path, out List<string> directories);
		IEnumerable<string> EnumerateFilesInDirectory(string path, string searchPattern);
	}
}
