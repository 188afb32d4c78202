/*
 * Maps source schedules in both directions between the domain ISourceSchedule and the wall-server
 * SourceScheduleDto. Each direction copies the id, buffer, duration and source definition id. The
 * list helpers apply the single-item methods in order.
 */
using System.Collections.Generic;
using System.Linq;
using Client.Domain.Models;
using Client.ServiceReference.WebAPI.WallServer;

namespace Client.ServiceReference.Translators
{
    public class SourceScheduleDtoTranslator : ISourceScheduleDtoTranslator
    {
        public ISourceSchedule FromDto(SourceScheduleDto dto)
        {
            return new SourceSchedule
            {
                SourceScheduleId = dto.SourceScheduleId,
                Buffer = dto.Buffer,
                Duration = dto.Duration,
                SourceDefinitionId = dto.SourceDefinitionId
            };
        }

        /// <summary>
        /// A null list makes Select throw ArgumentNullException. An empty list gives an empty
        /// result.
        /// </summary>
        public List<ISourceSchedule> FromDtos(List<SourceScheduleDto> dtos)
        {
            return dtos.Select(FromDto).ToList();
        }

        public SourceScheduleDto ToDto(ISourceSchedule source)
        {
            return new SourceScheduleDto
            {
                SourceScheduleId = source.SourceScheduleId,
                Buffer = source.Buffer,
                Duration = source.Duration,
                SourceDefinitionId = source.SourceDefinitionId
            };
        }

        /// <summary>
        /// Each item is converted to a new DTO and the order is kept. DisplayRegionDtoTranslator
        /// uses this method for a region's Sources.
        /// </summary>
        public List<SourceScheduleDto> ToDtos(IEnumerable<ISourceSchedule> sources)
        {
            return sources.Select(ToDto).ToList();
        }
    }
}
