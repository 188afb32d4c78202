/*
 * The hub depends on this contract and passes its HubCallerContext to the two On methods.
 * Consumers read ConnectedClients, which is keyed by connection id, or subscribe to the two
 * events.
 */
using System;
using System.Collections.Concurrent;
using System.Security.Claims;
using Microsoft.AspNetCore.SignalR;
using Server.WebAPI.InternalInterface.Models;

namespace Server.WebAPI.InternalInterface.Hubs
{
    public interface ICallbackHubConnectedClientService
    {
        event EventHandler<ClientConnectedEventArgs> ClientConnected;
        event EventHandler<ClientDisconnectedEventArgs> ClientDisconnected;

        ConcurrentDictionary<string, ClaimsPrincipal> ConnectedClients { get; }

        void OnClientConnected(HubCallerContext context);
        void OnClientDisconnected(HubCallerContext context);
    }
}
