/*
 * A source instance rendered through an SQX stream that reports whether it has audio control and
 * can clear that stream.
 */
using NativeAPIs.SQXEasy.Interfaces;

using Server.Domain.Models.Sources;
using Server.Provider.Utility.Models;

namespace Server.Provider.SQX.Models
{
	public interface ISqxSourceInstance : INordeviaRenderedSourceInstance, ISourceInstance
	{
		bool HasAudioControl { get; }
		ISqxStream SqxStream { get; }
		void ClearSqxStream();
	}
}
