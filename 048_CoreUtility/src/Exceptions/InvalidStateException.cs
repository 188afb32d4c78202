/*
 * Serializable exception for an invalid state, with the standard constructor set, including the
 * protected one used during deserialization.
 */
using System;
using System.Runtime.Serialization;
namespace Core.Utility.Exceptions
{
	[Serializable]
	public class InvalidStateException : Exception
	{
		public InvalidStateException()
		{
		}
		public InvalidStateException(string message)
			: base(message)
		{
		}
		public InvalidStateException(string message, Exception innerException)
			: base(message, innerException)
		{
		}
		protected InvalidStateException(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
		}
	}
}
