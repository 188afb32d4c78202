using Server.Domain.Models.Sources;
using Server.Domain.Models.Sources.Definitions;
using Server.WebAPI.Interface.Models.SourceProperties;

namespace Server.Provider.Utility.Interfaces;

public interface IProviderCommands {
	SourcePropertyModel GetSourceDefinitionProperties (ISourceDefinition sourceDefinition);

	/// <summary>
	/// returns the default properties for the given source
	/// </summary>
	SourceGroupInfo GetSourceDefaultProperties (ISourceDefinition sourceDefinition);

	/// <summary>
	/// returns the special properties constructed from given source definition
	/// </summary>
	SourcePropertyModel GetSourceDefinitionDefaultProperties (ISourceDefinition sourceDefinition);

	SourcePropertyModel GetSourceInstanceProperties (ISourceInstance sourceInstance);

	SourcePropertyModel GetSourceLayoutProperties (ISourceInstance sourceInstance);

	/// <summary>
	/// set single source definition property
	/// </summary>
	void SetSourceDefinitionProperty (SourcePropertyInfo propertyInfo, ISourceDefinition sourceDefinition);

	/// <summary>
	/// set single property instance property
	/// </summary>
	void SetSourceInstanceProperty (SourcePropertyInfo propertyInfo, ISourceInstance sourceInstance);

	/// <summary>
	/// resets the given source definition properties to their provider or global default values
	/// </summary>
	void ResetSourceDefaultProperties (ISourceDefinition sourceDefinition);
}
