/*
 * Declares synchronous reads of a source's property model by definition, instance or layout, and
 * asynchronous writes.
 */
using System;
using System.Threading.Tasks;
using Server.WebAPI.Interface.Models.SourceProperties;

namespace Server.Service.WallController.Services
{
	public interface ISourcePropertiesService
	{
		SourcePropertyModel GetSourceDefinitionProperties(Guid sourceDefinitionId, bool displayDefault);
		SourcePropertyModel GetSourceInstanceProperties(Guid sourceInstanceId);
		/// <summary>
		/// Keyed by source instance id, the same key the instance lookup takes.
		/// </summary>
		SourcePropertyModel GetSourceLayoutProperties(Guid sourceInstanceId);
		Task SetSourcePropertyAsync(SourcePropertyInfo sourcePropertyInfo, bool layoutLoading = false);
		Task ResetSourceDefaultProperties(Guid sourceDefinitionId);
	}
}
