/*
 * Exception for a source that failed to be added; SourceAddFailureInfo holds extra detail only
 * when the constructor taking it is used, and is null otherwise.
 */
using System;
namespace Core.Utility.Exceptions
{
	[Serializable]
	public class SourceFailedToAddException : Exception
	{
		public SourceFailedToAddException(string message)
			: base(message)
		{
		}
		public SourceFailedToAddException(string message, string sourceAddFailureInfo)
			: base(message)
		{
			SourceAddFailureInfo = sourceAddFailureInfo;
		}
		public SourceFailedToAddException(string message, Exception innerException)
			: base(message, innerException)
		{
		}
		public string SourceAddFailureInfo { get; }
	}
}
