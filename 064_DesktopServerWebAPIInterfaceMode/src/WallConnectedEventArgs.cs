/*
 * Event data for WallConnected: a read-only wall Guid set once in the constructor.
 */
using System;

namespace DesktopServer.WebAPI.Interface.Models
{
	public class WallConnectedEventArgs : EventArgs
	{
		public Guid WallId { get; }

		public WallConnectedEventArgs(Guid wallId)
		{
			WallId = wallId;
		}
	}
}
