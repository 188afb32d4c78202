/*
 * Defines a source fed by an RGB input, identified by its input number. It also carries streaming
 * settings: a remote address and port, a stream URI and an auto-reconnect flag.
 */
namespace Server.Domain.Models.Sources.Definitions
{
	using NativeAPIs.RGBEasy.Interfaces;

	public interface IRgbSourceDefinition : ISourceDefinition
	{
		IRgbInput RgbInput { get; }
		int InputNumber { get; }
		bool IsActive { get; }
		bool IsStreaming { get; set; }
		string RemoteConnectionAddress { get; set; }
		ushort RemoteConnectionPort { get; set; }
		string StreamUri { get; set; }
		bool AutoReconnect { get; set; }
	}
}
