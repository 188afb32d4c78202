/*
 * Event data that carries one read-only flag, whether a topology change is forced.
 */
namespace Server.ServiceReference.Models
{
	using System;

	public class ReloadConfigEventArgs : EventArgs
	{
		public ReloadConfigEventArgs(bool forceTopologyChange)
		{
			this.ForceTopologyChange = forceTopologyChange;
		}

		public bool ForceTopologyChange { get; }
	}
}
