/*
 * Declares reads of source properties by source definition Guid or by display region Guid, and
 * asynchronous calls that set one property or reset a definition's defaults.
 */
using Server.WebAPI.Interface.Models.SourceProperties;
using System;
using System.Threading.Tasks;

namespace Server.Service.WallController.Operations.Sources.Interfaces
{
    public interface ISourcePropertiesOperation
    {
        SourcePropertyModel GetSourceDefinitionProperties(Guid sourceDefinitionId);

        SourcePropertyModel GetSourceInstanceProperties(Guid displayRegionId);

        Task SetSourcePropertyAsync(SourcePropertyInfo sourcePropertyInfo);

        /// <summary>
        /// Returns a Task despite lacking the Async suffix, so callers must await it like the other
        /// asynchronous members.
        /// </summary>
        Task ResetSourceDefaultProperties(Guid sourceDefinitionId);
    }
}
