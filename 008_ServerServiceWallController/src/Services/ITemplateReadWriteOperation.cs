/*
 * Declares template storage by name: asynchronous save, update and delete, plus synchronous
 * reading of all templates and existence checks.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Server.Domain.Models.Templates;

namespace Server.Service.WallController.Services
{
	public interface ITemplateReadWriteOperation
	{
		Task SaveTemplateAsync(Template template);
		List<Template> ReadTemplates();
		Task DeleteTemplateByNameAsync(string templateName);
		bool DoesTemplateFileExist(string templateName);
		Task UpdateTemplateAsync(Template updatedTemplate);
	}
}
