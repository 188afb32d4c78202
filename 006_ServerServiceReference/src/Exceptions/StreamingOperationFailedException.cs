/*
 * Exception type that carries an optional message for a failed streaming operation.
 */
namespace Server.ServiceReference.Exceptions
{
	using System;

	public class StreamingOperationFailedException : Exception
	{
		public StreamingOperationFailedException()
		{
		}

		public StreamingOperationFailedException(string message)
			: base(message)
		{
		}
	}
}
