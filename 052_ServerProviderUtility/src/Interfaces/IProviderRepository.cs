using Server.Domain.Models.Sources;
using Server.Domain.Models.Sources.Definitions;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Server.Provider.Utility.Interfaces;

/// <summary>
/// Repository of the providers.
/// </summary>
public interface IProviderRepository {
	event EventHandler InitialisationComplete;

	/// <summary>
	/// Enumerates all of Catalyst's IProviders declared by the assembly
	/// and closure.
	/// </summary>
	IEnumerable<ICommandDispatcher> AuthorisedProviders { get; }

	/// <summary>
	/// Enumarates all of Catalyst's IProviders without checking the licence key.
	/// </summary>
	IEnumerable<ICommandDispatcher> Providers { get; }

	Task InitialiseAsync(IEnumerable<ICommandDispatcher> commandDispatchers);

	ICommandDispatcher FindProviderByName(string providerName);

	ICommandDispatcher FindProviderBySourceDefinition(ISourceDefinition sourceDefinition);

	ICommandDispatcher FindProviderBySourceInstance(ISourceInstance sourceInstance);

	ICommandDispatcher FindProviderBySourceInitialiser(ISourceInitialiser sourceInitialiser);
}
