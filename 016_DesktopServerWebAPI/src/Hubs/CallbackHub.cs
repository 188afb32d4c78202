/*
 * SignalR hub for client callbacks; its connect and disconnect overrides only defer to the base
 * Hub, so it keeps no per-connection state.
 */
using System.Threading.Tasks;
using Microsoft.AspNetCore.SignalR;

namespace DesktopServer.WebAPI.Hubs
{
    public class CallbackHub : Hub, ICallbackHub
    {
        public override async Task OnConnectedAsync()
        {
            await base.OnConnectedAsync();
        }

        public override async Task OnDisconnectedAsync(System.Exception exception)
        {
            await base.OnDisconnectedAsync(exception);
        }
    }
}
