/*
 * Converts between the domain ISourceSchedule and the web SourceScheduleDto, either one at a time
 * or as lists. The list methods accept any IEnumerable and return a List.
 */
using Server.Domain.Models.Sources;
using Server.WebAPI.Interface.Models;
using System.Collections.Generic;

namespace Server.WebAPI.InternalInterface.Translators
{
    public interface ISourceScheduleTranslator
    {
        ISourceSchedule FromDto(SourceScheduleDto dto);
        List<ISourceSchedule> FromDtos(IEnumerable<SourceScheduleDto> dtos);

        SourceScheduleDto ToDto(ISourceSchedule source);
        List<SourceScheduleDto> ToDtos(IEnumerable<ISourceSchedule> sources);
    }
}
