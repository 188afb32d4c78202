/*
 * Exception for a disabled provider; Provider stays null unless a name that
 * ValueGuard.IsNullOrEmpty rejects as empty is not given.
 */
using System;
namespace Core.Utility.Exceptions
{
	[Serializable]
	public class ProviderDisabledException : Exception
	{
		public ProviderDisabledException()
		{
		}
		public ProviderDisabledException(string message, string providerName)
			: base(message)
		{
			if (!ValueGuard.IsNullOrEmpty(providerName))
			{
				Provider = providerName;
			}
		}
		public string Provider { get; }
	}
}
