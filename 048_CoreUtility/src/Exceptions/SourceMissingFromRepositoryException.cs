/*
 * Exception for a source missing from a repository, optionally recording a location.
 */
using System;
using System.Runtime.Serialization;
namespace Core.Utility.Exceptions
{
	[Serializable]
	public class SourceMissingFromRepositoryException : Exception
	{
		/// <summary>
		/// Starts empty, so Location is an empty string for every constructor except the one that
		/// takes a location.
		/// </summary>
		private string location = string.Empty;
		public SourceMissingFromRepositoryException()
		{
		}
		public SourceMissingFromRepositoryException(string message, string location)
			: base(message)
		{
			this.location = location;
		}
		public SourceMissingFromRepositoryException(string message, Exception innerException)
			: base(message, innerException)
		{
		}
		protected SourceMissingFromRepositoryException(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
		}
		public string Location
		{
			get
			{
				return location;
			}
		}
	}
}
