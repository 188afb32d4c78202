namespace Server.ServiceReference.WebAPI.DesktopServer
{
	using System.CodeDom.Compiler;

	[GeneratedCode("NJsonSchema", "10.1.23.0 (Newtonsoft.Json v11.0.0.0)")]
	public enum DisplayControlState
	{
		NotSupported = 0,
		SupportedAndNotConfigured = 1,
		SupportedConfiguredAndConnected = 2,
		SupportedConfiguredAndNotConnected = 3
	}
}
