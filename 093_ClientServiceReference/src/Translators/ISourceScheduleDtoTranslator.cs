/*
 * Converts source schedules between wall server DTOs and domain interfaces, one at a time or in
 * bulk. ToDtos accepts any enumerable, while FromDtos takes only a list.
 */
using System.Collections.Generic;
using Client.Domain.Models;
using Client.ServiceReference.WebAPI.WallServer;

namespace Client.ServiceReference.Translators
{
    public interface ISourceScheduleDtoTranslator
    {
        ISourceSchedule FromDto(SourceScheduleDto dto);

        List<ISourceSchedule> FromDtos(List<SourceScheduleDto> dtos);

        SourceScheduleDto ToDto(ISourceSchedule source);

        List<SourceScheduleDto> ToDtos(IEnumerable<ISourceSchedule> sources);
    }
}
