using Server.Domain.Models.Sources;
using Server.Domain.Models.Sources.Definitions;

namespace Server.Provider.Utility;

/// <summary>
/// Abstract interface for instantiating ISourceInstanceProperties objects, which are source model objects for exchange with the client UI
/// </summary>
public interface ISourcePropertiesFactoryWrapper {
	/// <summary>
	/// creates a source property factory using the provider name and source definition
	/// </summary>
	ISourcePropertiesFactory CreateFactory(string providerName, ISourceDefinition sourceDefinition);

	/// <summary>
	/// creates a source property factory using the provider name and source instance
	/// </summary>
	ISourcePropertiesFactory CreateFactory(string providerName, ISourceInstance sourceInstance);
}
