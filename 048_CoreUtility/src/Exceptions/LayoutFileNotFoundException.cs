/*
 * Exception for a missing layout file, carrying the file name alongside the message.
 */
using System;
namespace Core.Utility.Exceptions
{
	[Serializable]
	public class LayoutFileNotFoundException : Exception
	{
		public LayoutFileNotFoundException(string message, string filename)
			: base(message)
		{
			Filename = filename;
		}
		public string Filename { get; }
	}
}
