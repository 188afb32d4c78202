/*
 * Source instance contract that adds a read-only window content stream.
 */
using NativeAPIs.Shared;
using Server.Domain.Models.Sources;

namespace Server.Provider.Utility.Models;

public interface INordeviaRenderedSourceInstance : ISourceInstance {
	IWindowContentStream WindowContentStream { get; }
}
