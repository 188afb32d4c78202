/*
 * Sends system notifications through the callback hub, either to every client or only to the
 * client whose SignalR connection ID arrived in the current request's headers.
 */
using System.Diagnostics;
using Server.WebAPI.InternalInterface.Services;
using Server.WebAPI.Interface.Models.SignalR;
using Microsoft.AspNetCore.Http;

namespace Server.WebAPI.Services;

public class SystemNotificationService : ISystemNotificationService
{
    private readonly ICallbackHubService callbackHubService;
    private readonly IHttpContextAccessor httpContextAccessor;

    public SystemNotificationService(ICallbackHubService callbackHubService, IHttpContextAccessor httpContextAccessor)
    {
        this.callbackHubService = callbackHubService;
        this.httpContextAccessor = httpContextAccessor;
    }

    public async Task SendNotificationToAllClients(SystemNotificationInfoDto systemNotificationInfoDto)
    {
        // No connection ID is passed to the hub service, unlike the per-client path.
        await callbackHubService.SystemNotificationAsync(systemNotificationInfoDto, null);
    }

    public async Task SendNotificationToCurrentClient(SystemNotificationInfoDto systemNotificationInfoDto)
    {
        // A missing or empty SignalRConnectionId header means nothing is sent; when a debugger is
        // attached, it is paused here first.
        if (!httpContextAccessor.HttpContext!.Request.Headers.TryGetValue("SignalRConnectionId", out var connectionId) || string.IsNullOrEmpty(connectionId))
        {
            if (Debugger.IsAttached)
            {
                Debugger.Break();
            }
            return;
        }
        await callbackHubService.SystemNotificationAsync(systemNotificationInfoDto, connectionId);
    }
}
