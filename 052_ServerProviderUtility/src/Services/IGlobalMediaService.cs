namespace Server.Provider.Utility.Services;

/// <summary>
/// Manges the contents of the global media directory.
/// </summary>
public interface IGlobalMediaService {
	string GlobalSourceLibraryDirectory { get; }

	void CreateGlobalSourceLibrarySubDirectoryIfNotPresent (string subdirectory);
}
