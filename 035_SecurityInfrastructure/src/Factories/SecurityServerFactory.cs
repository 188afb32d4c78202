using System;
using Core.Utility;
using SecurityInfrastructure.Entities;

namespace SecurityInfrastructure.Factories
{
    /// <summary>
    /// Provides a standardised mechanism for creating new instances of Security Servers.
    /// </summary>
    public class SecurityServerFactory
    {
        /// <summary>
        /// Creates a new instance of <see cref="SecurityServer"/>.
        /// </summary>
        /// <param name="name">The unique name of the Server.</param>
        /// <param name="address">The endpoint service address.</param>
        /// <returns>A new instance of Security Server.</returns>
        public SecurityServer Create(string name, string address)
        {
            ValueGuard.ThrowIfNullEmptyOrWhitespace(address, nameof(address));

            if (Uri.TryCreate(address, UriKind.Absolute, out var uriAddress))
            {
                return new SecurityServer(name, uriAddress);
            }

            throw new UriFormatException("The address parameter should be in a valid URI format. E.G. \"http://localhost/\"");
        }
    }
}
