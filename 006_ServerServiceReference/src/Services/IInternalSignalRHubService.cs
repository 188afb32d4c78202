/*
 * Contract for the internal hub link: call InitialiseAsync once, read ConnectionId, subscribe to
 * the shutdown, reconnect and reload events, then call DisconnectAsync.
 */
namespace Server.ServiceReference.Services
{
	using Models;
	using System;
	using System.Threading.Tasks;

	public interface IInternalSignalRHubService
	{
		event EventHandler InitiateShutdownReceived;

		event EventHandler Reconnected;

		event EventHandler<ReloadConfigEventArgs> ReloadConfigReceived;

		event EventHandler ReloadProviderConfigReceived;

		event EventHandler ReloadGlobalConfigReceived;

		string ConnectionId { get; }

		Task InitialiseAsync();

		Task DisconnectAsync();
	}
}
