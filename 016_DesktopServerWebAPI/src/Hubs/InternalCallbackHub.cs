/*
 * SignalR hub that tracks which wall each internal connection belongs to. On connect it sends the
 * caller its own connection id under "connected". The client then calls SetWallId to register that
 * id with a wall in IInternalCallbackHubService, and on disconnect the id is removed before base
 * handling runs.
 */
using DesktopServer.WebAPI.Interface.Services;
using Microsoft.AspNetCore.SignalR;
using System;
using System.Threading.Tasks;

namespace DesktopServer.WebAPI.Hubs
{
    public class InternalCallbackHub : Hub, IInternalCallbackHub
    {
        private readonly IInternalCallbackHubService internalCallbackHubService;

        public InternalCallbackHub(IInternalCallbackHubService internalCallbackHubService)
        {
            this.internalCallbackHubService = internalCallbackHubService;
        }

        public override async Task OnConnectedAsync()
        {
            await base.OnConnectedAsync();
            await Clients.Caller.SendAsync("connected", Context.ConnectionId);
        }

        public override async Task OnDisconnectedAsync(System.Exception exception)
        {
            internalCallbackHubService.RemoveConnection(Context.ConnectionId);
            await base.OnDisconnectedAsync(exception);
        }

        public void SetWallId(Guid wallId)
        {
            internalCallbackHubService.AddConnection(Context.ConnectionId, wallId);
        }
    }
}
