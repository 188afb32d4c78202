/*
 * Resolves a host name or address through Dns.GetHostEntry after a ValueGuard null check on the
 * argument.
 */
using System.Net;
namespace Core.Utility.Abstractions
{
	public class DnsAbstraction : IDnsAbstraction

	{
		public IPHostEntry GetHostEntry(string hostNameOrAddress)
		{
			ValueGuard.ThrowIfNull(hostNameOrAddress, nameof(hostNameOrAddress));
			return Dns.GetHostEntry(hostNameOrAddress);
		}
	}
}
