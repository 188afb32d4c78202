namespace Server.ServiceReference.WebAPI.DesktopServer
{
	using System.CodeDom.Compiler;

	[GeneratedCode("NJsonSchema", "10.1.23.0 (Newtonsoft.Json v11.0.0.0)")]
	public enum DongleType
	{
		UnknownDongle = 0,
		GreenDongle = 1,
		RedDongle = 2,
		StandardDongle = 3,
		ProDongle = 4,
		Vms1Dongle = 5,
		Vms2Dongle = 6,
		Vms3Dongle = 7,
		BasicDongle = 8
	}
}
