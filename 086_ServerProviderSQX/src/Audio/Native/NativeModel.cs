/*
 * Describes an executable module of a process: its name, its path and a file description taken
 * from version info. A flag marks the placeholder that is used when the real module could not be
 * read.
 */
namespace Server.Provider.SQX.Audio.Native
{
	public interface IModule
	{
		/// <summary>
		/// Name of the module, including extension (if any).
		/// </summary>
		string ModuleName { get; }

		/// <summary>
		/// Fully qualified path or only filename of the executing module.
		/// </summary>
		string FilePath { get; }
		/// <summary>
		/// Defines whether the module is unknown or a placeholder module.
		/// </summary>
		bool IsUnknown { get; set; }
		/// <summary>
		/// Provides file description information for the current <see cref="FilePath"/>.
		/// </summary>
		string FileDescription { get; }
	}

	/// <summary>
	/// Everything is fixed at construction except IsUnknown, which callers may change later; the
	/// constructor always sets it to false.
	/// </summary>
	public class Module : IModule
	{
		public Module(string moduleName, string moduleFileName, System.Diagnostics.FileVersionInfo fileVersionInfo)
		{
			ModuleName = moduleName;
			FilePath = moduleFileName;
			// A null version info leaves the description null instead of throwing, which is how
			// the placeholder module is built.
			FileDescription = fileVersionInfo?.FileDescription;
			IsUnknown = false;
		}

		public string ModuleName { get; }
		public string FilePath { get; }
		public bool IsUnknown { get; set; }
		public string FileDescription { get; }
	}
}
