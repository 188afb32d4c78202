using Core.Utility.Abstractions;
using Server.Domain.Models.Sources.Definitions;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Server.Provider.Utility.Interfaces;

/// <summary>
/// This interface abstracts a special case of Provider in Catalyst for applications. It
/// is used to centralize the application state handling that is present in each possible
/// provider with an application rendered source type.
/// </summary>
public interface IApplicationProvider {
	/// <summary>
	/// Returns a collection of process information
	/// </summary>
	List<ProcessInformation> GetProcesses ();

	/// <summary>
	/// Starts (or restarts) an application with a given <see cref="IApplicationSourceDefinition"/>
	/// </summary>
	Task StartApplicationAsync(IApplicationSourceDefinition sourceDefinition);

	/// <summary>
	/// For a set of source definitions, update the application state as determined by hooking
	/// into the application's event handling queues. The application provider in question
	/// will have an event handler for the closing of the application that updates the state
	/// to Closed.
	/// </summary>
	Task UpdateApplicationStatesAsync(List<IApplicationSourceDefinition> sourceDefinitions);

	/// <summary>
	/// For a given <see cref="IApplicationSourceDefinition"/>, close the application, notifying the
	/// client.
	/// </summary>
	Task CloseApplicationAsync(IApplicationSourceDefinition sourceDefinition);

	/// <summary>
	/// Close all applications originating from application rendered sources
	/// with a state marked NOT closed. For each application closed
	/// provide a status update to the client.
	/// </summary>
	Task CloseAllApplicationsAsync();

	List<IApplicationSourceDefinition> GetActiveApplicationSourceDefinitions();
}
