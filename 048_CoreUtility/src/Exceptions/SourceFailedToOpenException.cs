/*
 * Exception for a source that failed to open. Its constructors fill different subsets of three
 * optional details: failure information, a Win32 error code as text, and source names. Any detail
 * a constructor does not take stays null.
 */
using System;
namespace Core.Utility.Exceptions
{
	[Serializable]
	public class SourceFailedToOpenException : Exception
	{
		public SourceFailedToOpenException(string message, Exception innerException)
			: base(message, innerException)
		{
		}
		public SourceFailedToOpenException(string message, Exception innerException, string applicationOpenFailureInfo)
			: base(message, innerException)
		{
			ApplicationOpenFailureInfo = applicationOpenFailureInfo;
		}
		public SourceFailedToOpenException(string message, string applicationOpenFailureInfo)
			: base(message)
		{
			ApplicationOpenFailureInfo = applicationOpenFailureInfo;
		}
		public SourceFailedToOpenException(string message, string[] sourceNames)
			: base(message)
		{
			SourceNames = sourceNames;
		}
		public SourceFailedToOpenException(string message, string applicationOpenFailureInfo, string win32ErrorCode)
			: base(message)
		{
			ApplicationOpenFailureInfo = applicationOpenFailureInfo;
			Win32ErrorCode = win32ErrorCode;
		}
		/// <summary>
		/// Only the error code is set, and the message is the default Exception message.
		/// </summary>
		public SourceFailedToOpenException(string win32ErrorCode)
		{
			Win32ErrorCode = win32ErrorCode;
		}
		public string ApplicationOpenFailureInfo { get; }
		public string Win32ErrorCode { get; }
		public string[] SourceNames { get; }
	}
}
