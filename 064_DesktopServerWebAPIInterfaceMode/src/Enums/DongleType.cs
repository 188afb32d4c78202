/*
 * Enumerates dongle kinds with explicit values 0 to 8. UnknownDongle is 0, the default for an
 * unset field.
 */
namespace DesktopServer.WebAPI.Interface.Models.Enums
{
	public enum DongleType
	{
		UnknownDongle	= 0,
		GreenDongle	= 1,
		RedDongle	= 2,
		StandardDongle	= 3,
		ProDongle	= 4,
		Vms1Dongle	= 5,
		Vms2Dongle	= 6,
		Vms3Dongle	= 7,
		BasicDongle	= 8,
	}
}
