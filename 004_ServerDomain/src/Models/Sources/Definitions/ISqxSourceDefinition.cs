/*
 * Combines the URI-based and file-based definitions into a network stream source with credentials,
 * a transport protocol and AES encryption settings. The full URIs, the RTSP flag and the
 * initialization vector are read-only.
 */
namespace Server.Domain.Models.Sources.Definitions
{
	using System;
	using Shared.Data.Enums;
	using NetworkTransportProtocol = Server.Domain.Enums.NetworkTransportProtocol;
	using SystemInterface.IO;
	using Enums;

	public interface ISqxSourceDefinition : IUriBasedSourceDefinition, ISourceDefinition, IFileBasedSourceDefinition
	{
		string Username { get; set; }
		string Password { get; set; }
		Uri FullUri { get; }
		Uri FullOnDemandUri { get; }
		bool IsRtsp { get; }
		NetworkTransportProtocol TransportProtocol { get; set; }
		AesEncryptionMode EncryptionMode { get; set; }
		string EncryptionKey { get; set; }
		string InitializationVector { get; }
	}
}
