namespace Server.Provider.Utility.Helpers;

public interface IProviderConfigHelper {
	void EnsureLocalMediaDirectoryExists (string directoryName);

	/// <summary>
	/// Returns whether the provided file name exists in the Wall
	/// </summary>
	/// <param name="filename">Filename to lookup.</param>
	/// <returns>String, relative to the storage location, that contains the filename.
	/// Empty string is returned if it does not exist.
	/// </returns>
	string GetWallStorageRelativeFilePath (string filename);
}
