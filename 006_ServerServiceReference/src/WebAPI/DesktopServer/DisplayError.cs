namespace Server.ServiceReference.WebAPI.DesktopServer
{
	using System.CodeDom.Compiler;

	[GeneratedCode("NJsonSchema", "10.1.23.0 (Newtonsoft.Json v11.0.0.0)")]
	public enum DisplayError
	{
		None = 0,
		InitialisationError = 1,
		ConnectionFailed = 2,
		DuplicateConnection = 3,
		OperationFailedForOneOrMoreDisplays = 4,
		OperationNotSupportedForAnyDisplay = 5
	}
}
