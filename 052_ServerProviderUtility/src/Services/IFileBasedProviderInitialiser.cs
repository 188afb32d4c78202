/*
 * Contract for asynchronously initialising a file-based provider from its configuration.
 */
using Server.Domain.Models.Sources.Definitions;
using Shared.Sources.Models;
using System.Threading.Tasks;

namespace Server.Provider.Utility.Services;

public interface IFileBasedProviderInitialiser {
	/// <summary>
	/// TSourceDefinition must derive from FileBasedSourceDefinitionBase and have a parameterless
	/// constructor.
	/// </summary>
	Task InitialiseAsync<TSourceDefinition> (FileBasedProviderConfigBase fileBasedProviderConfiguration) where TSourceDefinition : FileBasedSourceDefinitionBase, new();
}
