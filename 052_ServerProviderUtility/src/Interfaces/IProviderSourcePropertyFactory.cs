using Server.Domain.Models.Sources;
using Server.Domain.Models.Sources.Definitions;
using Server.WebAPI.Interface.Models.SourceProperties;

namespace Server.Provider.Utility.Interfaces;

/// <summary>
/// generic interface that wraps generic type dependencies for calling provider interfaces
/// </summary>
public interface IProviderSourcePropertyFactory<TSourceDefinition, TSourceInstance>
	where TSourceDefinition : ISourceDefinition
	where TSourceInstance : ISourceInstance {
	SourcePropertyModel GetSourceDefinitionProperties (TSourceDefinition sourceDefinition);

	/// <summary>
	/// returns the default properties for the given source
	/// </summary>
	SourceGroupInfo GetSourceDefaultProperties (TSourceDefinition sourceDefinition);

	/// <summary>
	/// returns the special properties constructed from given source definition
	/// </summary>
	SourcePropertyModel GetSourceDefinitionDefaultProperties (TSourceDefinition sourceDefinition);

	SourcePropertyModel GetSourceInstanceProperties (TSourceInstance sourceInstance);

	SourcePropertyModel GetSourceLayoutProperties (TSourceInstance sourceInstance);

	/// <summary>
	/// Set single source definition property
	/// </summary>
	void SetSourceDefinitionProperty (SourcePropertyInfo sourcePropertyInfo, TSourceDefinition sourceDefinition);

	/// <summary>
	/// Set single property instance property
	/// </summary>
	void SetSourceInstanceProperty (SourcePropertyInfo sourcePropertyInfo, TSourceInstance sourceInstance);

	/// <summary>
	/// resets the given source definition properties to their provider or global default values
	/// </summary>
	void ResetSourceDefaultProperties (TSourceDefinition sourceDefinition);
}
