using System;

namespace SecurityInfrastructure.Exceptions
{
    /// <summary>
    /// Exception to be thrown when there has been a problem with the URM Domain Check.
    /// </summary>
    [Serializable]
    public class UrmDomainCheckException : Exception
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="UrmDomainCheckException"></see> class.
        /// </summary>
        public UrmDomainCheckException()
        {
        }
    }
}
