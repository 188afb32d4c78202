/*
 * Declares asynchronous notifications for alarms, display-control changes, screen and topology
 * changes, and walls being added, updated or deleted. Each returns a Task, so callers can await
 * completion. The five display-control methods take wrapper DTOs whose lists hold entries keyed by
 * WallId. The wall methods pass the domain IWall rather than a WallDto.
 */
using DesktopServer.Domain.Models;
using DesktopServer.WebAPI.Interface.Models.SignalR;
using System.Threading.Tasks;

namespace DesktopServer.WebAPI.Interface.Services
{
	public interface ICallbackHubService
	{
		/// <summary>
		/// Takes the host and port as separate arguments instead of an AlarmRaisedDto.
		/// </summary>
		Task AlarmRaisedAsync(string host, ushort port);
		Task DisplayControlMemoryOptionsChangedAsync(DisplayControlMemoryOptionsChangedDto dto);
		Task DisplayControlPowerLevelsChangedAsync(DisplayControlPowerLevelsChangedDto dto);
		Task DisplayControlBrightnessChangedAsync(DisplayControlBrightnessChangedDto dto);
		Task DisplayControlContrastChangedAsync(DisplayControlContrastChangedDto dto);
		Task DisplayControlPowerStatesChangedAsync(DisplayControlPowerStatesChangedDto dto);
		Task ScreenChangedAsync(Screen screen);
    Task ServerTopologyChangedAsync(ServerTopology serverTopology);
    Task WallAddedAsync(IWall wall);
		Task WallUpdatedAsync(IWall wall);
		Task WallDeletedAsync(IWall wall);
  }
}
