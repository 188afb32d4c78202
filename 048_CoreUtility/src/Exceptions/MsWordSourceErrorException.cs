/*
 * An exception that identifies a source by alias. The alias is checked with ValueGuard before it
 * is stored, and no message is passed to the base.
 */
namespace Core.Utility.Exceptions
{
    using System;

    [Serializable]
    public class MsWordSourceErrorException : Exception
    {
        public MsWordSourceErrorException(string sourceAlias)
        {
            ValueGuard.ThrowIfNull(sourceAlias, nameof(sourceAlias));
            this.SourceAlias = sourceAlias;
        }

        public string SourceAlias { get; }
    }
}
