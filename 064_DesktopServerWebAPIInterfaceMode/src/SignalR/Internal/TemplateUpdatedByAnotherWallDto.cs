/*
 * Carries only a template Guid; the type name, not a field, names the event.
 */
using System;

namespace DesktopServer.WebAPI.Interface.Models.SignalR.Internal
{
	public class TemplateUpdatedByAnotherWallDto
	{
		public Guid TemplateId { get; set; }
	}
}
