/*
 * Keeps a thread-safe map from SignalR connection id to the caller's ClaimsPrincipal, and raises
 * an event after each add or removal so that other code can read who is connected or react to
 * changes.
 */
using System;
using System.Collections.Concurrent;
using System.Security.Claims;
using Microsoft.AspNetCore.SignalR;
using Server.WebAPI.InternalInterface.Models;

namespace Server.WebAPI.InternalInterface.Hubs
{
    public class CallbackHubConnectedClientService : ICallbackHubConnectedClientService
    {
        public CallbackHubConnectedClientService()
        {
            ConnectedClients = new ConcurrentDictionary<string, ClaimsPrincipal>();
        }

        public event EventHandler<ClientConnectedEventArgs> ClientConnected;
        public event EventHandler<ClientDisconnectedEventArgs> ClientDisconnected;

        public ConcurrentDictionary<string, ClaimsPrincipal> ConnectedClients { get; }

        public void OnClientConnected(HubCallerContext context)
        {
            // AddOrUpdate means a repeated connection id replaces the stored user instead of
            // throwing, so there is one entry per id.
            ConnectedClients.AddOrUpdate(context.ConnectionId, context.User, (k, v) => { return context.User; });

            ClientConnected?.Invoke(this, new ClientConnectedEventArgs(context.ConnectionId));
        }

        public void OnClientDisconnected(HubCallerContext context)
        {
            // TryRemove does nothing for an id that was never added, yet ClientDisconnected is
            // still raised for it.
            ConnectedClients.TryRemove(context.ConnectionId, out _);

            ClientDisconnected?.Invoke(this, new ClientDisconnectedEventArgs(context.ConnectionId));
        }
    }
}
