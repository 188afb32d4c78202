/*
 * Serializable exception for use before initialisation, with the standard constructor set,
 * including the protected deserialization one.
 */
using System;
using System.Runtime.Serialization;
namespace Core.Utility.Exceptions
{
	[Serializable]
	public class NotInitialisedException : Exception
	{
		public NotInitialisedException()
		{
		}
		public NotInitialisedException(string message)
			: base(message)
		{
		}
		public NotInitialisedException(string message, Exception innerException)
			: base(message, innerException)
		{
		}
		protected NotInitialisedException(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
		}
	}
}
