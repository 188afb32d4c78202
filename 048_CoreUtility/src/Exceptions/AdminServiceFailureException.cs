/*
 * Serializable exception for an admin service failure, taking a message and optionally an inner
 * exception.
 */
using System;
namespace Core.Utility.Exceptions
{
	[Serializable]
	public class AdminServiceFailureException : Exception
	{
		public AdminServiceFailureException(string message)
			: base(message)
		{
		}
		public AdminServiceFailureException(string message, Exception innerException)
			: base(message, innerException)
		{
		}
	}
}
