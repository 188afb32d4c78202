/*
 * Supplies fixed values for a wall-connection tab: the title "Test Wall", a long repeated status
 * message, a connecting flag that is always false, and an initialise call that completes at once
 * with false. The other members are plain auto-properties with no logic behind them.
 */
using System;
using System.Threading.Tasks;
using Client.Controls;
using Client.Core.Interface.Models;
using Client.Mvvm.Commands;
using Client.WallController;

namespace Client.Shell.ViewModels.DesignTime
{
	public class DesignTimeWallConnectionViewModel : IWallConnectionViewModel, ITabDocument
	{
		public DesignTimeWallConnectionViewModel()
		{
            // No handler can be attached during construction, so both null-conditional invocations
            // do nothing.
            WallConnected?.Invoke(null, null);
            WallDisconnected?.Invoke(null, null);
		}

        public event EventHandler<WallUpdateArgs> WallConnected;
		public event EventHandler<WallUpdateArgs> WallDisconnected;

		#region Implementation of ITabDocument

		public string Title => "Test Wall";

		public bool CanBeClosed { get; }

		/// <summary>
		/// The getter is private, so outside code can only assign the close action.
		/// </summary>
		public Action CloseOwnTab { private get; set; }

		#endregion

		#region Implementation of IWallConnectionViewModel

		public bool IsConnecting => false;

		#endregion

		#region Implementation of IWallStatusViewModelBase

		public bool IsConnectionTab { get; }

		#endregion

		#region Implementation of IWallViewModel

		public IWallViewModel WallViewModel { get; set; }

		public Uri WallAddress { get; }

		public string WallName { get; }

		/// <summary>
		/// The setter discards values, so bindings always read the same text.
		/// </summary>
		public string StatusMessage { get => "This is a test status message. This is a test status message. This is a test status message. This is a test status message."; set { } }

		public bool Connected { get; set; }

		public Action TabClosedAction { get; set; }

		public RelayCommand ReconnectCommand { get; }

		public IWall Wall { get; }

		public Task<bool> InitialiseAsync(WallInformation wallInformation)
		{
			// Returns an already-completed task, so awaiting it never suspends.
			return Task.FromResult(false);
		}

		#endregion

		public void OnTabClosedByUser()
		{
		}
	}
}
