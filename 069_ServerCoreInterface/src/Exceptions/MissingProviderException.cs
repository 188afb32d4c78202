using System;

namespace Server.Core.Interface.Exceptions
{
    /// <summary>
    /// The exception thrown when providers missing
    /// </summary>
    [Serializable]
    public class MissingProviderException : Exception
    {
        /// <summary>
        /// Default constructor for a <see cref="MissingProviderException"/>
        /// </summary>
        public MissingProviderException()
        {
        }
    }
}
