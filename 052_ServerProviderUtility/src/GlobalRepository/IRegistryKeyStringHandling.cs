namespace Server.Provider.Utility.GlobalRepository;

public interface IRegistryKeyStringHandling {
	/// <summary>
	/// Creates a registry entry with the given key and value
	/// </summary>
	/// <param name="regKey">the name of the registry key</param>
	/// <param name="value">the value that should be set to the registry key regKey</param>
	void CreateRegistryEntry (string regKey, string value);

	string GetRegistryValue (string regKey);
}
