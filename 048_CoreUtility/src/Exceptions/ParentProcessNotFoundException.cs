/*
 * Serializable exception for a parent process that cannot be found, with the standard
 * constructors, including the protected one that restores it from serialized data.
 */
using System;
using System.Runtime.Serialization;
namespace Core.Utility.Exceptions
{
	[Serializable]
	public class ParentProcessNotFoundException : Exception
	{
		public ParentProcessNotFoundException()
		{
		}
		public ParentProcessNotFoundException(string message)
			: base(message)
		{
		}
		public ParentProcessNotFoundException(string message, Exception innerException)
			: base(message, innerException)
		{
		}
		protected ParentProcessNotFoundException(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
		}
	}
}
