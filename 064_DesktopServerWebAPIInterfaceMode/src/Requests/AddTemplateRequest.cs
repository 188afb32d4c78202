/*
 * Names by Guid the template to add.
 */
using System;

namespace DesktopServer.WebAPI.Interface.Models.Requests
{
	public class AddTemplateRequest
	{
		public Guid TemplateId { get; set; }
	}
}
