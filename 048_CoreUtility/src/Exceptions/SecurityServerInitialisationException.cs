/*
 * Exception for a security server start-up failure, carrying only the default message.
 */
using System;
namespace Core.Utility.Exceptions
{
	[Serializable]
	public class SecurityServerInitialisationException : Exception
	{
		public SecurityServerInitialisationException()
		{
		}
	}
}
