/*
 * Wraps Uri host-name checks and reports whether a non-null string parses as an absolute URI,
 * returning false on UriFormatException.
 */
using System;
namespace Core.Utility.Abstractions
{
	public class UriAbstraction : IUriAbstraction
	{
		public UriHostNameType CheckHostName(string hostName)
		{
			return Uri.CheckHostName(hostName);
		}

		public bool IsUriValid(string uri)
		{
			ValueGuard.ThrowIfNull(uri, nameof(uri));
			try
			{
				var localuri = new Uri(uri);
				return true;
			}
			catch (UriFormatException)
			{
				return false;
			}
		}
	}
}
