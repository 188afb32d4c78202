/*
 * Passes one ServerTopology to event handlers. The value is fixed at construction and has no null
 * check.
 */
using System;
using Client.Domain.Models;

namespace Client.ServiceReference.EventArgsModels
{
    public class ServerTopologyChangedEventArgs : EventArgs
    {
        public ServerTopologyChangedEventArgs(ServerTopology serverTopology)
        {
            ServerTopology = serverTopology;
        }

        public ServerTopology ServerTopology {get;}
    }
}
