using Server.Domain.Models.Sources;

namespace Server.Provider.Utility.Interfaces;

/// <summary>
/// This interface is to provide implementations the facility to
/// create a set of services that collect available variables and
/// methods for the OsdVariableSubstitutionService.
/// </summary>
/// <typeparam name="TSourceInstance"></typeparam>
public interface IProviderOsdVariableOperationsFactory<TSourceInstance> where TSourceInstance : ISourceInstance {
	System.Collections.Generic.IReadOnlyList<string> GetSupportedOperationNames();

	/// <summary>
	/// This method has to be implemented by the provider implementation
	/// </summary>
	/// <returns>Dictionary</returns>
	System.Collections.Generic.Dictionary<string, System.Func<TSourceInstance, string>> GetSupportedOperations();
}
