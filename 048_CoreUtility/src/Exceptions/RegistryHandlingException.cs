/*
 * Serializable exception for registry handling errors, with the standard constructors, including
 * the protected one that rebuilds it from serialized data.
 */
using System;
using System.Runtime.Serialization;
namespace Core.Utility.Exceptions
{
	[Serializable]
	public class RegistryHandlingException : Exception
	{
		public RegistryHandlingException()
		{
		}
		public RegistryHandlingException(string message)
			: base(message)
		{
		}
		public RegistryHandlingException(string message, Exception innerException)
			: base(message, innerException)
		{
		}
		protected RegistryHandlingException(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
		}
	}
}
