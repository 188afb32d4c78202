/*
 * Declares the address, names, security flag and preview image model needed to start a wall
 * connection.
 */
using System;

namespace Client.Core.Interface.Models
{
    public interface IConnectionInitialisationInformation
    {
        Uri Address { get; }
        string ServerName { get; }
        string WallName { get; }
        bool TransportSecurityRequired { get; set; }
        WallPropertyImageViewModel WallPropertyImageViewModel { get; set; }
    }
}
