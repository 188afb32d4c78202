/*
 * Exposes a security server's identifier as a read-only guid string.
 */
using System;
namespace SecurityInfrastructure
{
    public interface ISecurityServerIdentification
    {
        string Guid { get; }
    }
}
