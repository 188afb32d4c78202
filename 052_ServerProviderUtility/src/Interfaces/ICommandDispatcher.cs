using Server.Domain.Models.Sources;
using Server.Domain.Models.Sources.Definitions;
using Server.Domain.Models.Windows;
using System;
using System.Threading.Tasks;
using System.Windows.Controls;

namespace Server.Provider.Utility.Interfaces;

public interface ICommandDispatcher : IProviderCommands {
	string ProviderName { get; }


	/// <summary>
	/// Checks if the source type supports adding a new resource, e.g. a new image to the playlist
	/// </summary>
	bool ProviderSupportsAdding { get; }

	/// <summary>
	/// Checks if the source type defines a library of media that can be added to the playlist
	/// </summary>
	bool ProviderSupportsGlobalMedia { get; }

	/// <summary>
	/// initializes the provider
	/// </summary>
	Task<bool> InitializeAsync ();

	/// <summary>
	/// pins a source
	/// </summary>
	Task PinSourceAsync (ISourceDefinition definition);

	/// <summary>
	/// unpins a source
	/// </summary>
	Task UnpinSourceAsync (ISourceDefinition definition);

	/// <summary>
	/// handles additions of sources in the repository
	/// </summary>
	void ProcessAddedSource (ISourceDefinition sourceDefinition);

	/// <summary>
	/// handles deletions of sources in the repository
	/// </summary>
	void ProcessDeletedSource (ISourceDefinition sourceDefinition);

	/// <summary>
	/// handles renamings of sources in the repository
	/// </summary>
	void ProcessRenamedSource (ISourceDefinition sourceDefinition);

	/// <summary>
	/// handles the closure of the control so we remove marked files
	/// </summary>
	void Control_Closed (object sender, EventArgs e);

	/// <summary>
	/// gets content for the visual tree and sets it to the content presenter
	/// </summary>
	Task SetContentAsync (ContentPresenter contentPresenter, ISourceInstance sourceInstance, IDisplayRegion targetDisplayRegion);

	Task ApplyWindowHandleOperationAsync (ContentPresenter contentPresenter, ISourceInstance sourceInstance, IDisplayRegion targetDisplayRegion, Func<IntPtr, int> windowHandleOperation);

	Task<string> ConvertOsdVariableString (ISourceInstance sourceInstance, string osdString);

	Task<System.Collections.Generic.IReadOnlyList<string>> GetSupportedOsdVariables();

	Task SeekSourceAsync(ISourceInstance sourceInstance, double rate, long startTime);
}
