using System;

namespace SecurityInfrastructure
{
    /// <summary>
    /// Static class containing extensions methods for checking validity of parameters used within the Security.Service
    /// </summary>
    public static class SecurityValueGuard
    {
        /// <summary>
        /// Throws an exception if the value is not set.
        /// </summary>
        /// <param name="value">The value to be checked.</param>
        /// <param name="name">The name of the argument to be checked</param>
        public static void ThrowIfNotSet(this UrmState value, string name)
        {
            if (value == UrmState.NotSet)
            {
                throw new ArgumentNullException(name);
            }
        }
    }
}
