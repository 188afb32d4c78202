/*
 * Names by Guid the template to update.
 */
using System;

namespace DesktopServer.WebAPI.Interface.Models.Requests
{
	public class UpdateTemplateRequest
	{
		public Guid TemplateId { get; set; }
	}
}
