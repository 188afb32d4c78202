/*
 * Declares asynchronous edits of the tags attached to a source definition, with the location tag
 * handled apart from ordinary tags.
 */
using System;
using System.Threading.Tasks;
using Server.Domain.Models.Sources;

namespace Server.Service.WallController.Services
{
	public interface ITagService
	{
		Task AddTagToSourceDefinitionAsync(Guid sourceDefinitionId, ITag tag);
		Task SetLocationTagForSourceDefinitionAsync(Guid sourceDefinitionId, ITag locationTag);
		Task RemoveTagFromSourceDefinitionAsync(Guid sourceDefinitionId, ITag tag);
		Task RemoveLocationTagFromSourceDefinitionAsync(Guid sourceDefinitionId);
	}
}
