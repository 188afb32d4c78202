/*
 * Exception naming the source alias it concerns; the alias is null-checked after the base message
 * is set.
 */
using System;
namespace Core.Utility.Exceptions
{
	[Serializable]
	public class VncSourceErrorException : Exception
	{
		public VncSourceErrorException(string message, string sourceAlias)
			: base(message)
		{
			ValueGuard.ThrowIfNull(sourceAlias, nameof(sourceAlias));
			SourceAlias = sourceAlias;
		}
		public string SourceAlias { get; }
	}
}
