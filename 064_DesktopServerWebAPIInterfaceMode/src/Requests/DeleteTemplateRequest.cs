/*
 * Names by Guid the template to delete.
 */
using System;

namespace DesktopServer.WebAPI.Interface.Models.Requests
{
	public class DeleteTemplateRequest
	{
		public Guid TemplateId { get; set; }
	}
}
