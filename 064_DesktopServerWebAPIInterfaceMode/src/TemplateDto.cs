/*
 * Identifies a template by its Guid alone.
 */
using System;

namespace DesktopServer.WebAPI.Interface.Models
{
	public class TemplateDto
	{
		public Guid Id { get; set; }
	}
}
