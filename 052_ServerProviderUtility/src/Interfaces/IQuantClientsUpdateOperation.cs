/*
 * Contract with a single parameterless, result-less operation for updating clients.
 */
namespace Server.Provider.Utility.Interfaces;

public interface IQuantClientsUpdateOperation {
	void UpdateAllClients();
}
