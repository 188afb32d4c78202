/*
 * Describes one validation failure: a code string, a readable description and a severity.
 */
using Shared.Data.Enums;

namespace DesktopServer.WebAPI.Interface.Models
{
	public class ValidationCodeDto
	{
		public string ValidationCode { get; set; }
		public string Description { get; set; }
		public ValidationFailureSeverity Severity { get; set; }
	}
}
