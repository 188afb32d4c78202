using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Core.Infrastructure.File;
using NLog;

namespace Core.Windows.FileSystem
{
	/// <summary>
	/// File and folder operations on the local disk. It lives beside <see cref="IFileUtility"/> in Core.Utility,
	/// which uses it too, so that the one class can serve that interface.
	/// </summary>
	public class FileUtility : IFileUtility
	{
		private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

		public static FileUtility Instance { get; } = new FileUtility();

		public string RootFileName(string value, string callingClass)
		{
			string rooted = Path.IsPathRooted(value) ? value : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, value);
			Logger.Trace($"{callingClass}: {value} is rooted as {rooted}");
			return rooted;
		}

		public bool FileExists(string path)
		{
			return System.IO.File.Exists(path);
		}

		public string ReadAllText(string path)
		{
			return System.IO.File.ReadAllText(path);
		}

		public void WriteAllText(string path, string text)
		{
			System.IO.File.WriteAllText(path, text);
		}

		public void AppendAllText(string text, string path)
		{
			System.IO.File.AppendAllText(path, text);
		}

		public string GetEmbeddedFile(string filename, string directory, Type currentAssemblyFromType = null)
		{
			Assembly assembly = currentAssemblyFromType?.Assembly ?? Assembly.GetCallingAssembly();
			string suffix = string.IsNullOrEmpty(directory) ? "." + filename : $".{directory}.{filename}";
			string resourceName = assembly.GetManifestResourceNames().FirstOrDefault(name => name.EndsWith(suffix, StringComparison.OrdinalIgnoreCase));
			if (resourceName == null)
			{
				Logger.Warn($"Embedded file {filename} not found in {assembly.GetName().Name}");
				return null;
			}

			using (Stream stream = assembly.GetManifestResourceStream(resourceName))
			using (var reader = new StreamReader(stream))
			{
				return reader.ReadToEnd();
			}
		}

		public string BuildPath(string path)
		{
			Directory.CreateDirectory(path);
			return path;
		}

		public string CombinePath(params string[] args)
		{
			return Path.Combine(args);
		}

		public FileInformation FileInfo(string file)
		{
			return new FileInformation(new FileInfo(file));
		}

		public bool FolderExists(string path)
		{
			return Directory.Exists(path);
		}

		public void CreateFolder(string path)
		{
			Directory.CreateDirectory(path);
		}

		public bool TryDeleteFile(string layoutPath)
		{
			try
			{
				System.IO.File.Delete(layoutPath);
				return true;
			}
			catch (Exception e) when (e is IOException || e is UnauthorizedAccessException || e is ArgumentException)
			{
				Logger.Warn(e, $"Unable to delete {layoutPath}");
				return false;
			}
		}

		public bool TryGetFileList(string path, out List<string> files, string wildcardSearch = "*.*")
		{
			files = new List<string>();
			if (!Directory.Exists(path))
			{
				return false;
			}

			files.AddRange(Directory.GetFiles(path, wildcardSearch));
			return true;
		}

		public bool TryDirectoryList(string path, out List<string> directories)
		{
			directories = new List<string>();
			if (!Directory.Exists(path))
			{
				return false;
			}

			directories.AddRange(Directory.GetDirectories(path));
			return true;
		}

		public IEnumerable<string> EnumerateFilesInDirectory(string path, string searchPattern)
		{
			return Directory.EnumerateFiles(path, searchPattern);
		}
	}
}
